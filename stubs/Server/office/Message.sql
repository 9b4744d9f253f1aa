-- Message(@p0 member's login, @p1 title, @p2 text): the back office sends the member a message (hyxxb) and queues its
-- notice as NoticeService reads it, {"BrdType":0,"DATA":"title:text:message id"}; one row [message id], none for an
-- unknown member.
INSERT INTO hyxxb (HYID, BT, NR) SELECT ID, @p1, @p2 FROM hyb WHERE DLZH = @p0;
INSERT INTO notice (HYID, DATA)
SELECT @p0, json_object('BrdType', 0, 'DATA', @p1 || ':' || @p2 || ':' || ID) FROM hyxxb WHERE ID = last_insert_rowid() AND changes() = 1;
SELECT x.ID FROM hyxxb x JOIN hyb h ON h.ID = x.HYID WHERE h.DLZH = @p0 AND x.ID = (SELECT max(ID) FROM hyxxb) AND x.NR = @p2;
