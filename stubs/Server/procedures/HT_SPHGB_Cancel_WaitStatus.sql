-- HT_SPHGB_Cancel_WaitStatus(@p0 member id): clears the "buying now" marks of the member's cart; returns [lines cleared].
UPDATE sphgb SET WAITSTATUS = 0 WHERE HYBID = CAST(@p0 AS INTEGER) AND WAITSTATUS = 1;
SELECT changes();
