-- QT_ResetPassword_SendEmail(@p0 the member's mobile or e-mail, @p1 unused, @p2 out): gives that member a new password and
-- sends it to what was typed (kept in the table yjb and the server log). One row [error text, empty when sent].
DROP TABLE IF EXISTS temp.rp;
CREATE TEMP TABLE rp AS SELECT (SELECT ID FROM hyb WHERE (DLZH = trim(@p0) OR SJH = trim(@p0) OR lower(DZYX) = lower(trim(@p0)))
  AND trim(@p0) <> '' AND SCBZ = 0 LIMIT 1) AS HYID, printf('%06d', abs(random()) % 1000000) AS MM;
UPDATE hyb SET DLMM = md5((SELECT MM FROM rp)) WHERE ID = (SELECT HYID FROM rp);
INSERT INTO yjb (DZYX, NR) SELECT trim(@p0), log('mail to ' || trim(@p0) || ': your new password is ' || MM) FROM rp WHERE HYID IS NOT NULL;
SELECT CASE WHEN HYID IS NULL THEN '该用户不存在' ELSE '' END FROM rp;
