-- QT_Orders_Cancel(@p0 member id, @p1 order id, @p2 out): cancels the member's order while it is unpaid or unsent.
-- One row [error text, empty when cancelled].
DROP TABLE IF EXISTS temp.oc;
CREATE TEMP TABLE oc AS SELECT CASE
  WHEN NOT EXISTS (SELECT 1 FROM ddb WHERE ID = CAST(@p1 AS INTEGER) AND HYBID = CAST(@p0 AS INTEGER) AND SCBZ = 0) THEN '订单不存在'
  WHEN (SELECT ZT FROM ddb WHERE ID = CAST(@p1 AS INTEGER)) NOT IN (0, 1) THEN '订单已发货，不能取消'
  ELSE '' END AS ERR;
UPDATE ddb SET ZT = 5 WHERE ID = CAST(@p1 AS INTEGER) AND (SELECT ERR FROM oc) = '';
SELECT ERR FROM oc;
