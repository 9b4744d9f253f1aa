-- HT_SPHGB_Delete(@p0 cart line id, or ids joined by commas): takes the lines out of the cart; returns [lines removed].
UPDATE sphgb SET SCBZ = 1 WHERE has(@p0, ID) AND trim(coalesce(@p0, '')) <> '' AND SCBZ = 0;
SELECT changes();
