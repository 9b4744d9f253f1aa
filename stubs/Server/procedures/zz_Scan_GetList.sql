-- zz_Scan_GetList(@p0 page, @p1 page size, @p2 bar code, @p3 out): the code's prices at the shops, cheapest first,
-- rows [ID, price, shop] (Scan_Price.Create).
SELECT ID, printf('%.2f', JG), LY FROM txmjgb
WHERE TXM = trim(@p2)
ORDER BY JG, ID
LIMIT CAST(@p1 AS INTEGER) OFFSET (max(CAST(@p0 AS INTEGER), 1) - 1) * CAST(@p1 AS INTEGER);
