-- HT_shdzb_GetList(@p0 page, @p1 page size, @p2 where " and HYID=N", @p3 order, @p4 out): the member's addresses, most used first.
-- Rows [row, ID, HYID, SHRDH, SHRDH2, SHRDQ, SHRDZ, SHRMC, SHRYB, SHRYX, DLQY1, DLQY2, DLQY3] (AddressInfo.Create), no count row.
SELECT row_number() OVER (ORDER BY MR DESC, SYCS DESC, ID DESC), ID, HYID, SHRDH, SHRDH2, SHRDQ, SHRDZ, SHRMC, SHRYB, SHRYX, DLQY1, DLQY2, DLQY3
FROM shdzb WHERE SCBZ = 0 AND HYID = wv(@p2, 'HYID')
ORDER BY MR DESC, SYCS DESC, ID DESC
LIMIT CAST(@p1 AS INTEGER) OFFSET (max(CAST(@p0 AS INTEGER), 1) - 1) * CAST(@p1 AS INTEGER);
