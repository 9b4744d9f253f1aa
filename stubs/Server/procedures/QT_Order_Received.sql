-- QT_Order_Received(@p0 member id, @p1 order id, @p2 out): confirms receipt of the member's sent order.
-- One row [error text, empty when done].
DROP TABLE IF EXISTS temp.orc;
CREATE TEMP TABLE orc AS SELECT CASE
  WHEN NOT EXISTS (SELECT 1 FROM ddb WHERE ID = CAST(@p1 AS INTEGER) AND HYBID = CAST(@p0 AS INTEGER) AND SCBZ = 0) THEN '订单不存在'
  WHEN (SELECT ZT FROM ddb WHERE ID = CAST(@p1 AS INTEGER)) NOT IN (2, 3) THEN '订单未发货'
  ELSE '' END AS ERR;
UPDATE ddb SET ZT = 4 WHERE ID = CAST(@p1 AS INTEGER) AND (SELECT ERR FROM orc) = '';
SELECT ERR FROM orc;
