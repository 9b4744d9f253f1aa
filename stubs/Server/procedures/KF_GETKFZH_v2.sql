-- KF_GETKFZH_v2(@p0 member id, @p1 area id, @p2 product id, @p3..@p5 out): one row [service account, its name, dealer id]:
-- the service of the member's dealer if it has one, else the shop's own.
SELECT KFZH, KFM, JXSID FROM kfb
WHERE JXSID IN (0, coalesce((SELECT JXSID FROM jxshyb WHERE HYID = CAST(@p0 AS INTEGER)), 0))
ORDER BY JXSID DESC, KFZH LIMIT 1;
