-- Product_Get_Activity(@p0 area id, @p1 product id): its promotions; rows [REMARK, SPMC] (SalesActivitys.Create).
SELECT h.REMARK, s.SPMC FROM hdb h JOIN spb s ON s.ID = h.SPID WHERE h.SCBZ = 0 AND h.SPID = CAST(@p1 AS INTEGER) ORDER BY h.ID;
