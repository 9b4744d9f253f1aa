-- sytpb2_getlist(): the home buttons' pictures; rows [TPLJ].
SELECT TPLJ FROM sytpb2 ORDER BY SHOWINDEX, ID;
