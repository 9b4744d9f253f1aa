-- HT_orders_FH(@p0 order id, @p1 express code ("0" when the dealer delivers it), @p2 express company, @p3 @p4 out): sends a paid
-- order: it moves to the buyer's 待收货 with its express; one that is not to send is refused (ddb_send_valid). One row [order id,
-- error text, empty when done].
UPDATE ddb SET ZT = 2, KDDH = trim(@p1), KDGS = trim(@p2) WHERE ID = CAST(@p0 AS INTEGER);
SELECT trim(@p0), CASE WHEN changes() = 1 THEN '' ELSE '订单不存在' END;
