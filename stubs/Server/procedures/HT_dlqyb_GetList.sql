-- HT_dlqyb_GetList(@p0 page, @p1 page size, @p2 where: " and sjid=N", " and id=N", "(id=N and hdfk=1) or ...", @p3 order, @p4 out)
-- Rows [row, ID, MC, SJID, HDFK, SCBZ, ZHXGSJ] (Dlqyb.Create), no count row.
SELECT row_number() OVER (ORDER BY ID), ID, MC, SJID, HDFK, SCBZ, ZHXGSJ FROM dlqyb
WHERE SCBZ = 0
  AND (wv(@p2, 'sjid') IS NULL OR SJID = wv(@p2, 'sjid'))
  AND (wall(@p2, 'id') = '' OR has(wall(@p2, 'id'), ID))
  AND (wv(@p2, 'hdfk') IS NULL OR HDFK = wv(@p2, 'hdfk'))
ORDER BY ID
LIMIT CAST(@p1 AS INTEGER) OFFSET (max(CAST(@p0 AS INTEGER), 1) - 1) * CAST(@p1 AS INTEGER);
