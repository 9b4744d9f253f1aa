-- HT_WDGZB_getlist(@p0 page, @p1 page size, @p2 where "and HYBID=N and GZLB=K and SPBID=M", @p3 order, @p4 out)
-- Row 0 is the count; then [row, ID, HYBID, GZLB, SPBID, GZJG, CJSJ].
WITH f AS (SELECT * FROM wdgzb WHERE SCBZ = 0 AND HYBID = wv(@p2, 'HYBID')
  AND (wv(@p2, 'GZLB') IS NULL OR GZLB = wv(@p2, 'GZLB')) AND (wv(@p2, 'SPBID') IS NULL OR SPBID = wv(@p2, 'SPBID')))
SELECT (SELECT count(*) FROM f), '', '', '', '', '', ''
UNION ALL
SELECT * FROM (SELECT row_number() OVER (ORDER BY ID DESC), ID, HYBID, GZLB, SPBID, GZJG, CJSJ FROM f ORDER BY ID DESC
  LIMIT CAST(@p1 AS INTEGER) OFFSET (max(CAST(@p0 AS INTEGER), 1) - 1) * CAST(@p1 AS INTEGER));
