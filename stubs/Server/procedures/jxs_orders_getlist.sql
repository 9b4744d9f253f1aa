-- jxs_orders_getlist(@p0 member managing the dealer, @p1 where, @p2 order, @p3 page size, @p4 page, @p5 out): the orders of the
-- members the dealer serves that are paid and not received yet (to send, then sent), newest first; one row per order line as
-- QT_Orders_GetList (OrderReport.Create).
WITH o AS (SELECT o.* FROM ddb o JOIN jxshyb x ON x.HYID = o.HYBID JOIN jxsb j ON j.ID = x.JXSID
  WHERE j.HYID = CAST(@p0 AS INTEGER) AND j.SCBZ = 0 AND o.SCBZ = 0 AND o.ZT IN (1, 2, 3)
  ORDER BY o.ZT, o.ID DESC LIMIT CAST(@p3 AS INTEGER) OFFSET (max(CAST(@p4 AS INTEGER), 1) - 1) * CAST(@p3 AS INTEGER))
SELECT o.CJSJ, o.ID, o.SFPJ, 0, o.DDBH, s.SPMC, s.MCJX, s.ID, s.URL, printf('%.2f', s.SCJ), printf('%.2f', m.JG), m.SL, printf('%.2f', m.JG * m.SL),
  s.SCZC, o.ZFFS, CASE o.ZFFS WHEN '1' THEN '在线支付' WHEN '2' THEN '货到付款' ELSE '银行转账' END, '0', o.WLBH, o.WLGS,
  printf('%.2f', o.HJJE), '0.00', printf('%.2f', o.HJJE), o.ZT, CASE o.ZT WHEN 1 THEN '待发货' WHEN 2 THEN '已发货' ELSE '待自提' END, o.ID, '0'
FROM o JOIN ddmxb m ON m.DDID = o.ID JOIN spb s ON s.ID = m.SPBID
ORDER BY o.ZT, o.ID DESC, m.ID;
