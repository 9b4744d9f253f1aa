-- HYBDL_Add_v1(@p0 member id, @p1 kind (0 sign in), @p2 device text, @p3 out): records a sign-in; returns [its id].
INSERT INTO hybdl (HYID, LX, XX) VALUES (@p0, CAST(@p1 AS INTEGER), @p2);
SELECT last_insert_rowid();
