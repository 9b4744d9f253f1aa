-- SJ_Get_Commodity_Info_v1(@p0 area id, @p1 list flag: category5 high margin, category6 best sellers, category7 on sale,
--   @p2 order by: price | sellcount | blank, @p3 0 descending 1 ascending, @p4 page, @p5 page size, @p6 out)
-- Rows as QT_Get_Commodity_Info (ProductInfo.Create), no count row.
WITH f AS (SELECT * FROM spb WHERE SCBZ = 0 AND CASE trim(@p1)
    WHEN 'category5' THEN (CXJ - PRICE4) >= 0.18 * CXJ
    WHEN 'category6' THEN XL >= 200
    WHEN 'category7' THEN CXSPLBBID = 3
    ELSE 1 END),
o AS (SELECT *, CASE trim(@p2) WHEN 'price' THEN CXJ WHEN 'sellcount' THEN XL ELSE -ID END * CASE WHEN trim(@p3) = '1' THEN 1 ELSE -1 END AS K FROM f)
SELECT row_number() OVER (ORDER BY K, ID), ID, SPBH, SPMC, SPBZ, MCJX, printf('%.2f', SCJ), printf('%.2f', CXJ), JZL, CD, JC,
  coalesce((SELECT k.SL FROM kcb k WHERE k.SPID = o.ID AND k.AREAID = CAST(@p0 AS INTEGER)), SL), JXRY, JJD, LZGY, CCTJ, YL, XX, GG, RL,
  CXSPLBBID, CPSM, SPLBBID, DW, LPBID, JF, JFSM, YWSTD, YWWH, SCZC, URL,
  printf('%.2f', PRICE), printf('%.2f', PRICE1), printf('%.2f', PRICE2), printf('%.2f', PRICE3), printf('%.2f', PRICE4)
FROM o ORDER BY K, ID
LIMIT CAST(@p5 AS INTEGER) OFFSET (max(CAST(@p4 AS INTEGER), 1) - 1) * CAST(@p5 AS INTEGER);
