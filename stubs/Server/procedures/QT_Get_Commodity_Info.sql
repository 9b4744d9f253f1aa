-- QT_Get_Commodity_Info(@p0 area id, @p1 page, @p2 page size, @p3 where, @p4 order, @p5 out): the product list.
-- The where-text may hold id, scbz, CXSPLBBID, SPLBBID, SPLBMC like '%x%' (name or category), CXJ >= / <=, GG, JJD.
-- Rows [row, ID, SPBH, SPMC, SPBZ, MCJX, SCJ, CXJ, JZL, CD, JC, SL, JXRY, JJD, LZGY, CCTJ, YL, XX, GG, RL, CXSPLBBID, CPSM,
--   SPLBBID, DW, LPBID, JF, JFSM, YWSTD, YWWH, SCZC, URL, PRICE, PRICE1, PRICE2, PRICE3, PRICE4] (ProductInfo.Create), no count row.
SELECT row_number() OVER (ORDER BY a.ID), a.ID, a.SPBH, a.SPMC, a.SPBZ, a.MCJX, printf('%.2f', a.SCJ), printf('%.2f', a.CXJ), a.JZL, a.CD, a.JC,
  coalesce((SELECT k.SL FROM kcb k WHERE k.SPID = a.ID AND k.AREAID = CAST(@p0 AS INTEGER)), a.SL), a.JXRY, a.JJD, a.LZGY, a.CCTJ, a.YL, a.XX, a.GG, a.RL,
  a.CXSPLBBID, a.CPSM, a.SPLBBID, a.DW, a.LPBID, a.JF, a.JFSM, a.YWSTD, a.YWWH, a.SCZC, a.URL,
  printf('%.2f', a.PRICE), printf('%.2f', a.PRICE1), printf('%.2f', a.PRICE2), printf('%.2f', a.PRICE3), printf('%.2f', a.PRICE4)
FROM spb a JOIN splbb l ON l.ID = a.SPLBBID
WHERE a.SCBZ = coalesce(wv(@p3, 'scbz'), 0)
  AND (wv(@p3, 'id') IS NULL OR a.ID = wv(@p3, 'id'))
  AND (wv(@p3, 'CXSPLBBID') IS NULL OR a.CXSPLBBID = wv(@p3, 'CXSPLBBID'))
  AND (wv(@p3, 'SPLBBID') IS NULL OR a.SPLBBID = wv(@p3, 'SPLBBID') OR l.SJID = wv(@p3, 'SPLBBID'))
  AND (wv(@p3, 'SPLBMC', 'like') IS NULL OR a.SPMC LIKE wv(@p3, 'SPLBMC', 'like') OR l.SPLBMC LIKE wv(@p3, 'SPLBMC', 'like'))
  AND (wv(@p3, 'CXJ', '>=') IS NULL OR a.CXJ >= CAST(wv(@p3, 'CXJ', '>=') AS REAL))
  AND (wv(@p3, 'CXJ', '<=') IS NULL OR a.CXJ <= CAST(wv(@p3, 'CXJ', '<=') AS REAL))
  AND (wv(@p3, 'GG') IS NULL OR a.GG = wv(@p3, 'GG'))
  AND (wv(@p3, 'JJD') IS NULL OR a.JJD = wv(@p3, 'JJD'))
ORDER BY a.ID
LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER);
