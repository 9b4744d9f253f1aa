-- QT_USER_LOGIN_v1(@p0 account or mobile, @p1 password hash, @p2..@p5 unused/out)
-- One row [member id, area id (empty until activated), name, error text (empty when signed in)].
WITH u AS (SELECT * FROM hyb WHERE (DLZH = @p0 OR SJH = @p0) AND SCBZ = 0 LIMIT 1)
SELECT CASE WHEN u.DLMM = @p1 THEN u.ID ELSE '' END, CASE WHEN u.DLMM = @p1 THEN u.AREAID ELSE '' END,
       CASE WHEN u.DLMM = @p1 THEN u.XM ELSE '' END,
       CASE WHEN u.ID IS NULL THEN '用户不存在' WHEN u.DLMM <> @p1 THEN '密码错误' ELSE '' END
FROM (SELECT 1) LEFT JOIN u;
