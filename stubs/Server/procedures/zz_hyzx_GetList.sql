-- zz_hyzx_GetList(@p0 page, @p1 page size, @p2 out): the member news, newest first,
-- rows [ID, title, title picture, summary, HTML, time, web address, picture address] (zz_HYZS.Create).
SELECT ID, BT, BTTP, BTNR, NR, SJ, WYDZXD, TPDZXD FROM hyzxb
WHERE SCBZ = 0
ORDER BY SJ DESC, ID DESC
LIMIT CAST(@p1 AS INTEGER) OFFSET (max(CAST(@p0 AS INTEGER), 1) - 1) * CAST(@p1 AS INTEGER);
