-- KF_UpdateYDZT(@p0 SJBS): the chat message with that mark is read.
UPDATE kfxxb SET YDZT = '1' WHERE SJBS = @p0;
