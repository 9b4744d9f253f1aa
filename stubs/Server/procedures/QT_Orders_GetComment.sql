-- QT_Orders_GetComment(@p0 order id, @p1 product id, @p2 member id (0: any of them), @p3 page size, @p4 page, @p5 out):
-- the comments, newest first. Rows [row, ORDERID, SPID, HYBID, USERNAME, PLLR, PF, CJSJ] (Comment_info.Create);
-- an anonymous comment names no one.
SELECT row_number() OVER (ORDER BY c.CJSJ DESC, c.ID DESC), c.DDID, c.SPID, c.HYBID, CASE c.NM WHEN '1' THEN '匿名用户' ELSE h.XM END, c.PLLR, c.PF, c.CJSJ
FROM spplb c JOIN hyb h ON h.ID = c.HYBID
WHERE c.SCBZ = 0 AND c.SPID = CAST(@p1 AS INTEGER)
  AND (coalesce(trim(@p0), '') IN ('', '0') OR c.DDID = CAST(@p0 AS INTEGER))
  AND (coalesce(trim(@p2), '') IN ('', '0') OR c.HYBID = CAST(@p2 AS INTEGER))
ORDER BY c.CJSJ DESC, c.ID DESC
LIMIT CAST(@p3 AS INTEGER) OFFSET (max(CAST(@p4 AS INTEGER), 1) - 1) * CAST(@p3 AS INTEGER);
