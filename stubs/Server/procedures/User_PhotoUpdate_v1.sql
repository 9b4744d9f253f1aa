-- User_PhotoUpdate_v1(@p0 member id, @p1 company name, @p2 @p3 @p4 server paths of the uploaded photos (packet 307), @p5 out)
-- One row [error text, empty when saved].
DROP TABLE IF EXISTS temp.ph;
CREATE TEMP TABLE ph AS SELECT CASE
  WHEN NOT EXISTS (SELECT 1 FROM hyb WHERE ID = CAST(@p0 AS INTEGER)) THEN '用户不存在'
  WHEN trim(coalesce(@p2, '')) = '' THEN '请上传营业执照'
  ELSE '' END AS ERR;
UPDATE hyb SET GSMC = trim(coalesce(@p1, '')), PHOTO1 = trim(@p2), PHOTO2 = trim(coalesce(@p3, '')), PHOTO3 = trim(coalesce(@p4, ''))
WHERE ID = CAST(@p0 AS INTEGER) AND (SELECT ERR FROM ph) = '';
SELECT ERR FROM ph;
