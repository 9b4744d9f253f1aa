-- HT_SPHGB_Set_WaitStatus(@p0 member id, @p1 product id, @p2 quantity): marks the member's open line of that product as the one
-- being bought now, with that quantity; returns [lines marked].
UPDATE sphgb SET WAITSTATUS = 1, SL = max(CAST(@p2 AS INTEGER), 1), HJJE = JG * max(CAST(@p2 AS INTEGER), 1)
WHERE HYBID = CAST(@p0 AS INTEGER) AND SPBID = CAST(@p1 AS INTEGER) AND SCBZ = 0 AND coalesce(ORDERID, '') = '';
SELECT changes();
