-- QT_ResetPassword_SendEmail(@p0 e-mail, @p1 unused, @p2 out): gives the member of that e-mail a new password and mails it
-- (the mail goes to the table yjb and the server log). One row [error text, empty when sent].
DROP TABLE IF EXISTS temp.rp;
CREATE TEMP TABLE rp AS SELECT (SELECT ID FROM hyb WHERE lower(DZYX) = lower(trim(@p0)) AND trim(@p0) <> '' AND SCBZ = 0) AS HYID,
  printf('%06d', abs(random()) % 1000000) AS MM;
UPDATE hyb SET DLMM = md5((SELECT MM FROM rp)) WHERE ID = (SELECT HYID FROM rp);
INSERT INTO yjb (DZYX, NR) SELECT trim(@p0), log('mail to ' || trim(@p0) || ': your new password is ' || MM) FROM rp WHERE HYID IS NOT NULL;
SELECT CASE WHEN HYID IS NULL THEN '该邮箱未注册' ELSE '' END FROM rp;
