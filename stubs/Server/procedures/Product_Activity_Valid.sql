-- Product_Activity_Valid(@p0 area id, @p1 order id, @p2 out): one row [ok, or the first gift of the order whose promotion has ended].
SELECT coalesce((SELECT s.SPMC || ' 赠送活动已结束' FROM sphgb g JOIN spb s ON s.ID = g.SPBID WHERE g.ORDERID = trim(@p1) AND g.ITEMTYPE = 1
  AND NOT EXISTS (SELECT 1 FROM hdb h WHERE h.SPID = g.SPBID AND h.SCBZ = 0) LIMIT 1), 'ok');
