-- QT_Orders_AddComment(@p0 order id, @p1 product id, @p2 member id, @p3 anonymous 0/1, @p4 text, @p5 stars): comments (spplb) on a
-- product of the member's received order and marks the order commented. Refused (the packet fails) unless the order is the member's,
-- received and holds the product, and the stars are 1 to 5.
INSERT INTO spplb (DDID, SPID, HYBID, NM, PLLR, PF) VALUES (
  (SELECT o.ID FROM ddb o JOIN ddmxb m ON m.DDID = o.ID WHERE o.ID = CAST(@p0 AS INTEGER) AND o.HYBID = CAST(@p2 AS INTEGER)
     AND o.ZT = 4 AND o.SCBZ = 0 AND m.SPBID = CAST(@p1 AS INTEGER) LIMIT 1),
  CAST(@p1 AS INTEGER), CAST(@p2 AS INTEGER), trim(@p3), trim(@p4), (SELECT pf FROM (SELECT CAST(@p5 AS REAL) AS pf) WHERE pf BETWEEN 1 AND 5));
UPDATE ddb SET SFPJ = 1 WHERE ID = CAST(@p0 AS INTEGER);
