-- Product_Get_Stock_v1(@p0 member id, @p1 area id, @p2 product id, @p3 out): one row [stock in that area].
SELECT coalesce((SELECT SL FROM kcb WHERE SPID = CAST(@p2 AS INTEGER) AND AREAID = CAST(@p1 AS INTEGER)), 0);
