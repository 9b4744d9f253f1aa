-- KF_GetNewMessageList_v1(@p0 member id, @p1 page, @p2 page size, @p3, @p4, @p5 out): the member's talks, the last message of
-- each service account, newest first; rows [ID, HYZH, HYM, KFZH, KFM, SJBS, XXNR, MTYPE, FSFX, YDZT, XXSJ, JXSID] (kf_message.Create).
SELECT m.ID, h.DLZH, h.XM, m.KFZH, k.KFM, m.SJBS, m.XXNR, m.MTYPE, m.FSFX, m.YDZT, m.XXSJ, k.JXSID
FROM kfxxb m JOIN hyb h ON h.ID = m.HYID JOIN kfb k ON k.KFZH = m.KFZH
WHERE m.HYID = CAST(@p0 AS INTEGER) AND m.ID = (SELECT max(x.ID) FROM kfxxb x WHERE x.HYID = m.HYID AND x.KFZH = m.KFZH)
ORDER BY m.ID DESC
LIMIT CAST(@p2 AS INTEGER) OFFSET (max(CAST(@p1 AS INTEGER), 1) - 1) * CAST(@p2 AS INTEGER);
