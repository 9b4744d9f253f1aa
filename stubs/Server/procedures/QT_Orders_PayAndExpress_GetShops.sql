-- QT_Orders_PayAndExpress_GetShops(@p0 member id, @p1 longitude, @p2 latitude, @p3 out): the shops to pick up at, nearest first;
-- rows [SHOPID, SNAME, SMOBILE, SADDRESS, JL (km), JD, WD] (Shop.Create).
SELECT ID, MC, DH, DZ, printf('%.1f', 111.2 * sqrt((JD - CAST(@p1 AS REAL)) * (JD - CAST(@p1 AS REAL)) + (WD - CAST(@p2 AS REAL)) * (WD - CAST(@p2 AS REAL)))),
  JD, WD
FROM mdb WHERE SCBZ = 0
ORDER BY (JD - CAST(@p1 AS REAL)) * (JD - CAST(@p1 AS REAL)) + (WD - CAST(@p2 AS REAL)) * (WD - CAST(@p2 AS REAL)), ID;
