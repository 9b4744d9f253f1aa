-- QT_Order_Comment(@p0 order id, @p1 member id, @p2 comment text, @p3 out): confirms receipt of the member's sent order, as
-- QT_Order_Received; the app sends no text. One row [error text, empty when done].
UPDATE ddb SET ZT = 4 WHERE ID = CAST(@p0 AS INTEGER) AND HYBID = CAST(@p1 AS INTEGER) AND SCBZ = 0 AND ZT IN (2, 3);
SELECT CASE WHEN changes() > 0 THEN '' ELSE '订单未发货' END;
