-- HT_sytpb_getlist(@p0 area id, @p1 page, @p2 page size, @p3 where, @p4 order, @p5 out): the home banners for all areas and for @p0.
-- Rows [row, ID, LX, TPLJ, LJDZ, AREAID, SCBZ, CJR, CJSJ, ZHXGR, ZHXGSJ, TPSM] (HomePageImageInfo.Create), no count row.
SELECT row_number() OVER (ORDER BY SHOWINDEX, ID), ID, LX, TPLJ, LJDZ, AREAID, SCBZ, CJR, CJSJ, ZHXGR, ZHXGSJ, TPSM FROM sytpb
WHERE SCBZ = 0 AND STATUS = 0 AND (AREAID = '' OR AREAID = trim(coalesce(@p0, '')))
ORDER BY SHOWINDEX, ID
LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER);
