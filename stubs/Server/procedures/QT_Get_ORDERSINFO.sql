-- QT_Get_ORDERSINFO(@p0 where: "and a.userid=N and a.orderstart in(S,...)"): the member's orders in those states (ddb.ZT), newest
-- first. Rows [ID, ORDERNUM, HJJE, YHJE, ZFJE, DZID, ZFFS, SFJQ, SFFP, FPTT, FLLX, WLGS, WLBH, CREATETIME, CJR, LISTTIME, ZHXCGR,
-- USERID, ORDERSTATE, DDLY, JSXID, SHRMC, SHRDZ, SHRDH, SHRYB] (ReceiveOrdersInfo.Create); pay type and state by name.
SELECT ID, DDBH, printf('%.2f', HJJE + YHJE), printf('%.2f', YHJE), printf('%.2f', HJJE), '',
  CASE ZFFS WHEN '1' THEN '在线支付' WHEN '2' THEN '货到付款' ELSE '银行转账' END, '0', CASE FPTT WHEN '' THEN '0' ELSE '1' END, FPTT, '',
  WLGS, WLBH, CJSJ, '', CJSJ, '', HYBID,
  CASE ZT WHEN 0 THEN '待付款' WHEN 1 THEN '待发货' WHEN 2 THEN '待收货' WHEN 3 THEN '待自提' WHEN 4 THEN '已收货' ELSE '已取消' END,
  '4', '', SHR, XXDZ, SHRDH, YB
FROM ddb WHERE HYBID = CAST(wv(@p0, 'userid') AS INTEGER) AND SCBZ = 0 AND has(ltrim(wv(@p0, 'orderstart', 'in'), '('), ZT)
ORDER BY ID DESC;
