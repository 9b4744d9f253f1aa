-- KF_AddMsg(@p0 member id, @p1 service account, @p2 SJBS, @p3 content, @p4 MTYPE, @p5 FSFX, @p6 token; @ID the account,
-- @MSG the message for it): stores the member's chat message, unread by the service; one row [its id].
INSERT INTO kfxxb (HYID, KFZH, SJBS, XXNR, MTYPE, FSFX, YDZT)
SELECT CAST(@p0 AS INTEGER), KFZH, @p2, @p3, @p4, @p5, '0' FROM kfb WHERE KFZH = @p1;
SELECT ID FROM kfxxb WHERE ID = last_insert_rowid() AND SJBS = @p2;
