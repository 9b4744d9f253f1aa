-- HT_dlqyb_GetUpdate(@p0 changed after (a date), @p1 page, @p2 page size, @p3 where, @p4 order, @p5 out)
-- Row 0 is the count; then [row, ID, MC, SJID, HDFK, SCBZ, ZHXGSJ] (Dlqyb.Create), deleted ones too.
WITH f AS (SELECT * FROM dlqyb WHERE ZHXGSJ > dt(@p0))
SELECT (SELECT count(*) FROM f), '', '', '', '', '', ''
UNION ALL
SELECT * FROM (SELECT row_number() OVER (ORDER BY ID), ID, MC, SJID, HDFK, SCBZ, ZHXGSJ FROM f ORDER BY ID
  LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER));
