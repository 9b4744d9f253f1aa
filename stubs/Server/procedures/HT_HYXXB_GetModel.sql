-- HT_HYXXB_GetModel(@p0 message id): marks the message read; rows [ID, BT, ZW, CJSJ, XXID] (UserMessage.Create).
UPDATE hyxxb SET YDZT = 1 WHERE ID = CAST(@p0 AS INTEGER);
SELECT ID, BT, NR, CJSJ, ID FROM hyxxb WHERE ID = CAST(@p0 AS INTEGER) AND SCBZ = 0;
