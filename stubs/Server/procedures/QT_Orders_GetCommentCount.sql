-- QT_Orders_GetCommentCount(@p0 product id, @p1 out): one row [the product's comment count].
SELECT count(*) FROM spplb WHERE SPID = CAST(@p0 AS INTEGER) AND SCBZ = 0;
