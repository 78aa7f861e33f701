-- The DCS valve catalogue (tables and columns as Talrovel.SimulationBase reads them from DCS.MDB).
-- DCS.db is built from this file: sqlite3 DCS.db < DCS.sql
-- Function: C# method body of IValve.GetCharacteristicLine(double adjustment), compiled at run time.
--   Valves (static, MinScale = MaxScale = 0): setting -> kv [m3/h]; thermal (MinScale/MaxScale = temperature scale):
--   temperature [C] -> kv [m3/h] at the setting (the control temperature).
--   FlushingValveList: flow [m3/h] -> pressure [bar] at the throttle step; ForceFlowBranchList: flow [l/s] -> pressure [hPa]
--   (no Function: the branch is calculated with dpg/vn and dpg_a/vn_a).
-- Picture: a blank placeholder image.
CREATE TABLE Valves (Key TEXT, Symbol TEXT, Company TEXT, DN INT, DNFlag INT, MinAdjustment DOUBLE, MaxAdjustment DOUBLE,
  DefaultAdjustment DOUBLE, MinScale INT, MaxScale INT, Picture BLOB, Function TEXT);
INSERT INTO Valves VALUES ('ZV', 'ZV', 'Talrovel', 15, 0, 0, 6, 6, 0, 0, X'89504E470D0A1A0A0000000D4948445200000010000000100802000000909168360000001449444154789C63F84F226018D530AA61F86A0000AFADFD1FBD3C47F10000000049454E44AE426082', 'KeyValueList l = new KeyValueList(); l.Add(0, 0.05); l.Add(1, 0.12); l.Add(2, 0.25); l.Add(3, 0.45); l.Add(4, 0.7); l.Add(5, 1.0); l.Add(6, 1.4); return l;');
INSERT INTO Valves VALUES ('ZV', 'ZV', 'Talrovel', 20, 0, 0, 6, 6, 0, 0, X'89504E470D0A1A0A0000000D4948445200000010000000100802000000909168360000001449444154789C63F84F226018D530AA61F86A0000AFADFD1FBD3C47F10000000049454E44AE426082', 'KeyValueList l = new KeyValueList(); l.Add(0, 0.1); l.Add(1, 0.25); l.Add(2, 0.5); l.Add(3, 0.9); l.Add(4, 1.4); l.Add(5, 2.0); l.Add(6, 2.8); return l;');
INSERT INTO Valves VALUES ('TV', 'TV', 'Talrovel', 15, 0, 40, 65, 57, 30, 80, X'89504E470D0A1A0A0000000D4948445200000010000000100802000000909168360000001449444154789C63F84F226018D530AA61F86A0000AFADFD1FBD3C47F10000000049454E44AE426082', 'KeyValueList l = new KeyValueList(); l.Add(0, 1.2); l.Add(adjustment - 5, 1.2); l.Add(adjustment, 0.1); l.Add(100, 0.1); return l;');
INSERT INTO Valves VALUES ('TV', 'TV', 'Talrovel', 20, 0, 40, 65, 57, 30, 80, X'89504E470D0A1A0A0000000D4948445200000010000000100802000000909168360000001449444154789C63F84F226018D530AA61F86A0000AFADFD1FBD3C47F10000000049454E44AE426082', 'KeyValueList l = new KeyValueList(); l.Add(0, 2.0); l.Add(adjustment - 5, 2.0); l.Add(adjustment, 0.15); l.Add(100, 0.15); return l;');
CREATE TABLE FlushingValveList (Key TEXT, Symbol TEXT, Company TEXT, DN INT, DNFlag INT, Adjustments TEXT, MinScale INT,
  MaxScale INT, FixVolume DOUBLE, Picture BLOB, Function TEXT);
INSERT INTO FlushingValveList VALUES ('SV', 'SV', 'Talrovel', 20, 0, '1;2;3;0', 0, 3, 0, X'89504E470D0A1A0A0000000D4948445200000010000000100802000000909168360000001449444154789C63F84F226018D530AA61F86A0000AFADFD1FBD3C47F10000000049454E44AE426082', 'double kv = adjustment == 0 ? 3.0 : adjustment * 0.6; KeyValueList l = new KeyValueList(); for (int i = 0; i <= 80; i++) { double v = i * 0.5; l.Add(v, (v / kv) * (v / kv)); } return l;');
INSERT INTO FlushingValveList VALUES ('SVK', 'SV', 'Talrovel', 20, 0, '0', 0, 3, 0.25, X'89504E470D0A1A0A0000000D4948445200000010000000100802000000909168360000001449444154789C63F84F226018D530AA61F86A0000AFADFD1FBD3C47F10000000049454E44AE426082', 'KeyValueList l = new KeyValueList(); for (int i = 0; i <= 80; i++) { double v = i * 0.5; l.Add(v, (v / 2.0) * (v / 2.0)); } return l;');
CREATE TABLE ForceFlowBranchList (Key TEXT, Symbol TEXT, Company TEXT, DN INT, DNFlag INT, MaxScale DOUBLE, dpg DOUBLE,
  vn DOUBLE, dpg_a DOUBLE, vn_a DOUBLE, DNBranch1 INT, DNFlagBranch1 INT, DNBranch2 INT, DNFlagBranch2 INT, Picture BLOB,
  Function TEXT);
INSERT INTO ForceFlowBranchList VALUES ('SF', 'SF', 'Talrovel', 20, 0, 2, 30, 1, 12, 1, 15, 0, 15, 0, X'89504E470D0A1A0A0000000D4948445200000010000000100802000000909168360000001449444154789C63F84F226018D530AA61F86A0000AFADFD1FBD3C47F10000000049454E44AE426082', 'KeyValueList l = new KeyValueList(); for (int i = 0; i <= 50; i++) { double v = i * 0.1; l.Add(v, 12.0 * v * v); } return l;');
INSERT INTO ForceFlowBranchList VALUES ('ST', 'SF', 'Talrovel', 20, 0, 2, 30, 1, 12, 1, 15, 0, 15, 0, X'89504E470D0A1A0A0000000D4948445200000010000000100802000000909168360000001449444154789C63F84F226018D530AA61F86A0000AFADFD1FBD3C47F10000000049454E44AE426082', NULL);
CREATE TABLE ConsumerList (Key TEXT, Symbol TEXT, Company TEXT, DN INT, DNFlag INT, Picture BLOB);
INSERT INTO ConsumerList VALUES ('WT', 'WT', 'Talrovel', 15, 0, X'89504E470D0A1A0A0000000D4948445200000010000000100802000000909168360000001449444154789C63F84F226018D530AA61F86A0000AFADFD1FBD3C47F10000000049454E44AE426082');
INSERT INTO ConsumerList VALUES ('DU', 'DU', 'Talrovel', 15, 0, X'89504E470D0A1A0A0000000D4948445200000010000000100802000000909168360000001449444154789C63F84F226018D530AA61F86A0000AFADFD1FBD3C47F10000000049454E44AE426082');
