-- QT_Orders_Transfer(@p0 order id, @p1 the payer's note): the member pays the order by bank transfer; the order keeps waiting for
-- the money (ZT 0) with the note; returns [orders changed].
UPDATE ddb SET ZFFS = '3', ZZBZ = coalesce(@p1, '') WHERE ID = CAST(@p0 AS INTEGER) AND ZT = 0 AND SCBZ = 0;
SELECT changes();
