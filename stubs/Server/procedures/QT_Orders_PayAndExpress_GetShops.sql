-- QT_Orders_PayAndExpress_GetShops(@p0 member id, @p1 longitude, @p2 latitude, @p3 ''): the shops to pick up at, nearest first when a
-- position is given; rows [SHOPID, SNAME, SMOBILE, SADDRESS, JL (km, '' without a position), JD, WD] (Shop.Create).
WITH p AS (SELECT CAST(@p1 AS REAL) AS X, CAST(@p2 AS REAL) AS Y)
SELECT ID, MC, DH, DZ, CASE WHEN p.X = 0 AND p.Y = 0 THEN '' ELSE printf('%.1f', 111.2 * sqrt((JD - p.X) * (JD - p.X) + (WD - p.Y) * (WD - p.Y))) END,
  JD, WD
FROM mdb, p WHERE SCBZ = 0
ORDER BY CASE WHEN p.X = 0 AND p.Y = 0 THEN 0 ELSE (JD - p.X) * (JD - p.X) + (WD - p.Y) * (WD - p.Y) END, ID;
