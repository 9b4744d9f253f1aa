-- HT_SendOrder_GetModel2_V1(@p0 order id, 5 outs): the order to pay; one row [OrderID, OrderNumber, OrderName, OrderMoney, PayType] (SendOrder.Create).
SELECT o.ID, o.DDBH, (SELECT s.SPMC FROM ddmxb m JOIN spb s ON s.ID = m.SPBID WHERE m.DDID = o.ID ORDER BY m.ID LIMIT 1),
  printf('%.2f', o.HJJE), o.ZFFS
FROM ddb o WHERE o.ID = CAST(@p0 AS INTEGER) AND o.SCBZ = 0;
