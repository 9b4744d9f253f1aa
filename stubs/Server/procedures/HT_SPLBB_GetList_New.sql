-- HT_SPLBB_GetList_New(@p0 page, @p1 page size, @p2 where, @p3 order, @p4 out): the product categories by series, each
-- series' top categories first. Row 0 is the count; then [row, ID, SPLBMC, SJID, LB, PLSX] (ProductClassifyInfo.Create).
WITH f AS (SELECT * FROM splbb WHERE SCBZ = 0)
SELECT (SELECT count(*) FROM f), '', '', '', '', ''
UNION ALL
SELECT * FROM (SELECT row_number() OVER (ORDER BY LB, SJID, PLSX), ID, SPLBMC, SJID, LB, PLSX FROM f ORDER BY LB, SJID, PLSX
  LIMIT CAST(@p1 AS INTEGER) OFFSET (max(CAST(@p0 AS INTEGER), 1) - 1) * CAST(@p1 AS INTEGER));
