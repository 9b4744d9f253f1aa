-- HT_SPLBB_GetList(@p0 page, @p1 page size, @p2 where, @p3 order, @p4 out): the product categories.
-- Row 0 is the count; then [row, ID, SPLBMC, BZ, CJSJ, XGSJ, SCBZ, PLSX, ZJ_IMG, SJID] (ProductCategoryInfo.Create).
WITH f AS (SELECT * FROM splbb WHERE SCBZ = 0 AND (wv(@p2, 'SJID') IS NULL OR SJID = wv(@p2, 'SJID')))
SELECT (SELECT count(*) FROM f), '', '', '', '', '', '', '', '', ''
UNION ALL
SELECT * FROM (SELECT row_number() OVER (ORDER BY PLSX, ID), ID, SPLBMC, BZ, CJSJ, XGSJ, SCBZ, PLSX, ZJ_IMG, SJID FROM f ORDER BY PLSX, ID
  LIMIT CAST(@p1 AS INTEGER) OFFSET (max(CAST(@p0 AS INTEGER), 1) - 1) * CAST(@p1 AS INTEGER));
