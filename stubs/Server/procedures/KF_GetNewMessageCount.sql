-- KF_GetNewMessageCount(@p0 member id, @p1 out): one row [number of unread messages the service sent the member].
SELECT count(*) FROM kfxxb WHERE HYID = CAST(@p0 AS INTEGER) AND FSFX = '1' AND YDZT = '0';
