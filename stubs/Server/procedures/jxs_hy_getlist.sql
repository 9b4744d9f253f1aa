-- jxs_hy_getlist(@p0 member managing the dealer, @p1 page, @p2 page size, @p3, @p4, @p5 out): the members the dealer serves,
-- newest first; rows [member id, login, name, the salesman of the member's region (nearest listed region upwards), joined on]
-- (jxs_hy_list.Create).
WITH RECURSIVE h AS (SELECT m.* FROM jxsb j JOIN jxshyb x ON x.JXSID = j.ID JOIN hyb m ON m.ID = x.HYID
    WHERE j.HYID = CAST(@p0 AS INTEGER) AND j.SCBZ = 0 AND m.SCBZ = 0),
up(HYID, AREAID, DEPTH) AS (SELECT ID, CAST(AREAID AS INTEGER), 0 FROM h
  UNION ALL SELECT up.HYID, d.SJID, up.DEPTH + 1 FROM up JOIN dlqyb d ON d.ID = up.AREAID WHERE d.SJID > 0)
SELECT h.ID, h.DLZH, h.XM, coalesce((SELECT y.MC FROM up JOIN ywyqyb q ON q.AREAID = up.AREAID JOIN ywyb y ON y.ID = q.YWYID AND y.SCBZ = 0
    WHERE up.HYID = h.ID ORDER BY up.DEPTH LIMIT 1), ''), date(h.CJSJ)
FROM h ORDER BY h.ID DESC
LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER);
