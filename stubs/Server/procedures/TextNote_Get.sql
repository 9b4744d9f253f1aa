-- TextNote_Get(@p0 key): one row [text] (TextNoteMgr.GetText): the page the shop keeps under that key (About's notes,
-- the register agreement, the support info).
SELECT NR FROM wbzsb WHERE JM = trim(@p0);
