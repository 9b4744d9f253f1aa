-- SCZC_GetList(@p0 member id, @p1 page, @p2 page size, @p3, @p4, @p5 out): the products with an integral rebate that the
-- member bought this year, most money first; rows [product id, name, picture, money, integral (cumulative: money x the rate of the
-- member's step; fixed: JF a unit), SCZC] (MySupport_Sell.Create).
WITH r AS (SELECT coalesce((SELECT FLBL FROM sczcjtb WHERE m.MC >= QSJE AND m.MC < JSJE), 0) AS FLBL
  FROM (SELECT coalesce(sum(JE), 0) AS MC FROM sczcmx WHERE HYBID = CAST(@p0 AS INTEGER) AND SCZC = '1') m)
SELECT SPID, SPMC, URL, printf('%.2f', sum(JE)), CASE SCZC WHEN '1' THEN printf('%.2f', sum(JE) * r.FLBL) ELSE printf('%g', sum(JF)) END, SCZC
FROM sczcmx, r WHERE HYBID = CAST(@p0 AS INTEGER) GROUP BY SPID ORDER BY sum(JE) DESC, SPID
LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER);
