-- HT_order_userlastinfo_Edit(@p0 member id, @p1 address id, @p2 pay type, @p3 express type, @p4 date, @p5 time, @p6 shop id, @p7 coupon,
--   @p8..@p18 invoice: use, type, title type, title, send type, contact, tel, address, mobile, e-mail, content type): keeps them; returns [1].
INSERT OR REPLACE INTO ddsyxx VALUES (trim(@p0), @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18);
SELECT changes();
