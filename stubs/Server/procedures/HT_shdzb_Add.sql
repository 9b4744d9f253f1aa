-- HT_shdzb_Add(@p0 unused id, @p1 member id, @p2 phone, @p3 phone 2, @p4 street, @p5 name, @p6 postcode, @p7 region text, @p8 e-mail,
--   @p9 @p10 @p11 province, city, district ids): adds an address (the member's first becomes the default); returns [address id].
INSERT INTO shdzb (HYID, SHRDH, SHRDH2, SHRDZ, SHRMC, SHRYB, SHRDQ, SHRYX, DLQY1, DLQY2, DLQY3, MR)
SELECT CAST(@p1 AS INTEGER), trim(@p2), trim(@p3), trim(@p4), trim(@p5), trim(@p6), trim(@p7), trim(@p8), trim(@p9), trim(@p10), trim(@p11),
  NOT EXISTS (SELECT 1 FROM shdzb WHERE HYID = CAST(@p1 AS INTEGER) AND SCBZ = 0)
WHERE EXISTS (SELECT 1 FROM hyb WHERE ID = CAST(@p1 AS INTEGER));
SELECT CASE WHEN changes() > 0 THEN last_insert_rowid() ELSE '' END;
