-- HT_orders_FH(@p0 order id, @p1 express code ("0" when the dealer delivers it), @p2 express company, @p3 @p4 out): sends a paid
-- order: it moves to the buyer's 待收货 with its express. One row [order id, error text, empty when done].
DROP TABLE IF EXISTS temp.fhz;
CREATE TEMP TABLE fhz AS SELECT CASE
  WHEN NOT EXISTS (SELECT 1 FROM ddb WHERE ID = CAST(@p0 AS INTEGER) AND SCBZ = 0) THEN '订单不存在'
  WHEN (SELECT ZT FROM ddb WHERE ID = CAST(@p0 AS INTEGER)) <> 1 THEN '订单不是待发货'
  ELSE '' END AS ERR;
UPDATE ddb SET ZT = 2, WLBH = trim(@p1), WLGS = trim(@p2) WHERE ID = CAST(@p0 AS INTEGER) AND (SELECT ERR FROM fhz) = '';
SELECT trim(@p0), ERR FROM fhz;
