-- HT_hdzqb_GetList(@p0 page, @p1 page size, @p2 where, @p3 order, @p4 out): the activity zone's activities in their order.
-- Rows [row, ID, MC, HDTP, HDMS, FWURL] (ActivityAreaInfo.Create), no count row.
SELECT row_number() OVER (ORDER BY PX, ID), ID, MC, HDTP, HDMS, FWURL FROM hdzqb WHERE SCBZ = 0 ORDER BY PX, ID
LIMIT CAST(@p1 AS INTEGER) OFFSET (max(CAST(@p0 AS INTEGER), 1) - 1) * CAST(@p1 AS INTEGER);
