-- QT_Orders_GetDetailList(@p0 order id): its lines, rows as QT_Orders_GetList (OrderReport.Create).
SELECT o.CJSJ, o.ID, o.SFPJ, 0, o.DDBH, s.SPMC, s.MCJX, s.ID, s.URL, printf('%.2f', s.SCJ), printf('%.2f', m.JG), m.SL, printf('%.2f', m.JG * m.SL), s.SCZC,
  o.ZFFS, CASE o.ZFFS WHEN '1' THEN '在线支付' WHEN '2' THEN '货到付款' ELSE '银行转账' END, '0', o.WLBH, o.WLGS,
  printf('%.2f', o.HJJE + o.YHJE), printf('%.2f', o.YHJE), printf('%.2f', o.HJJE), o.ZT,
  CASE o.ZT WHEN 0 THEN '待付款' WHEN 1 THEN '待发货' WHEN 2 THEN '待收货' WHEN 3 THEN '待自提' WHEN 4 THEN '已收货' ELSE '已取消' END, o.ID,
  CASE WHEN o.ZZBZ <> '' THEN '1' ELSE '0' END
FROM ddb o JOIN ddmxb m ON m.DDID = o.ID JOIN spb s ON s.ID = m.SPBID
WHERE o.ID = CAST(@p0 AS INTEGER) ORDER BY m.ID;
