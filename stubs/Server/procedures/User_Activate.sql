-- User_Activate(@p0 member id, @p1 area id (a region), @p2 activation code (8 characters), @p3 out)
-- Uses the code once and sets the member's area. One row [result]: 0 done, -1 no such member or region, -2 already activated, -3 bad code.
DROP TABLE IF EXISTS temp.act;
CREATE TEMP TABLE act AS SELECT CASE
  WHEN NOT EXISTS (SELECT 1 FROM hyb WHERE ID = CAST(@p0 AS INTEGER)) OR NOT EXISTS (SELECT 1 FROM dlqyb WHERE ID = CAST(@p1 AS INTEGER)) THEN '-1'
  WHEN (SELECT AREAID FROM hyb WHERE ID = CAST(@p0 AS INTEGER)) <> '' THEN '-2'
  WHEN NOT EXISTS (SELECT 1 FROM jhmb WHERE JHM = upper(trim(@p2)) AND HYID IS NULL) THEN '-3'
  ELSE '0' END AS RES;
UPDATE jhmb SET HYID = CAST(@p0 AS INTEGER) WHERE JHM = upper(trim(@p2)) AND (SELECT RES FROM act) = '0';
UPDATE hyb SET AREAID = CAST(CAST(@p1 AS INTEGER) AS TEXT) WHERE ID = CAST(@p0 AS INTEGER) AND (SELECT RES FROM act) = '0';
SELECT RES FROM act;
