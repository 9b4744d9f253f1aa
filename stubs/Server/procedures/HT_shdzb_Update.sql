-- HT_shdzb_Update(@p0 address id, then as HT_shdzb_Add): changes the member's address; returns [addresses changed].
UPDATE shdzb SET SHRDH = trim(@p2), SHRDH2 = trim(@p3), SHRDZ = trim(@p4), SHRMC = trim(@p5), SHRYB = trim(@p6), SHRDQ = trim(@p7), SHRYX = trim(@p8),
  DLQY1 = trim(@p9), DLQY2 = trim(@p10), DLQY3 = trim(@p11)
WHERE ID = CAST(@p0 AS INTEGER) AND HYID = CAST(@p1 AS INTEGER) AND SCBZ = 0;
SELECT changes();
