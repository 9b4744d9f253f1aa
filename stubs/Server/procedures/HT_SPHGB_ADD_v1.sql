-- HT_SPHGB_ADD_v1(@p0 area id, @p1 member id, @p2 product id, @p3 quantity (0 or less adds one))
-- Adds to the member's open line of that product, or opens one at the product's sale price; returns [line id].
UPDATE sphgb SET SL = SL + max(CAST(@p3 AS INTEGER), 1), HJJE = JG * (SL + max(CAST(@p3 AS INTEGER), 1))
WHERE HYBID = CAST(@p1 AS INTEGER) AND SPBID = CAST(@p2 AS INTEGER) AND SCBZ = 0 AND coalesce(ORDERID, '') = '' AND ITEMTYPE = 0;
INSERT INTO sphgb (SPBID, HYBID, JG, SL, HJJE)
SELECT s.ID, CAST(@p1 AS INTEGER), s.CXJ, max(CAST(@p3 AS INTEGER), 1), s.CXJ * max(CAST(@p3 AS INTEGER), 1) FROM spb s
WHERE s.ID = CAST(@p2 AS INTEGER) AND s.SCBZ = 0 AND EXISTS (SELECT 1 FROM hyb WHERE ID = CAST(@p1 AS INTEGER)) AND changes() = 0;
SELECT ID FROM sphgb WHERE HYBID = CAST(@p1 AS INTEGER) AND SPBID = CAST(@p2 AS INTEGER) AND SCBZ = 0 AND coalesce(ORDERID, '') = '' AND ITEMTYPE = 0;
