-- HT_shdzb_GetDefault(@p0 member id): the default address (else the most used); rows as HT_shdzb_GetList.
SELECT 1, ID, HYID, SHRDH, SHRDH2, SHRDQ, SHRDZ, SHRMC, SHRYB, SHRYX, DLQY1, DLQY2, DLQY3
FROM shdzb WHERE SCBZ = 0 AND HYID = CAST(@p0 AS INTEGER) ORDER BY MR DESC, SYCS DESC, ID DESC LIMIT 1;
