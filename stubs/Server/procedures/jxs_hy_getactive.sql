-- jxs_hy_getactive(@p0 member managing the dealer, @p1 page, @p2 page size, @p3, @p4, @p5 out): how often each member the
-- dealer serves has signed in, most first; rows [login, name, sign-ins] (jxs_hy_active.Create).
SELECT m.DLZH, m.XM, (SELECT count(*) FROM hybdl l WHERE l.HYID = CAST(m.ID AS TEXT) AND l.LX = 0) AS CNT
FROM jxsb j JOIN jxshyb x ON x.JXSID = j.ID JOIN hyb m ON m.ID = x.HYID
WHERE j.HYID = CAST(@p0 AS INTEGER) AND j.SCBZ = 0 AND m.SCBZ = 0 ORDER BY CNT DESC, m.ID
LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER);
