-- QT_Shopping_Car_Cancel_Activity(@p0 member id): drops the gift lines that promotions put in the member's open cart; returns [lines dropped].
UPDATE sphgb SET SCBZ = 1 WHERE HYBID = CAST(@p0 AS INTEGER) AND ITEMTYPE = 1 AND SCBZ = 0 AND coalesce(ORDERID, '') = '';
SELECT changes();
