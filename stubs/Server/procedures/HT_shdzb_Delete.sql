-- HT_shdzb_Delete(@p0 address id): removes it; returns [addresses removed].
UPDATE shdzb SET SCBZ = 1, MR = 0 WHERE ID = CAST(@p0 AS INTEGER) AND SCBZ = 0;
SELECT changes();
