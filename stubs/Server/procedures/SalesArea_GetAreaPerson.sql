-- SalesArea_GetAreaPerson(@p0 region id, @p1..@p4 out): the salesman serving the region (the nearest listed region
-- upwards in ywyqyb). One row [salesman id (0 when the region is not open), province, city, district].
WITH RECURSIVE up(ID, SJID, MC, DEPTH) AS (
  SELECT ID, SJID, MC, 0 FROM dlqyb WHERE ID = CAST(@p0 AS INTEGER) AND SCBZ = 0
  UNION ALL SELECT d.ID, d.SJID, d.MC, up.DEPTH + 1 FROM dlqyb d JOIN up ON d.ID = up.SJID)
SELECT coalesce((SELECT q.YWYID FROM up JOIN ywyqyb q ON q.AREAID = up.ID JOIN ywyb y ON y.ID = q.YWYID AND y.SCBZ = 0
                 ORDER BY up.DEPTH LIMIT 1), 0),
       coalesce((SELECT MC FROM up ORDER BY DEPTH DESC LIMIT 1), ''),
       coalesce((SELECT MC FROM up ORDER BY DEPTH DESC LIMIT 1 OFFSET 1), ''),
       coalesce((SELECT MC FROM up ORDER BY DEPTH DESC LIMIT 1 OFFSET 2), '');
