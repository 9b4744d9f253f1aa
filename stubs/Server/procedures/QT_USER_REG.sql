-- QT_USER_REG(@p0 mobile (the account), @p1 verify code, @p2 password hash, @p3 e-mail, @p4 phone, @p5 @p6 out)
-- Checks the latest unused register code (MobileVerifyCode_Get type 0); one row [new member id, error text].
DROP TABLE IF EXISTS temp.reg;
CREATE TEMP TABLE reg AS SELECT CASE
  WHEN trim(coalesce(@p0, '')) = '' OR trim(coalesce(@p2, '')) = '' THEN '账号和密码不能为空'
  WHEN EXISTS (SELECT 1 FROM hyb WHERE DLZH = @p0 OR SJH = @p0) THEN '该手机号已注册'
  WHEN coalesce((SELECT YZM FROM yzmb WHERE SJH = @p0 AND LX = '0' AND SYBZ = 0 ORDER BY ID DESC LIMIT 1), '') <> trim(@p1) THEN '验证码错误'
  ELSE '' END AS ERR;
INSERT INTO hyb (DLZH, DLMM, SJH, DZYX, XM) SELECT @p0, @p2, @p0, trim(coalesce(@p3, '')), @p0 FROM reg WHERE ERR = '';
UPDATE yzmb SET SYBZ = 1 WHERE SJH = @p0 AND LX = '0' AND (SELECT ERR FROM reg) = '';
SELECT CASE WHEN ERR = '' THEN (SELECT ID FROM hyb WHERE DLZH = @p0) ELSE '' END, ERR FROM reg;
