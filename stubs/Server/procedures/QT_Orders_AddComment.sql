-- QT_Orders_AddComment(@p0 order id, @p1 product id, @p2 member id, @p3 anonymous 0/1, @p4 text, @p5 stars): comments on one line
-- of the member's received order and marks the order commented. Refused (no DDID, or stars not 1 to 5) the packet fails.
INSERT INTO sppjb (DDID, SPBID, HYBID, NM, PLLR, PF) VALUES (
  (SELECT o.ID FROM ddb o JOIN ddmxb m ON m.DDID = o.ID WHERE o.ID = CAST(@p0 AS INTEGER) AND o.HYBID = CAST(@p2 AS INTEGER)
     AND o.ZT = 4 AND o.SCBZ = 0 AND m.SPBID = CAST(@p1 AS INTEGER) LIMIT 1),
  CAST(@p1 AS INTEGER), CAST(@p2 AS INTEGER), trim(@p3), trim(@p4), CAST(@p5 AS REAL));
UPDATE ddb SET SFPJ = 1 WHERE ID = CAST(@p0 AS INTEGER);
