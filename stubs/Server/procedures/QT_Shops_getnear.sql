-- QT_Shops_getnear(@p0 longitude, @p1 latitude): the shops, nearest the point first;
-- rows [SHOPID, SNAME, SMOBILE, SADDRESS, JL (km), JD, WD] (Shop.Create).
SELECT ID, MC, DH, DZ, printf('%.1f', 111.2 * sqrt((JD - CAST(@p0 AS REAL)) * (JD - CAST(@p0 AS REAL)) + (WD - CAST(@p1 AS REAL)) * (WD - CAST(@p1 AS REAL)))),
  JD, WD
FROM mdb WHERE SCBZ = 0
ORDER BY (JD - CAST(@p0 AS REAL)) * (JD - CAST(@p0 AS REAL)) + (WD - CAST(@p1 AS REAL)) * (WD - CAST(@p1 AS REAL)), ID;
