-- HT_clb_GetUpdate(@p0 changed after (a date), @p1 page, @p2 page size, @p3 where, @p4 order, @p5 out)
-- Row 0 is the count; then [row, ID, SHOWNAME, PARENTID, SPLBBID, TITLE, SCBZ, ZHXGSJ, PX] (Const.Create), deleted ones too.
WITH f AS (SELECT * FROM clb WHERE ZHXGSJ > dt(@p0))
SELECT (SELECT count(*) FROM f), '', '', '', '', '', '', '', ''
UNION ALL
SELECT * FROM (SELECT row_number() OVER (ORDER BY PX, ID), ID, SHOWNAME, PARENTID, SPLBBID, TITLE, SCBZ, ZHXGSJ, PX FROM f ORDER BY PX, ID
  LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER));
