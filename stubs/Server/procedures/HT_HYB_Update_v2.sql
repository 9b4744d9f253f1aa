-- HT_HYB_Update_v2(@p0 member id, @p1 name, @p2 mobile, @p3 e-mail, @p4 sex, @p5 area id, @p6 out): one row [error text, empty when saved].
DROP TABLE IF EXISTS temp.hu;
CREATE TEMP TABLE hu AS SELECT CASE
  WHEN NOT EXISTS (SELECT 1 FROM hyb WHERE ID = CAST(@p0 AS INTEGER)) THEN '用户不存在'
  WHEN trim(@p2) <> '' AND EXISTS (SELECT 1 FROM hyb WHERE SJH = trim(@p2) AND ID <> CAST(@p0 AS INTEGER)) THEN '该手机号已被使用'
  ELSE '' END AS ERR;
UPDATE hyb SET XM = trim(@p1), SJH = trim(@p2), DZYX = trim(@p3), XB = trim(@p4),
  AREAID = CASE WHEN trim(coalesce(@p5, '')) = '' THEN AREAID ELSE trim(@p5) END
WHERE ID = CAST(@p0 AS INTEGER) AND (SELECT ERR FROM hu) = '';
SELECT ERR FROM hu;
