-- QT_Get_Shopping_Cart_Info(@p0 where: "and a.SCBZ=0 and a.sl>0 and a.ItemType=0 and isnull(orderid,'')='' and a.HYBID=N")
-- The member's open cart lines (a list of every item type, the order's, only those chosen for the order: JSBZ 1); rows [ID, SPBID, SPMC, MCJX, CXJ, SCJ, GG, JG, SL, HJJE, URL, ITEMTYPE, LPMC, LPJG, LPTP] (ShoppingCartInfo.Create).
SELECT a.ID, a.SPBID, s.SPMC, s.MCJX, printf('%.2f', s.CXJ), printf('%.2f', s.SCJ), s.GG, printf('%.2f', a.JG), a.SL, printf('%.2f', a.HJJE), s.URL,
  a.ITEMTYPE, '', '', ''
FROM sphgb a JOIN spb s ON s.ID = a.SPBID
WHERE a.HYBID = wv(@p0, 'HYBID') AND a.SCBZ = coalesce(wv(@p0, 'SCBZ'), 0) AND coalesce(a.ORDERID, '') = ''
  AND (wv(@p0, 'sl', '>') IS NULL OR a.SL > CAST(wv(@p0, 'sl', '>') AS INTEGER))
  AND (wv(@p0, 'ItemType') IS NULL AND a.JSBZ = 1 OR a.ITEMTYPE = wv(@p0, 'ItemType'))
ORDER BY a.ID DESC;
