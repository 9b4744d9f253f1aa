-- QT_Orders_GetList(@p0 member id, @p1 kind: 0 all, 1 to pay, 2 to send, 3 to receive or pick up, 4 received and not commented,
--   @p2 where, @p3 order, @p4 page size, @p5 page, @p6 out): one row per order line, newest order first. Rows [createtime, orderid,
--   commentstatus, itemtype, ordercode, spmc, mcjx, spid, url, scj, jg, sl, je, sczc, paytype, paytype_name, express_type, express_code,
--   express_company, countmoney, couponmoney, paymoney, orderstatus, orderstatus_name, sendid, transfer] (OrderReport.Create);
--   transfer 1 once the member has sent the note of a bank transfer (QT_Orders_Transfer).
WITH o AS (SELECT * FROM ddb WHERE HYBID = CAST(@p0 AS INTEGER) AND SCBZ = 0 AND CASE trim(@p1)
    WHEN '1' THEN ZT = 0 WHEN '2' THEN ZT = 1 WHEN '3' THEN ZT IN (2, 3) WHEN '4' THEN ZT = 4 AND SFPJ = 0 ELSE 1 END
  ORDER BY ID DESC LIMIT CAST(@p4 AS INTEGER) OFFSET (max(CAST(@p5 AS INTEGER), 1) - 1) * CAST(@p4 AS INTEGER))
SELECT o.CJSJ, o.ID, o.SFPJ, 0, o.DDBH, s.SPMC, s.MCJX, s.ID, s.URL, printf('%.2f', s.SCJ), printf('%.2f', m.JG), m.SL, printf('%.2f', m.JG * m.SL), s.SCZC,
  o.ZFFS, CASE o.ZFFS WHEN '1' THEN '在线支付' WHEN '2' THEN '货到付款' ELSE '银行转账' END, '0', o.WLBH, o.WLGS,
  printf('%.2f', o.HJJE + o.YHJE), printf('%.2f', o.YHJE), printf('%.2f', o.HJJE), o.ZT,
  CASE o.ZT WHEN 0 THEN '待付款' WHEN 1 THEN '待发货' WHEN 2 THEN '待收货' WHEN 3 THEN '待自提' WHEN 4 THEN '已收货' ELSE '已取消' END, o.ID,
  CASE WHEN o.ZZBZ <> '' THEN '1' ELSE '0' END
FROM o JOIN ddmxb m ON m.DDID = o.ID JOIN spb s ON s.ID = m.SPBID
ORDER BY o.ID DESC, m.ID;
