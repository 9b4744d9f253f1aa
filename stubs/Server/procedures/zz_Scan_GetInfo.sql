-- zz_Scan_GetInfo(@p0 bar code, @p1..@p5 out): one row of the outputs [name, picture, degree, size, maker] (ScanMgr.GetInfo),
-- all empty for a code the shop does not know.
SELECT coalesce(t.SPMC, ''), coalesce(t.TPLJ, ''), coalesce(t.SPDS, ''), coalesce(t.SPGG, ''), coalesce(t.CJ, '')
FROM (SELECT 1) LEFT JOIN txmb t ON t.TXM = trim(@p0);
