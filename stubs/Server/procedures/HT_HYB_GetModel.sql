-- HT_HYB_GetModel(@p0 member id): rows [ID, XM, DLMM, SJH, DZYX, DLZH, ZHZJ, XB, QYXG] (UserInfo.Create).
SELECT ID, XM, DLMM, SJH, DZYX, DLZH, printf('%.2f', ZHZJ), XB, QYXG FROM hyb WHERE ID = CAST(@p0 AS INTEGER) AND SCBZ = 0;
