-- SalesMan_GetModel(@p0 salesman id): rows [ID, name, contact, phone, remark] (model.SalesMan.Create).
SELECT ID, MC, LXR, DH, BZ FROM ywyb WHERE ID = CAST(@p0 AS INTEGER) AND SCBZ = 0;
