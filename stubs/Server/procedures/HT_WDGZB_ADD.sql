-- HT_WDGZB_ADD(@p0 member id, @p1 kind (0 a product), @p2 product id, @p3 @p4 unused, @p5 0, @p6 price now, @p7 tell on price drop)
-- Follows the product once; returns [follow id].
INSERT INTO wdgzb (HYBID, GZLB, SPBID, GZJG, JJTZ)
SELECT CAST(@p0 AS INTEGER), trim(@p1), CAST(@p2 AS INTEGER), trim(coalesce(@p6, '')), trim(coalesce(@p7, '0'))
WHERE EXISTS (SELECT 1 FROM hyb WHERE ID = CAST(@p0 AS INTEGER)) AND EXISTS (SELECT 1 FROM spb WHERE ID = CAST(@p2 AS INTEGER))
  AND NOT EXISTS (SELECT 1 FROM wdgzb WHERE HYBID = CAST(@p0 AS INTEGER) AND GZLB = trim(@p1) AND SPBID = CAST(@p2 AS INTEGER) AND SCBZ = 0);
SELECT ID FROM wdgzb WHERE HYBID = CAST(@p0 AS INTEGER) AND GZLB = trim(@p1) AND SPBID = CAST(@p2 AS INTEGER) AND SCBZ = 0;
