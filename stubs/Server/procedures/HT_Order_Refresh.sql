-- HT_Order_Refresh(@p0 member id, @p1 cart line ids "1,2", @p2 their quantities "3,1", @p3 out): sets the quantities of the
-- member's lines and makes them the lines of the order being made (JSBZ 1, the member's other open lines 0). One row [error text, empty when done].
WITH RECURSIVE pairs(ids, nums, id, num) AS (
  SELECT @p1 || ',', @p2 || ',', NULL, NULL
  UNION ALL
  SELECT substr(ids, instr(ids, ',') + 1), substr(nums, instr(nums, ',') + 1),
         CAST(substr(ids, 1, instr(ids, ',') - 1) AS INTEGER), CAST(substr(nums, 1, instr(nums, ',') - 1) AS INTEGER)
  FROM pairs WHERE ids <> '' AND instr(ids, ',') > 0)
UPDATE sphgb SET SL = coalesce(max((SELECT num FROM pairs WHERE id = sphgb.ID), 1), SL), HJJE = JG * coalesce(max((SELECT num FROM pairs WHERE id = sphgb.ID), 1), SL),
  JSBZ = ID IN (SELECT id FROM pairs WHERE id IS NOT NULL)
WHERE HYBID = CAST(@p0 AS INTEGER) AND SCBZ = 0 AND coalesce(ORDERID, '') = '';
SELECT '';
