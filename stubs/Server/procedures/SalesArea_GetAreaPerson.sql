-- SalesArea_GetAreaPerson(@p0 region id, @p1..@p4 out): the salesman serving the region (the nearest listed region
-- upwards in ywyqyb). One row [salesman id (0 when the region is not open), name, contact, phone] (SalesAreaMgr.GetAreaPersonID).
WITH RECURSIVE up(ID, SJID, DEPTH) AS (
  SELECT ID, SJID, 0 FROM dlqyb WHERE ID = CAST(@p0 AS INTEGER) AND SCBZ = 0
  UNION ALL SELECT d.ID, d.SJID, up.DEPTH + 1 FROM dlqyb d JOIN up ON d.ID = up.SJID),
p AS (SELECT y.ID, y.MC, y.LXR, y.DH FROM up JOIN ywyqyb q ON q.AREAID = up.ID JOIN ywyb y ON y.ID = q.YWYID AND y.SCBZ = 0
  ORDER BY up.DEPTH LIMIT 1)
SELECT coalesce((SELECT ID FROM p), 0), coalesce((SELECT MC FROM p), ''), coalesce((SELECT LXR FROM p), ''), coalesce((SELECT DH FROM p), '');
