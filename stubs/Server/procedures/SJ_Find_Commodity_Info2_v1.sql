-- SJ_Find_Commodity_Info2_v1(@p0 area id, @p1 conditions "search=word,;" or "splb=1,2,;clb=10:101,102,|11:111,|;",
--   @p2 order by: price | sellcount | blank, @p3 0 descending 1 ascending, @p4 page, @p5 page size, @p6 out)
-- A product matches the words (name, short name, category), one of the categories (or their parents), and in each attribute group one of its values.
-- Rows as QT_Get_Commodity_Info (ProductInfo.Create), no count row.
WITH RECURSIVE grp(rest, g) AS (
  SELECT coalesce(kv(@p1, 'clb'), '') || '|', NULL
  UNION ALL
  SELECT substr(rest, instr(rest, '|') + 1), substr(rest, 1, instr(rest, '|') - 1) FROM grp WHERE rest <> '' AND instr(rest, '|') > 0),
groups AS (SELECT substr(g, instr(g, ':') + 1) AS vals FROM grp WHERE g IS NOT NULL AND instr(g, ':') > 0),
f AS (SELECT s.* FROM spb s JOIN splbb l ON l.ID = s.SPLBBID WHERE s.SCBZ = 0
    AND (coalesce(kv(@p1, 'search'), '') = '' OR s.SPMC LIKE '%' || kv(@p1, 'search') || '%' OR s.MCJX LIKE '%' || kv(@p1, 'search') || '%'
         OR l.SPLBMC LIKE '%' || kv(@p1, 'search') || '%')
    AND (has(kv(@p1, 'splb'), s.SPLBBID) OR has(kv(@p1, 'splb'), l.SJID))
    AND NOT EXISTS (SELECT 1 FROM groups WHERE NOT EXISTS (SELECT 1 FROM spclb c WHERE c.SPID = s.ID AND has(groups.vals, c.CLBID)))),
o AS (SELECT *, CASE trim(@p2) WHEN 'price' THEN CXJ WHEN 'sellcount' THEN XL ELSE -ID END * CASE WHEN trim(@p3) = '1' THEN 1 ELSE -1 END AS K FROM f)
SELECT row_number() OVER (ORDER BY K, ID), ID, SPBH, SPMC, SPBZ, MCJX, printf('%.2f', SCJ), printf('%.2f', CXJ), JZL, CD, JC,
  coalesce((SELECT k.SL FROM kcb k WHERE k.SPID = o.ID AND k.AREAID = CAST(@p0 AS INTEGER)), SL), JXRY, JJD, LZGY, CCTJ, YL, XX, GG, RL,
  CXSPLBBID, CPSM, SPLBBID, DW, LPBID, JF, JFSM, YWSTD, YWWH, SCZC, URL,
  printf('%.2f', PRICE), printf('%.2f', PRICE1), printf('%.2f', PRICE2), printf('%.2f', PRICE3), printf('%.2f', PRICE4)
FROM o ORDER BY K, ID
LIMIT CAST(@p5 AS INTEGER) OFFSET (max(CAST(@p4 AS INTEGER), 1) - 1) * CAST(@p5 AS INTEGER);
