-- HT_HYXXB_GetModel_New(@p0 member id): the member's messages, newest first; rows [ID, BT, ZW, CJSJ, XXID] (UserMsgInfo.Create).
SELECT ID, BT, NR, CJSJ, ID FROM hyxxb WHERE HYID = CAST(@p0 AS INTEGER) AND SCBZ = 0 ORDER BY ID DESC;
