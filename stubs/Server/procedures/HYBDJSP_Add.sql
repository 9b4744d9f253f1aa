-- HYBDJSP_Add(@p0 member id, @p1 product id): records a product click; returns [its id].
INSERT INTO hybdjsp (HYID, SPID) VALUES (@p0, CAST(@p1 AS INTEGER));
SELECT last_insert_rowid();
