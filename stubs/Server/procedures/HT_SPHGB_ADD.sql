-- HT_SPHGB_ADD(@p0 product id, @p1 member id, @p2 price, @p3 quantity, @p4 total, @p5 discounted, @p6 item type, @p7 order id): opens a cart line; returns [line id].
INSERT INTO sphgb (SPBID, HYBID, JG, SL, HJJE, SFCJYH, ITEMTYPE, ORDERID)
SELECT CAST(@p0 AS INTEGER), CAST(@p1 AS INTEGER), CAST(@p2 AS REAL), max(CAST(@p3 AS INTEGER), 1), CAST(@p4 AS REAL), @p5, CAST(@p6 AS INTEGER), nullif(trim(@p7), '')
WHERE EXISTS (SELECT 1 FROM spb WHERE ID = CAST(@p0 AS INTEGER)) AND EXISTS (SELECT 1 FROM hyb WHERE ID = CAST(@p1 AS INTEGER));
SELECT CASE WHEN changes() > 0 THEN last_insert_rowid() ELSE '' END;
