-- MobileVerifyCode_Get(@p0 kind: 0 register, 1 reset password, @p1 mobile, @p2 @p3 out)
-- Makes a 6-digit code, keeps it in yzmb and "texts" it (the server log). One row [error text (empty when sent), minutes valid].
DROP TABLE IF EXISTS temp.vc;
CREATE TEMP TABLE vc AS SELECT CASE
  WHEN trim(coalesce(@p1, '')) = '' THEN '手机号不能为空'
  WHEN trim(@p0) = '0' AND EXISTS (SELECT 1 FROM hyb WHERE SJH = trim(@p1) OR DLZH = trim(@p1)) THEN '该手机号已注册'
  WHEN trim(@p0) = '1' AND NOT EXISTS (SELECT 1 FROM hyb WHERE SJH = trim(@p1) OR DLZH = trim(@p1)) THEN '该手机号未注册'
  ELSE '' END AS ERR, printf('%06d', abs(random()) % 1000000) AS YZM;
INSERT INTO yzmb (SJH, LX, YZM) SELECT trim(@p1), trim(@p0), YZM FROM vc WHERE ERR = '';
SELECT log('sms to ' || trim(@p1) || ': verify code ' || YZM) FROM vc WHERE ERR = '';
SELECT ERR, '10' FROM vc;
