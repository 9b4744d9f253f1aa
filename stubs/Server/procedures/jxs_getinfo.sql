-- jxs_getinfo(@p0 member id): one row [dealer id (0 when the member manages none), name, its members' orders to send,
-- number of its members] (model.jxs_info.Create).
SELECT coalesce(j.ID, 0), coalesce(j.MC, ''),
  (SELECT count(*) FROM ddb d JOIN jxshyb m ON m.HYID = d.HYBID WHERE m.JXSID = j.ID AND d.ZT = 1 AND d.SCBZ = 0),
  (SELECT count(*) FROM jxshyb m WHERE m.JXSID = j.ID)
FROM (SELECT 1) LEFT JOIN jxsb j ON j.HYID = CAST(@p0 AS INTEGER) AND j.SCBZ = 0 LIMIT 1;
