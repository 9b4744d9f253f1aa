-- HT_JSD_ZT(@p0 settlement id, @p1 new state (2: the dealer confirms it), @p2 @p3 out): a settlement moves on one state at a
-- time (1 to confirm, 2 confirmed, 3 paid). One row [settlement id, error text, empty when done].
DROP TABLE IF EXISTS temp.jsz;
CREATE TEMP TABLE jsz AS SELECT CASE
  WHEN NOT EXISTS (SELECT 1 FROM jsdb WHERE ID = CAST(@p0 AS INTEGER)) THEN '结算单不存在'
  WHEN (SELECT ZT FROM jsdb WHERE ID = CAST(@p0 AS INTEGER)) <> CAST(@p1 AS INTEGER) - 1 THEN '结算单状态已变更'
  ELSE '' END AS ERR;
UPDATE jsdb SET ZT = CAST(@p1 AS INTEGER) WHERE ID = CAST(@p0 AS INTEGER) AND (SELECT ERR FROM jsz) = '';
SELECT trim(@p0), ERR FROM jsz;
