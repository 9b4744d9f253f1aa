-- jxs_js_getdetail(@p0 settlement id, @p1 page, @p2 page size, @p3, @p4, @p5 out): the order lines it settles; rows [order code,
-- product, pieces, price, money, the shop's commission, settled, received on] (jxs_js_detail.Create).
SELECT DDBH, SPMC, SL, printf('%.2f', JG), printf('%.2f', JE), printf('%.2f', YJ), printf('%.2f', JE - YJ), QRSHSJ
FROM jsdmx WHERE JSDID = CAST(@p0 AS INTEGER) ORDER BY QRSHSJ, MXID
LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER);
