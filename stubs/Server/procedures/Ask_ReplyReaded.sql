-- Ask_ReplyReaded(@p0 question id): the member has read the answer.
UPDATE askb SET REPLYREADED = 1 WHERE ID = CAST(@p0 AS INTEGER) AND REPLYED = 1;
