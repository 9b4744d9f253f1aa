-- User_ChangePasswordForVerifyCode(@p0 mobile, @p1 verify code (MobileVerifyCode_Get kind 1), @p2 new password hash, @p3 out)
-- One row [error text, empty when changed].
DROP TABLE IF EXISTS temp.cp;
CREATE TEMP TABLE cp AS SELECT CASE
  WHEN NOT EXISTS (SELECT 1 FROM hyb WHERE SJH = trim(@p0) OR DLZH = trim(@p0)) THEN '该手机号未注册'
  WHEN coalesce((SELECT YZM FROM yzmb WHERE SJH = trim(@p0) AND LX = '1' AND SYBZ = 0 ORDER BY ID DESC LIMIT 1), '') <> trim(@p1) THEN '验证码错误'
  WHEN trim(coalesce(@p2, '')) = '' THEN '新密码不能为空'
  ELSE '' END AS ERR;
UPDATE hyb SET DLMM = @p2 WHERE (SJH = trim(@p0) OR DLZH = trim(@p0)) AND (SELECT ERR FROM cp) = '';
UPDATE yzmb SET SYBZ = 1 WHERE SJH = trim(@p0) AND LX = '1' AND (SELECT ERR FROM cp) = '';
SELECT ERR FROM cp;
