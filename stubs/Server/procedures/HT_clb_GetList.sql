-- HT_clb_GetList(@p0 page, @p1 page size, @p2 where, @p3 order, @p4 out)
-- Row 0 is the count; then [row, ID, SHOWNAME, PARENTID, SPLBBID, TITLE, SCBZ, ZHXGSJ, PX] of the categories in use.
WITH f AS (SELECT * FROM clb WHERE SCBZ = 0)
SELECT (SELECT count(*) FROM f), '', '', '', '', '', '', '', ''
UNION ALL
SELECT * FROM (SELECT row_number() OVER (ORDER BY PX, ID), ID, SHOWNAME, PARENTID, SPLBBID, TITLE, SCBZ, ZHXGSJ, PX FROM f ORDER BY PX, ID
  LIMIT CAST(@p1 AS INTEGER) OFFSET (max(CAST(@p0 AS INTEGER), 1) - 1) * CAST(@p1 AS INTEGER));
