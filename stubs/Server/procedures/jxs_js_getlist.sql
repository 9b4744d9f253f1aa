-- jxs_js_getlist(@p0 member managing the dealer, @p1 page, @p2 page size, @p3, @p4, @p5 out): the dealer's settlements,
-- newest period first; rows [row, ID, JSDH, PAREAID, CAREAID, AREAID, JXSID, BTIME, ETIME, orders receivable, bonus, commission
-- payable, settled (money less commission and fees), ZT, CJSJ, Alipay, WeChat and UnionPay fees, money] (jxs_js_list.Create).
WITH s AS (SELECT j.*, coalesce(sum(d.JE), 0) AS JE, coalesce(sum(d.YJ), 0) AS YJ, coalesce(sum(d.TCJE), 0) AS TC
  FROM jsdb j JOIN jxsb r ON r.ID = j.JXSID LEFT JOIN jsdmx d ON d.JSDID = j.ID
  WHERE r.HYID = CAST(@p0 AS INTEGER) AND r.SCBZ = 0 GROUP BY j.ID)
SELECT row_number() OVER (ORDER BY BTIME DESC), ID, JSDH, PAREAID, CAREAID, AREAID, JXSID, BTIME, ETIME, printf('%.2f', JE), printf('%.2f', TC),
  printf('%.2f', YJ), printf('%.2f', JE - YJ - ZFBSXF - WXSXF - YLSXF), ZT, CJSJ, printf('%.2f', ZFBSXF), printf('%.2f', WXSXF), printf('%.2f', YLSXF), printf('%.2f', JE)
FROM s ORDER BY BTIME DESC
LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER);
