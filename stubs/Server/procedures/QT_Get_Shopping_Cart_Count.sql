-- QT_Get_Shopping_Cart_Count(@p0 where: "... and a.itemtype=0 ... and a.HYBID=N", @p1 out): one row [number of open cart lines].
SELECT count(*) FROM sphgb a
WHERE a.HYBID = wv(@p0, 'HYBID') AND a.SCBZ = 0 AND coalesce(a.ORDERID, '') = ''
  AND (wv(@p0, 'itemtype') IS NULL OR a.ITEMTYPE = wv(@p0, 'itemtype'));
