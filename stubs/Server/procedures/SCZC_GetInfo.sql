-- SCZC_GetInfo(@p0 member id, @p1..@p22 out): the member's integral this year, one row [money bought of cumulative-rebate
-- products, the same of received orders, fixed integral, the same of received orders, integral spent, the same (spent counts at
-- once), cumulative integral (money x the step's rate), the same of received orders, 1 when integral can be used now, a note,
-- then rate, start and end of the member's step and of the three steps above it] (MySupportMgr.GetIntegralInfo).
-- Integral spent is what it took off orders (ddb.YHJE); usable = received cumulative + received fixed - spent.
WITH t AS (SELECT
    coalesce(sum(CASE WHEN SCZC = '1' THEN JE END), 0) AS MC, coalesce(sum(CASE WHEN SCZC = '1' AND ZT = 4 THEN JE END), 0) AS MCL,
    coalesce(sum(CASE WHEN SCZC = '2' THEN JF END), 0) AS IC, coalesce(sum(CASE WHEN SCZC = '2' AND ZT = 4 THEN JF END), 0) AS ICL
  FROM sczcmx WHERE HYBID = CAST(@p0 AS INTEGER)),
u AS (SELECT coalesce(sum(o.YHJE), 0) AS USE
  FROM ddb o WHERE o.HYBID = CAST(@p0 AS INTEGER) AND o.SCBZ = 0 AND o.ZT BETWEEN 0 AND 4 AND strftime('%Y', o.CJSJ) = strftime('%Y', 'now', 'localtime')),
j AS (SELECT row_number() OVER (ORDER BY QSJE) AS N, * FROM sczcjtb),
c AS (SELECT j.N, j.FLBL FROM j, t WHERE t.MC >= j.QSJE AND t.MC < j.JSJE UNION ALL SELECT 0, 0 ORDER BY 1 DESC LIMIT 1),
v AS (SELECT t.*, u.USE, round(t.MC * c.FLBL, 2) AS MI, round(t.MCL * c.FLBL, 2) AS MIL, c.N FROM t, u, c)
SELECT printf('%.2f', MC), printf('%.2f', MCL), printf('%.2f', IC), printf('%.2f', ICL), printf('%.2f', USE), printf('%.2f', USE),
  printf('%.2f', MI), printf('%.2f', MIL), (MIL + ICL - USE > 0),
  CASE WHEN MIL + ICL - USE > 0 THEN printf('可用积分 %.2f 分，下单时抵扣货款', MIL + ICL - USE) ELSE '暂无可用积分' END,
  (SELECT printf('%g', FLBL) FROM j WHERE j.N = v.N), (SELECT printf('%.2f', QSJE) FROM j WHERE j.N = v.N), (SELECT printf('%.2f', JSJE) FROM j WHERE j.N = v.N),
  (SELECT printf('%g', FLBL) FROM j WHERE j.N = v.N + 1), (SELECT printf('%.2f', QSJE) FROM j WHERE j.N = v.N + 1), (SELECT printf('%.2f', JSJE) FROM j WHERE j.N = v.N + 1),
  (SELECT printf('%g', FLBL) FROM j WHERE j.N = v.N + 2), (SELECT printf('%.2f', QSJE) FROM j WHERE j.N = v.N + 2), (SELECT printf('%.2f', JSJE) FROM j WHERE j.N = v.N + 2),
  (SELECT printf('%g', FLBL) FROM j WHERE j.N = v.N + 3), (SELECT printf('%.2f', QSJE) FROM j WHERE j.N = v.N + 3), (SELECT printf('%.2f', JSJE) FROM j WHERE j.N = v.N + 3)
FROM v;
