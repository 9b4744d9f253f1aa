-- zz_SPB_ZS_GetList(@p0 page, @p1 page size, @p2 where, @p3 order, @p4 out): the dashboard's price index.
-- Rows [ID, SPMC, SPTP (picture), JG1, JGZD1, JG2, JGZD2, JG3, JGZD3, JG4, JGZD4] (zz_SPB_ZS.Create), no count row.
SELECT s.ID, s.SPMC, s.URL, z.JG1, z.JGZD1, z.JG2, z.JGZD2, z.JG3, z.JGZD3, z.JG4, z.JGZD4
FROM spzs z JOIN spb s ON s.ID = z.SPID
WHERE s.SCBZ = 0
ORDER BY z.PX, s.ID
LIMIT CAST(@p1 AS INTEGER) OFFSET (max(CAST(@p0 AS INTEGER), 1) - 1) * CAST(@p1 AS INTEGER);
