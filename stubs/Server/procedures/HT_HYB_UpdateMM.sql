-- HT_HYB_UpdateMM(@p0 member id, @p1 old password hash, @p2 new password hash, @p3 out): one row [error text, empty when changed].
DROP TABLE IF EXISTS temp.mm;
CREATE TEMP TABLE mm AS SELECT CASE
  WHEN NOT EXISTS (SELECT 1 FROM hyb WHERE ID = CAST(@p0 AS INTEGER)) THEN '用户不存在'
  WHEN (SELECT DLMM FROM hyb WHERE ID = CAST(@p0 AS INTEGER)) <> @p1 THEN '原密码错误'
  WHEN trim(coalesce(@p2, '')) = '' THEN '新密码不能为空'
  ELSE '' END AS ERR;
UPDATE hyb SET DLMM = @p2 WHERE ID = CAST(@p0 AS INTEGER) AND (SELECT ERR FROM mm) = '';
SELECT ERR FROM mm;
