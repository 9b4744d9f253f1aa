-- Product_CheckStock_v1(@p0 member id, @p1 area id, @p2 product ids "1,4", @p3 quantities "2,1", @p4 out)
-- One row [ok, or the text naming the first product short of stock in that area].
WITH RECURSIVE pairs(ids, nums, id, num) AS (
  SELECT @p2 || ',', @p3 || ',', NULL, NULL
  UNION ALL
  SELECT substr(ids, instr(ids, ',') + 1), substr(nums, instr(nums, ',') + 1),
         CAST(substr(ids, 1, instr(ids, ',') - 1) AS INTEGER), CAST(substr(nums, 1, instr(nums, ',') - 1) AS INTEGER)
  FROM pairs WHERE ids <> '' AND instr(ids, ',') > 0)
SELECT coalesce((SELECT s.SPMC || ' 库存不足，剩余' || coalesce(k.SL, 0) FROM pairs p JOIN spb s ON s.ID = p.id
  LEFT JOIN kcb k ON k.SPID = p.id AND k.AREAID = CAST(@p1 AS INTEGER) WHERE p.id IS NOT NULL AND coalesce(k.SL, 0) < p.num LIMIT 1), 'ok');
