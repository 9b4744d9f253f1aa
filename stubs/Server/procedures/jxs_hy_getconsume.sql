-- jxs_hy_getconsume(@p0 member managing the dealer, @p1 page, @p2 page size, @p3, @p4, @p5 out): what each member the dealer
-- serves has bought (orders not cancelled), most first; rows [login, name, money] (jxs_hy_consume.Create).
SELECT m.DLZH, m.XM, printf('%.2f', coalesce((SELECT sum(o.HJJE) FROM ddb o WHERE o.HYBID = m.ID AND o.SCBZ = 0 AND o.ZT BETWEEN 0 AND 4), 0)) AS JE
FROM jxsb j JOIN jxshyb x ON x.JXSID = j.ID JOIN hyb m ON m.ID = x.HYID
WHERE j.HYID = CAST(@p0 AS INTEGER) AND j.SCBZ = 0 AND m.SCBZ = 0 ORDER BY CAST(JE AS REAL) DESC, m.ID
LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER);
