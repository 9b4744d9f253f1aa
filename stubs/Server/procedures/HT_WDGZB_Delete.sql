-- HT_WDGZB_Delete(@p0 follow id, or ids joined by commas): unfollows; returns [follows removed].
UPDATE wdgzb SET SCBZ = 1 WHERE has(@p0, ID) AND trim(coalesce(@p0, '')) <> '' AND SCBZ = 0;
SELECT changes();
