-- jxs_jy_getinfo(@p0 member managing the dealer, @p1 from, @p2 to (as the app writes dates)): the business of the members the
-- dealer serves in that time, one row [product views, visitors (members signed in), money ordered (orders not cancelled),
-- customers who ordered, orders, pieces, follows, customers / visitors, money / customer, then money, customers and money /
-- customer of the other members of the dealer's region] (jxs_jy.Create). A start after the end holds nothing.
WITH j AS (SELECT j.ID, m.AREAID FROM jxsb j JOIN hyb m ON m.ID = j.HYID WHERE j.HYID = CAST(@p0 AS INTEGER) AND j.SCBZ = 0),
h AS (SELECT x.HYID FROM jxshyb x JOIN j ON x.JXSID = j.ID),
o AS (SELECT o.*, (SELECT sum(SL) FROM ddmxb WHERE DDID = o.ID) AS JS, o.HYBID IN (SELECT HYID FROM h) AS MINE FROM ddb o
  WHERE o.SCBZ = 0 AND o.ZT BETWEEN 0 AND 4 AND o.CJSJ BETWEEN dt(@p1) AND dt(@p2)
    AND (o.HYBID IN (SELECT HYID FROM h) OR o.HYBID IN (SELECT m.ID FROM hyb m, j WHERE m.AREAID = j.AREAID))),
v AS (SELECT
  (SELECT count(*) FROM hybdjsp WHERE CAST(HYID AS INTEGER) IN (SELECT HYID FROM h) AND CJSJ BETWEEN dt(@p1) AND dt(@p2)) AS LL,
  (SELECT count(DISTINCT HYID) FROM hybdl WHERE CAST(HYID AS INTEGER) IN (SELECT HYID FROM h) AND CJSJ BETWEEN dt(@p1) AND dt(@p2)) AS FK,
  coalesce((SELECT sum(HJJE) FROM o WHERE MINE), 0) AS JE, (SELECT count(DISTINCT HYBID) FROM o WHERE MINE) AS KH,
  (SELECT count(*) FROM o WHERE MINE) AS DL, coalesce((SELECT sum(JS) FROM o WHERE MINE), 0) AS JS,
  (SELECT count(*) FROM wdgzb WHERE HYBID IN (SELECT HYID FROM h) AND SCBZ = 0 AND CJSJ BETWEEN dt(@p1) AND dt(@p2)) AS GZ,
  coalesce((SELECT sum(HJJE) FROM o WHERE NOT MINE), 0) AS QJE, (SELECT count(DISTINCT HYBID) FROM o WHERE NOT MINE) AS QKH)
SELECT LL, FK, printf('%.2f', JE), KH, DL, JS, GZ, printf('%.2f', CASE WHEN FK > 0 THEN 1.0 * KH / FK ELSE 0 END),
  printf('%.2f', CASE WHEN KH > 0 THEN JE / KH ELSE 0 END), printf('%.2f', QJE), QKH, printf('%.2f', CASE WHEN QKH > 0 THEN QJE / QKH ELSE 0 END)
FROM v, j;
