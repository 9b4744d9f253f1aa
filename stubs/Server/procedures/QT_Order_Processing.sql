-- QT_Order_Processing(@p0 member id, @p1 money off for integral, @p2 address id, @p3 pay type, @p4 invoice use, @p5 invoice type,
--   @p6 title type, @p7 title, @p8 send type, @p9..@p13 invoice contact, tel, address, mobile, e-mail, @p14 content type,
--   @p15 order source, @p16 @p17 out): makes an order to pay (ZT 0) of the member's cart lines chosen for it (HT_Order_Refresh) to
--   the member's address; the lines leave the cart. One row [order id, error text] (0 and the reason when nothing was ordered).
INSERT INTO ddb (DDBH, HYBID, ZT, HJJE, YHJE, ZFFS, SHR, SHRDH, YB, XXDZ, FPTT)
SELECT 'DD' || strftime('%Y', 'now', 'localtime') || printf('%04d', (SELECT coalesce(max(ID), 0) + 1 FROM ddb)), a.HYID, 0,
  (SELECT sum(c.JG * c.SL) FROM sphgb c WHERE c.HYBID = a.HYID AND c.SCBZ = 0 AND coalesce(c.ORDERID, '') = '' AND c.JSBZ = 1 AND c.SL > 0)
    - CAST(@p1 AS REAL), CAST(@p1 AS REAL), '1', a.SHRMC, a.SHRDH, a.SHRYB, a.SHRDQ || a.SHRDZ, CASE WHEN trim(@p4) IN ('', '0') THEN '' ELSE @p7 END
FROM shdzb a WHERE a.ID = CAST(@p2 AS INTEGER) AND a.HYID = CAST(@p0 AS INTEGER) AND a.SCBZ = 0
  AND EXISTS (SELECT 1 FROM sphgb c WHERE c.HYBID = a.HYID AND c.SCBZ = 0 AND coalesce(c.ORDERID, '') = '' AND c.JSBZ = 1 AND c.SL > 0);
UPDATE sphgb SET ORDERID = (SELECT CAST(max(ID) AS TEXT) FROM ddb WHERE HYBID = CAST(@p0 AS INTEGER))
WHERE changes() > 0 AND HYBID = CAST(@p0 AS INTEGER) AND SCBZ = 0 AND coalesce(ORDERID, '') = '' AND JSBZ = 1 AND SL > 0;
INSERT INTO ddmxb (DDID, SPBID, JG, SL)
SELECT CAST(ORDERID AS INTEGER), SPBID, JG, SL FROM sphgb WHERE ORDERID = (SELECT CAST(max(ID) AS TEXT) FROM ddb WHERE HYBID = CAST(@p0 AS INTEGER))
  AND NOT EXISTS (SELECT 1 FROM ddmxb WHERE DDID = CAST(sphgb.ORDERID AS INTEGER))
ORDER BY ID;
SELECT CASE WHEN changes() > 0 THEN (SELECT max(ID) FROM ddb WHERE HYBID = CAST(@p0 AS INTEGER)) ELSE 0 END,
  CASE WHEN changes() > 0 THEN ''
       WHEN NOT EXISTS (SELECT 1 FROM shdzb WHERE ID = CAST(@p2 AS INTEGER) AND HYID = CAST(@p0 AS INTEGER) AND SCBZ = 0) THEN '收货地址无效'
       ELSE '没有可结算的商品' END;
