-- Ask_Add(@p0 member id, @p1..@p5 the five parts, a blank one sent as " "): stores the member's question.
INSERT INTO askb (HYID, ASKITEM1, ASKITEM2, ASKITEM3, ASKITEM4, ASKITEM5)
SELECT ID, trim(@p1), trim(@p2), trim(@p3), trim(@p4), trim(@p5) FROM hyb WHERE ID = CAST(@p0 AS INTEGER);
