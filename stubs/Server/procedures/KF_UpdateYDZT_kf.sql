-- KF_UpdateYDZT_kf(@p0 service account): what the account sent is read.
UPDATE kfxxb SET YDZT = '1' WHERE KFZH = @p0 AND FSFX = '1';
