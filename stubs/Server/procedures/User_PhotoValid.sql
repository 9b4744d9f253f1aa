-- User_PhotoValid(@p0 member id, @p1 out): one row [1 when the member's papers (photo 1) are on file, else 0].
SELECT CASE WHEN coalesce((SELECT PHOTO1 FROM hyb WHERE ID = CAST(@p0 AS INTEGER)), '') <> '' THEN '1' ELSE '0' END;
