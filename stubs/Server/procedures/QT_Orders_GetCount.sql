-- QT_Orders_GetCount(@p0 member id, @p1..@p4 out): one row [to pay, to send, to receive, received but not commented].
SELECT sum(ZT = 0), sum(ZT = 1), sum(ZT = 2), sum(ZT = 4 AND SFPJ = 0) FROM
  (SELECT ZT, SFPJ FROM ddb WHERE HYBID = CAST(@p0 AS INTEGER) AND SCBZ = 0 UNION ALL SELECT -1, 0);
