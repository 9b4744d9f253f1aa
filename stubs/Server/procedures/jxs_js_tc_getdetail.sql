-- jxs_js_tc_getdetail(@p0 settlement id, @p1 page, @p2 page size, @p3, @p4, @p5 out): the dealer's bonus on each order line it
-- settles; rows [order code, product, pieces, price, money, bonus rate, bonus, ordered on] (jxs_js_tc_detail.Create).
SELECT DDBH, SPMC, SL, printf('%.2f', JG), printf('%.2f', JE), printf('%g%%', TCBL * 100), printf('%.2f', TCJE), CJSJ
FROM jsdmx WHERE JSDID = CAST(@p0 AS INTEGER) ORDER BY CJSJ, MXID
LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER);
