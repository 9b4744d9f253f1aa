-- Product_Get_Bar(@p0 area id): the home bar's products; rows [SPID, IMAGE] (ProductBar.Create).
SELECT ID, URL FROM spb WHERE SCBZ = 0 AND BAR > 0 ORDER BY BAR;
