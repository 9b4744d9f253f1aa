-- HT_order_userlastinfo_GetModel(@p0 member id): the member's last order choices, none before the first; one row of the 19
-- values HT_order_userlastinfo_Edit keeps, in its order (Order_UserLastInfo.Create).
SELECT HYID, coalesce(DZID, ''), coalesce(ZFFS, ''), coalesce(PSFS, ''), coalesce(PSRQ, ''), coalesce(PSSJ, ''), coalesce(MDID, ''), coalesce(YHQ, ''),
  coalesce(FPSY, ''), coalesce(FPLX, ''), coalesce(FPTTLX, ''), coalesce(FPTT, ''), coalesce(FPJSFS, ''), coalesce(FPLXR, ''), coalesce(FPDH, ''),
  coalesce(FPDZ, ''), coalesce(FPSJ, ''), coalesce(FPYX, ''), coalesce(FPNRLX, '')
FROM ddsyxx WHERE HYID = trim(@p0);
