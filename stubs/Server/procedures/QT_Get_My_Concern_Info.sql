-- QT_Get_My_Concern_Info(@p0 member id, @p1 kind): the followed products; rows [ID, SPID, SPMC, CXJ, TPLX, URL, GZJG] (MyConcernInfo.Create).
SELECT g.ID, s.ID, s.SPMC, printf('%.2f', s.CXJ), '0', s.URL, g.GZJG FROM wdgzb g JOIN spb s ON s.ID = g.SPBID
WHERE g.HYBID = CAST(@p0 AS INTEGER) AND g.GZLB = trim(@p1) AND g.SCBZ = 0 ORDER BY g.ID DESC;
