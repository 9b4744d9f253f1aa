-- Reply(@p0 member's login, @p1 text): the back office answers in the member's chat, on the service account of the
-- member's last chat message (else the one KF_GETKFZH_v2 gives), and queues the notice as kf_message.Parse reads it,
-- {"ID":account,"MSG":"[type, account, its name, SJBS, text, token, dealer id]"}; one row [message id], none for an
-- unknown member.
INSERT INTO kfxxb (HYID, KFZH, SJBS, XXNR, FSFX, YDZT)
SELECT h.ID, k.KFZH, k.KFZH || '_' || (SELECT count(*) + 1 FROM kfxxb), @p1, '1', '0'
FROM hyb h JOIN kfb k ON k.KFZH = coalesce((SELECT KFZH FROM kfxxb WHERE HYID = h.ID ORDER BY ID DESC LIMIT 1),
  (SELECT KFZH FROM kfb WHERE JXSID IN (0, coalesce((SELECT JXSID FROM jxshyb WHERE HYID = h.ID), 0)) ORDER BY JXSID DESC, KFZH LIMIT 1))
WHERE h.DLZH = @p0;
INSERT INTO notice (HYID, DATA)
SELECT @p0, json_object('ID', m.KFZH, 'MSG', json_array('0', m.KFZH, k.KFM, m.SJBS, m.XXNR, '', CAST(k.JXSID AS TEXT)) || '')
FROM kfxxb m JOIN kfb k ON k.KFZH = m.KFZH WHERE m.ID = last_insert_rowid() AND changes() = 1;
SELECT m.ID FROM kfxxb m JOIN hyb h ON h.ID = m.HYID WHERE h.DLZH = @p0 AND m.ID = (SELECT max(ID) FROM kfxxb) AND m.FSFX = '1';
