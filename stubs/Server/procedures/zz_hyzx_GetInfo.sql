-- zz_hyzx_GetInfo(@p0 id, then its outputs): one row of the seven outputs that NetworkManager.SPOutArg names
-- [title, title picture, summary, HTML, time, web address, picture address], all empty for an id the shop does not have.
SELECT coalesce(h.BT, ''), coalesce(h.BTTP, ''), coalesce(h.BTNR, ''), coalesce(h.NR, ''), coalesce(h.SJ, ''), coalesce(h.WYDZXD, ''), coalesce(h.TPDZXD, '')
FROM (SELECT 1) LEFT JOIN hyzxb h ON h.ID = CAST(@p0 AS INTEGER) AND h.SCBZ = 0;
