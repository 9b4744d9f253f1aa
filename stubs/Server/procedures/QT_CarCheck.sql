-- QT_CarCheck(@p0 where: "and SPBID=N and HYBID=M and scbz=0 and isnull(orderid,'')=''", @p1 out): one row [open cart lines of that product].
SELECT count(*) FROM sphgb WHERE SPBID = wv(@p0, 'SPBID') AND HYBID = wv(@p0, 'HYBID') AND SCBZ = 0 AND coalesce(ORDERID, '') = '';
