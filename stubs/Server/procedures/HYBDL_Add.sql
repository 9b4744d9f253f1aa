-- HYBDL_Add(@p0 member id, @p1 id of the sign-in it ends, @p2 out): records a sign-out; returns [its id].
INSERT INTO hybdl (HYID, LX, SJID) VALUES (@p0, 1, CAST(@p1 AS INTEGER));
SELECT last_insert_rowid();
