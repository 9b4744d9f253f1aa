-- KF_GetMessageList_v1(@p0 member id, @p1 service account, @p2 page, @p3 page size, @p4, @p5, @p6 out): the member's chat
-- with the account, newest first, a page at a time; rows [ID, HYZH, HYM, KFZH, KFM, SJBS, XXNR, MTYPE, FSFX, YDZT, XXSJ,
-- JXSID] (kf_message.Create).
SELECT m.ID, h.DLZH, h.XM, m.KFZH, k.KFM, m.SJBS, m.XXNR, m.MTYPE, m.FSFX, m.YDZT, m.XXSJ, k.JXSID
FROM kfxxb m JOIN hyb h ON h.ID = m.HYID JOIN kfb k ON k.KFZH = m.KFZH
WHERE m.HYID = CAST(@p0 AS INTEGER) AND m.KFZH = @p1
ORDER BY m.ID DESC
LIMIT CAST(@p3 AS INTEGER) OFFSET (max(CAST(@p2 AS INTEGER), 1) - 1) * CAST(@p3 AS INTEGER);
