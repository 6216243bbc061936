-- Seed rows of the application server stand-in: what outside systems (the user, department,
-- asset, equipment and cost-centre masters, the ledgers) would feed.
-- Departments: a detail department's number is 'G' + the number of its usage unit (PUBSAP_T087V), and both have
-- the same OID, which the assets' USEDEPT-OID refers to.
INSERT INTO SysDept (OID, No, Name, is_detail) VALUES
  (10, 'G1001', '第一分公司', 0),
  (1, 'G10010001', '第一分公司设备科', 1),
  (2, 'G10010002', '第一分公司运行科', 1),
  (3, 'G20020001', '第二分公司财务科', 1);
INSERT INTO SysUser (OID, No, Name, [dept-OID], [dept-No], [dept-Name], [corp-OID], [corp-No], [corp-Name], SAPNo, [userrole-No], isused) VALUES
  (1, 'admin', '系统管理员', 10, 'G1001', '第一分公司', 1, '1000', '示范公司', '', 'R01', '1'),
  (2, 'zhangsan', '张三', 1, 'G10010001', '第一分公司设备科', 1, '1000', '示范公司', 'S0002', 'R02', '1'),
  (3, 'lisi', '李四', 3, 'G20020001', '第二分公司财务科', 1, '1000', '示范公司', 'S0003', 'R02', '1');
INSERT INTO DeptExtInfo (DEPT, [biz_scope-OID], [biz_scope-No], [biz_scope-Name]) VALUES
  (10, 1, 'B01', '第一业务范围'), (1, 1, 'B01', '第一业务范围'), (2, 1, 'B01', '第一业务范围'), (3, 2, 'B02', '第二业务范围');
INSERT INTO PUBSAP_T087V (OID, No, Name, data_source, [KOSTL-No], [PRCTR-No]) VALUES
  (1, '10010001', '设备科', 'SAP', 'AM1001001', 'P1001'),
  (2, '10010002', '运行科', 'SAP', 'AM1001002', 'P1001'),
  (3, '20020001', '财务科', 'SAP', 'AM2002001', 'P2002');
INSERT INTO PUBSAP_CSKT (OID, No, Name, KOSTL, PRCTR) VALUES
  (1, 'AM1001001', '设备科成本中心', 'AM1001001', 'P1001'),
  (2, 'AM1001002', '运行科成本中心', 'AM1001002', 'P1001'),
  (3, 'AM2002001', '财务科成本中心', 'AM2002001', 'P2002'),
  (4, 'XX1001009', '外委成本中心', 'XX1001009', 'P1001');
-- Asset master. manage_status: 5101 in use, 5103 under repair, 5106 idle, 5110 sealed, 5199 scrapped.
INSERT INTO AMSAP_ANLA (OID, No, ANLN2, Name, TXA50, HERST, AKTIV, NDJAR, used_years, ZCYZ, ZCLJZJ, JZ, ZCJZ, ZCJE, ZCYZJ, MENGE,
  [MEINS-OID], [MEINS-No], [MEINS-Name], [KOSTL-OID], [KOSTL-No], [KOSTL-Name], [KOSTLV-OID], [KOSTLV-No], [KOSTLV-Name],
  [USEDEPT-OID], [USEDEPT-No], [USEDEPT-Name], [GSBER-OID], [GSBER-No], [GSBER-Name], [PRCTR-No], manage_status, data_source, ANLKL,
  [ORD41-OID], [ORD41-No], [ORD41-Name], [ORD42-OID], [ORD42-No], [ORD42-Name], [ORD43-OID], [ORD43-No], [ORD43-Name],
  [VMGLI-OID], [VMGLI-No], [VMGLI-Name], ANLHTXT, [GDLGRP-OID], [GDLGRP-No], [GDLGRP-Name], KFZKZ, ZUGDT, DEAKT, Sernr) VALUES
  (11, '100000000011', '0000', '主变压器', 'SFZ10-50000', '特变电工', '2005-06-30', 20, 19.5, 120000, 110000, 10000, 0, 10000, 6000, 1,
   1, 'TAI', '台', 1, 'AM1001001', '设备科成本中心', 1, 'AM1001001', '设备科成本中心', 1, '10010001', '设备科', 1, 'B01', '第一业务范围', 'P1001', '5101', 'sap', '1201',
   1, '1', '生产用', 1, '1', '通用', 3, '3', '待报废', 1, '1', '购置', '一号站', 1, '01', '生产设备', '', '2005-06-30', '', 'SN-11'),
  (12, '100000000012', '0000', '断路器', 'ZN63-12', '西门子', '2008-03-31', 15, 15.8, 30000, 28500, 1500, 0, 1500, 900, 1,
   1, 'TAI', '台', 1, 'AM1001001', '设备科成本中心', 1, 'AM1001001', '设备科成本中心', 1, '10010001', '设备科', 1, 'B01', '第一业务范围', 'P1001', '5101', 'sap', '1201',
   1, '1', '生产用', 1, '1', '通用', 2, '2', '带病运行', 1, '1', '购置', '一号站', 1, '01', '生产设备', '', '2008-03-31', '', 'SN-12'),
  (13, '100000000013', '0000', '巡检车', '江铃JX1030', '江铃汽车', '2012-01-15', 8, 11, 80000, 76000, 4000, 0, 4000, 4000, 1,
   1, 'LIANG', '辆', 2, 'AM1001002', '运行科成本中心', 2, 'AM1001002', '运行科成本中心', 2, '10010002', '运行科', 1, 'B01', '第一业务范围', 'P1001', '5106', 'sap', '1401',
   2, '2', '非生产用', 1, '1', '通用', 3, '3', '待报废', 1, '1', '购置', '车库', 2, '02', '运输设备', '鲁A12345', '2012-01-15', '', 'VIN-13'),
  (14, '100000000014', '0000', '办公电脑', 'ThinkCentre M720', '联想', '2016-09-01', 5, 7.2, 6000, 5700, 300, 0, 300, 300, 3,
   1, 'TAI', '台', 1, 'AM1001001', '设备科成本中心', 1, 'AM1001001', '设备科成本中心', 1, '10010001', '设备科', 1, 'B01', '第一业务范围', 'P1001', '5101', 'manual', '1501',
   2, '2', '非生产用', 1, '1', '通用', 1, '1', '完好', 1, '1', '购置', '办公楼', 3, '03', '办公设备', '', '2016-09-01', '', 'PC-14'),
  (15, '100000000015', '0000', '电缆线路', 'YJV22-3x240', '远东电缆', '2010-05-20', 30, 14.6, 200000, 95000, 105000, 5000, 100000, 10000, 1,
   2, 'KM', '千米', 2, 'AM1001002', '运行科成本中心', 2, 'AM1001002', '运行科成本中心', 2, '10010002', '运行科', 1, 'B01', '第一业务范围', 'P1001', '5101', 'sap', '1101',
   1, '1', '生产用', 1, '1', '通用', 2, '2', '带病运行', 1, '1', '购置', '二号线', 1, '01', '生产设备', '', '2010-05-20', '', ''),
  (16, '100000000015', '0001', '电缆线路(改造)', 'YJV22-3x240', '远东电缆', '2015-05-20', 25, 9.6, 50000, 20000, 30000, 0, 30000, 2500, 1,
   2, 'KM', '千米', 2, 'AM1001002', '运行科成本中心', 2, 'AM1001002', '运行科成本中心', 2, '10010002', '运行科', 1, 'B01', '第一业务范围', 'P1001', '5101', 'sap', '1101',
   1, '1', '生产用', 1, '1', '通用', 2, '2', '带病运行', 1, '1', '购置', '二号线', 1, '01', '生产设备', '', '2015-05-20', '', ''),
  (17, '100000000017', '0000', '空调机组', 'RF-28W', '格力', '2009-07-01', 10, 17.4, 45000, 42750, 2250, 0, 2250, 2250, 2,
   1, 'TAI', '台', 3, 'AM2002001', '财务科成本中心', 3, 'AM2002001', '财务科成本中心', 3, '20020001', '财务科', 2, 'B02', '第二业务范围', 'P2002', '5110', 'sap', '1501',
   2, '2', '非生产用', 1, '1', '通用', 3, '3', '待报废', 2, '2', '调入', '办公楼', 3, '03', '办公设备', '', '2009-07-01', '', 'AC-17'),
  (18, '100000000018', '0000', '旧变压器', 'S7-800', '保定变压器', '1998-01-01', 20, 28, 60000, 57000, 3000, 0, 3000, 3000, 1,
   1, 'TAI', '台', 1, 'AM1001001', '设备科成本中心', 1, 'AM1001001', '设备科成本中心', 1, '10010001', '设备科', 1, 'B01', '第一业务范围', 'P1001', '5199', 'sap', '1201',
   1, '1', '生产用', 1, '1', '通用', 3, '3', '待报废', 1, '1', '购置', '一号站', 1, '01', '生产设备', '', '1998-01-01', '2024-12-31', 'SN-18');
-- Equipment master.
INSERT INTO PMSAP_EQUI (OID, No, Name, ASSET, [ASSET-OID], [ASSET-No], [ASSET-Name], EQART, HERST, TYPBZ, [USEDEPT-OID], [USEDEPT-No], [USEDEPT-Name], data_source) VALUES
  (101, '200000101', '1#主变本体', 11, 11, '100000000011', '主变压器', 'TRAN', '特变电工', 'SFZ10-50000', 1, '10010001', '设备科', 'sap'),
  (102, '200000102', '1#主变冷却器', 11, 11, '100000000011', '主变压器', 'COOL', '特变电工', 'YF-200', 1, '10010001', '设备科', 'sap'),
  (103, '200000103', '二号线电缆', 15, 15, '100000000015', '电缆线路', 'CABL', '远东电缆', 'YJV22-3x240', 2, '10010002', '运行科', 'sap'),
  (104, '200000104', '10kV断路器', 12, 12, '100000000012', '断路器', 'SWIT', '西门子', 'ZN63-12', 1, '10010001', '设备科', 'sap');
-- Scrap ledger.
INSERT INTO am_scrap_jour (data_id, asset_id, ANLN1, ANLN2, TXT50, TXA50, [kostl-No], [kostl-Name], HERST, AKTIV, NDJAR, ysynx, zcyz, zcljzj, jz,
  zcjz, zcje, zcyzj, bfjz, bf_zcljzj, bf_jz, bf_zcjz, bf_zcje, bf_yzj, sl, [USEDEPT-OID], [USEDEPT-No], [USEDEPT-Name], [GSBER-OID], bfyy, bxlpse, bf_part,
  [appraisal_book-OID], [appraisal_book-No], scrap_doc_no, approve_date, data_status, status, finished, biz_status, self_approve, is_disposal,
  customer, revenue, fee, disposal_date) VALUES
  (1, 13, '100000000013', '0000', '巡检车', '江铃JX1030', 'AM1001002', '运行科成本中心', '江铃汽车', '2012-01-15', 8, 11, 80000, 76000, 4000, 0, 4000, 4000,
   80000, 76000, 4000, 0, 4000, 4000, 1, 2, '10010002', '运行科', 1, '超过使用年限', 0, '整体', NULL, NULL, 'BF-2026-001', '2026-03-10', 1, 100, 0, 0, 1, 0, NULL, NULL, NULL, NULL),
  (2, 17, '100000000017', '0000', '空调机组', 'RF-28W', 'AM2002001', '财务科成本中心', '格力', '2009-07-01', 10, 17.4, 45000, 42750, 2250, 0, 2250, 2250,
   45000, 42750, 2250, 0, 2250, 2250, 2, 3, '20020001', '财务科', 2, '能耗高', 0, '整体', NULL, NULL, 'BF-2026-002', '2026-04-02', 1, 101, 0, 0, 1, 0, NULL, NULL, NULL, NULL),
  (3, 18, '100000000018', '0000', '旧变压器', 'S7-800', 'AM1001001', '设备科成本中心', '保定变压器', '1998-01-01', 20, 28, 60000, 57000, 3000, 0, 3000, 3000,
   60000, 57000, 3000, 0, 3000, 3000, 1, 1, '10010001', '设备科', 1, '损坏无法修复', 500, '整体', NULL, NULL, 'BF-2025-017', '2025-11-20', 1, 100, 1, 0, 0, 0, NULL, NULL, NULL, NULL),
  (4, 12, '100000000012', '0000', '断路器', 'ZN63-12', 'AM1001001', '设备科成本中心', '西门子', '2008-03-31', 15, 15.8, 30000, 28500, 1500, 0, 1500, 900,
   30000, 28500, 1500, 0, 1500, 900, 1, 1, '10010001', '设备科', 1, '技术淘汰', 0, '整体', NULL, NULL, 'BF-2025-018', '2025-12-01', 1, 100, 1, 3, 0, 0, NULL, NULL, NULL, NULL),
  (5, 14, '100000000014', '0000', '办公电脑', 'ThinkCentre M720', 'AM1001001', '设备科成本中心', '联想', '2016-09-01', 5, 7.2, 6000, 5700, 300, 0, 300, 300,
   6000, 5700, 300, 0, 300, 300, 3, 1, '10010001', '设备科', 1, '超过使用年限', 0, '整体', NULL, NULL, 'BF-2025-010', '2025-08-15', 1, 100, 1, 0, 1, 1, '再生资源公司', 900, 100, '2025-10-08'),
  (6, 16, '100000000015', '0001', '电缆线路(改造)', 'YJV22-3x240', 'AM1001002', '运行科成本中心', '远东电缆', '2015-05-20', 25, 9.6, 50000, 20000, 30000, 0, 30000, 2500,
   50000, 20000, 30000, 0, 30000, 2500, 1, 2, '10010002', '运行科', 1, '线路改造', 0, '部分', NULL, NULL, 'BF-2025-011', '2025-09-01', 1, 100, 1, 2, 0, 1, '电力物资公司', 12000, 800, '2025-11-11');
-- Stock-take results to import (FrmAssetDisposalImport); 9505 scrap, 9504 transfer.
INSERT INTO AmCheckResult (OID, [IMPORTEDNOTEID-OID], check_plan, check_result, ASSET_ID, ANLN1, ANLN2, TXT50, [KOSTL-No], [KOSTL-Name], TXA50, HERST, AKTIV,
  NDJAR, YSYNX, ZCYZ, ZCLJZJ, JZ, ZCJZ, ZCJE, YZJ, [CurrUseDept-OID], [GSBER-OID], sl, equi_id, equi_no, equi_name) VALUES
  (1, 9505, 'PD-2026-01', '待报废', 14, '100000000014', '0000', '办公电脑', 'AM1001001', '设备科成本中心', 'ThinkCentre M720', '联想', '2016-09-01',
   5, 7.2, 6000, 5700, 300, 0, 300, 300, 1, 1, 3, NULL, NULL, NULL),
  (2, 9505, 'PD-2026-01', '待报废', 12, '100000000012', '0000', '断路器', 'AM1001001', '设备科成本中心', 'ZN63-12', '西门子', '2008-03-31',
   15, 15.8, 30000, 28500, 1500, 0, 1500, 900, 1, 1, 1, NULL, NULL, NULL),
  (3, 9505, 'PD-2026-01', '设备损坏', 11, '100000000011', '0000', '主变压器', 'AM1001001', '设备科成本中心', 'SFZ10-50000', '特变电工', '2005-06-30',
   20, 19.5, 120000, 110000, 10000, 0, 10000, 6000, 1, 1, 1, 102, '200000102', '1#主变冷却器'),
  (4, 9504, 'PD-2026-02', '调拨', 13, '100000000013', '0000', '巡检车', 'AM1001002', '运行科成本中心', '江铃JX1030', '江铃汽车', '2012-01-15',
   8, 11, 80000, 76000, 4000, 0, 4000, 4000, 2, 1, 1, NULL, NULL, NULL),
  (5, 9504, 'PD-2026-02', '调拨', 15, '100000000015', '0000', '电缆线路', 'AM1001002', '运行科成本中心', 'YJV22-3x240', '远东电缆', '2010-05-20',
   30, 14.6, 200000, 95000, 105000, 5000, 100000, 10000, 2, 1, 1, 103, '200000103', '二号线电缆');
INSERT INTO AmDataCollect (OID, No, Name, collect_date, disposal_type) VALUES
  (1, 'SJ-2026-01', '财务科报废资产收集', '2026-05-06', 9505),
  (2, 'SJ-2026-02', '运行科调拨资产收集', '2026-06-12', 9504),
  (3, 'SJ-2026-03', '一号站报废设备收集', '2026-07-01', 9505);
INSERT INTO AmDataCollectItem ([collect-OID], [equi-OID], [equi-No], [equi-Name], [asset-OID], [asset-No], [asset-Name], [asset-No2], [kostl-No], [kostl-Name],
  [asset-TXA50], [asset-HERST], [asset-AKTIV], [asset-NDJAR], ysynx, zcyz, zcljzj, zcjz, ytjzzb, zmje, zcyzj, [UseDept-OID], [GSBER-OID], sl) VALUES
  (1, NULL, NULL, NULL, 17, '100000000017', '空调机组', '0000', 'AM2002001', '财务科成本中心', 'RF-28W', '格力', '2009-07-01', '10', 17.4, 45000, 42750, 2250, 0, 2250, 2250, 3, 2, 2),
  (3, 101, '200000101', '1#主变本体', 11, '100000000011', '主变压器', '0000', 'AM1001001', '设备科成本中心', 'SFZ10-50000', '特变电工', '2005-06-30', '20', 19.5, 120000, 110000, 10000, 0, 10000, 6000, 1, 1, 1),
  (2, NULL, NULL, NULL, 14, '100000000014', '办公电脑', '0000', 'AM1001001', '设备科成本中心', 'ThinkCentre M720', '联想', '2016-09-01', '5', 7.2, 6000, 5700, 300, 0, 300, 300, 1, 1, 3);
-- Roles and functions (FrmAmAddEmployee).
INSERT INTO SysRole (OID, No, Name) VALUES (1, 'R01', '系统管理员'), (2, 'R02', '资产管理员'), (3, 'R03', '查询用户');
INSERT INTO SysFunction (OID, No, Name) VALUES (1, 'AM01', '部门新增申请'), (2, 'AM02', '员工新增申请'), (3, 'AM10', '报废申请'), (4, 'AM20', '资产调拨申请');
-- Donations and clear-ups (FrmAmDonateDoc, FrmAmDonateJour, FrmAmClearupDoc): the donation and clear-up ledgers.
INSERT INTO am_donate_jour (data_id, asset_id, [asset-No], [asset-ANLN2], [asset-Name], asset_cost_center_No, asset_cost_center_Name,
  asset_TXA50, asset_HERST, asset_AKTIV, asset_NDJAR, ysynx, zcyz, zcljzj, zcjz, ytjzzb, zmje, zcyzj, sl, [asset_USEDEPT_OID-OID],
  [asset_USEDEPT_OID-No], [asset_USEDEPT_OID-Name], jzyy, donee, donate_doc_no, data_status, status, finished) VALUES
  (1, 14, '100000000014', '0000', '办公电脑', 'AM1001001', '设备科成本中心', 'ThinkCentre M720', '联想', '2016-09-01', 5, 7.2, 6000, 5700, 300, 0, 300, 300, 3,
   1, '10010001', '设备科', '支援希望小学', '希望小学', 'JZ-2026-001', 1, 100, 0),
  (2, 15, '100000000015', '0000', '电缆线路', 'AM1001002', '运行科成本中心', 'YJV22-3x240', '远东电缆', '2010-05-20', 30, 14.6, 200000, 95000, 105000, 5000, 100000, 10000, 1,
   2, '10010002', '运行科', '对口帮扶', '帮扶村委会', 'JZ-2026-002', 1, 101, 0),
  (3, 12, '100000000012', '0000', '断路器', 'AM1001001', '设备科成本中心', 'ZN63-12', '西门子', '2008-03-31', 15, 15.8, 30000, 28500, 1500, 0, 1500, 900, 1,
   1, '10010001', '设备科', '支援职业学校实训', '职业技术学院', 'JZ-2025-009', 1, 100, 1),
  (4, 11, '100000000011', '0000', '主变压器', 'AM1001001', '设备科成本中心', 'SFZ10-50000', '特变电工', '2005-06-30', 20, 19.5, 120000, 110000, 10000, 0, 10000, 6000, 1,
   1, '10010001', '设备科', '对口帮扶', '帮扶村委会', 'JZ-2026-003', 1, 2, 0),
  (5, 16, '100000000015', '0001', '电缆线路(改造)', 'AM1001002', '运行科成本中心', 'YJV22-3x240', '远东电缆', '2015-05-20', 25, 9.6, 50000, 20000, 30000, 0, 30000, 2500, 1,
   2, '10010002', '运行科', '对口帮扶', '帮扶村委会', 'JZ-2025-004', 0, 100, 1),
  (6, 17, '100000000017', '0000', '空调机组', 'AM2002001', '财务科成本中心', 'RF-28W', '格力', '2009-07-01', 10, 17.4, 45000, 42750, 2250, 0, 2250, 2250, 2,
   3, '20020001', '财务科', '支援社区服务中心', '社区服务中心', 'JZ-2025-012', 1, 100, 1);
INSERT INTO am_clearup_jour (data_id, asset_id, asset_No, asset_No2, asset_Name, asset_TXA50, sl, zcyz, zcjz, clearup_charge, evaluate_price,
  dispose_price, customer, evaluate_date, evaluate_org, data_status, status, finished) VALUES
  (1, 14, '100000000014', '0000', '办公电脑', 'ThinkCentre M720', 3, 6000, 300, 200, 180, 200, '再生资源公司', '2026-01-10', '华信评估', 1, 100, 0),
  (2, 12, '100000000012', '0000', '断路器', 'ZN63-12', 1, 30000, 1500, 300, 1200, 1300, '电力物资公司', '2025-12-20', '华信评估', 0, 100, 0),
  (3, 18, '100000000018', '0000', '旧变压器', 'S7-800', 1, 60000, 3000, 800, 2500, 2600, '电力物资公司', '2026-02-05', '华信评估', 1, 101, 1),
  (4, 13, '100000000013', '0000', '巡检车', '江铃JX1030', 1, 80000, 4000, 500, 3500, 3800, '二手车市场', '2026-02-18', '华信评估', 1, 100, 1);
-- Transfers and transfers out (FrmAmFlittingDoc, FrmAmFlittingDoc2, FrmAmFlittingOutDoc, FrmAmFlittingOutDoc2):
-- the asset category of the cable line (0103, for the target account), a usage unit fed by hand (not SAP), SAP cost centres
-- (K + usage unit), the ledgers and the code lists 98 and 7.
UPDATE AMSAP_ANLA SET [CATE-OID] = 3, [CATE-No] = '0103', [CATE-Name] = '构筑物' WHERE OID IN (15, 16);
INSERT INTO PUBSAP_T087V (OID, No, Name, data_source, [KOSTL-No], [PRCTR-No]) VALUES (4, '10010009', '临时使用单位', 'AM', 'AM1001001', 'P1001');
INSERT INTO PUBSAP_CSKT (OID, No, Name, KOSTL, PRCTR) VALUES
  (5, 'K10010001', '设备科生产成本中心', 'K10010001', 'P1001'),
  (6, 'K20020001', '财务科生产成本中心', 'K20020001', 'P2002');
INSERT INTO am_flitting_jour (data_id, asset_id, ANLN1, ANLN2, TXT50, TXA50, [kostl-No], [kostl-Name], HERST, AKTIV, NDJAR, ysynx, zcyz,
  zcljzj, jz, zcjz, zcje, zcyzj, sl, [USEDEPT-OID], [GSBER-OID], bfyy, flitting_doc_no, data_status, status, finished) VALUES
  (1, 12, '100000000012', '0000', '断路器', 'ZN63-12', 'AM1001001', '设备科成本中心', '西门子', '2008-03-31', 15, 15.8, 30000, 28500, 1500,
   0, 1500, 900, 1, 1, 1, '设备调剂', 'DB-2026-001', 1, 100, 0);
INSERT INTO am_flitting_out_jour (data_id, asset_id, asset_No, asset_No2, asset_Name, asset_cost_center_No, asset_cost_center_Name,
  asset_TXA50, sl, [mu-OID], [mu-No], [mu-Name], asset_HERST, asset_NDJAR, asset_AKTIV, asset_GSBER_OID, [asset_USEDEPT_OID-OID],
  [asset_USEDEPT_OID-No], [asset_USEDEPT_OID-Name], ysynx, zcyz, zcjz, zcljzj, ytjzzb, zmje, zcyzj, evaluate_value, evaluate_org,
  evaluate_date, dispose_earn, dispose_charge, flitting_out_doc_no, data_status, status, finished) VALUES
  (1, 17, '100000000017', '0000', '空调机组', 'AM2002001', '财务科成本中心', 'RF-28W', 2, 1, 'TAI', '台', '格力', '10', '2009-07-01', 2,
   3, '20020001', '财务科', 17.4, 45000, 2250, 42750, 0, 2250, 2250, 3000, '信达资产评估公司', '2026-05-20', 2800, 200, 'DC-2026-001', 1, 100, 0),
  (2, 13, '100000000013', '0000', '巡检车', 'AM1001002', '运行科成本中心', '江铃JX1030', 1, 1, 'LIANG', '辆', '江铃汽车', '8', '2012-01-15', 1,
   2, '10010002', '运行科', 11, 80000, 4000, 76000, 0, 4000, 4000, 5000, '信达资产评估公司', '2026-06-02', 4800, 300, 'DC-2026-002', 1, 101, 0),
  (3, 15, '100000000015', '0000', '电缆线路', 'AM1001002', '运行科成本中心', 'YJV22-3x240', 1, 2, 'KM', '千米', '远东电缆', '30', '2010-05-20', 1,
   2, '10010002', '运行科', 14.6, 200000, 105000, 95000, 5000, 100000, 10000, 98000, '信达资产评估公司', '2025-12-10', 96000, 1500, 'DC-2025-009', 1, 100, 1);
INSERT INTO SimpleNumber (OID, [Category-OID], No, Name) VALUES
  (1, 98, '1001', '1000'), (2, 98, '2002', '2000'), (3, 7, '1000', '第一分公司固定资产账'), (4, 7, '2000', '第二分公司固定资产账');
-- Appraisal books of the disposed ledger rows, equipment on file, disposal types (FrmAmAppraisalBook,
-- FrmAmScrapDisposalResult, FrmAmScrapDisposalResultDoc, FrmAmDisposeDoc).
INSERT INTO AssetAppraisalBook (OID, No, asset_name, ggxh, zjnx, bfyy, zcyz, zcjz, [app_dept-OID], [app_dept-No], [app_dept-Name], app_date,
  [bukrs-OID], [bukrs-No], [bukrs-Name], status) VALUES
  (1, 'JD-2025-001', '办公电脑', 'ThinkCentre M720', '5', '超过使用年限', 6000, 300, 1, 'G10010001', '第一分公司设备科', '2025-08-20', 1, '1000', '示范公司', 1),
  (2, 'JD-2025-002', '电缆线路(改造)', 'YJV22-3x240', '25', '线路改造', 50000, 30000, 1, 'G10010001', '第一分公司设备科', '2025-09-05', 1, '1000', '示范公司', 1);
INSERT INTO AssetAppraisalBookItem ([book-OID], asset_OID, asset_No, asset_No2, asset_Name, asset_TXA50, asset_NDJAR, zcyz, zcjz, bfyy, sl, bf_item_id) VALUES
  (1, 14, '100000000014', '0000', '办公电脑', 'ThinkCentre M720', '5', 6000, 300, '超过使用年限', 3, 5),
  (2, 16, '100000000015', '0001', '电缆线路(改造)', 'YJV22-3x240', '25', 50000, 30000, '线路改造', 1, 6);
UPDATE am_scrap_jour SET [appraisal_book-OID] = 1, [appraisal_book-No] = 'JD-2025-001' WHERE data_id = 5;
UPDATE am_scrap_jour SET [appraisal_book-OID] = 2, [appraisal_book-No] = 'JD-2025-002' WHERE data_id = 6;
INSERT INTO AssetEquipment (OID, [asset-OID], equiname, [mu-OID], [mu-No], [mu-Name], spec, equi_desc, note, is_delete) VALUES
  (1, 11, '1#主变本体', 1, 'TAI', '台', 'SFZ10-50000', '变压器本体', '', 0),
  (2, 11, '1#主变冷却器', 1, 'TAI', '台', 'YF-200', '冷却系统', '', 0),
  (3, 11, '旧油枕', 1, 'TAI', '台', 'YZ-1', '已拆除', '', 1),
  (4, 15, '二号线电缆', 2, 'KM', '千米', 'YJV22-3x240', '', '', 0);
INSERT INTO AmDisposeType (OID, [business_type-OID], [business_type-No], [business_type-Name], business_condition) VALUES
  (1, 9501, 'CS', '出售', 'ORD41-No(2)'), (2, 9503, 'JZ', '捐赠', NULL), (3, 9505, 'BF', '报废', 'ORD43-No(3)');
-- Asset status and information changes, label print requests (FrmAssetStatusChangeDoc, FrmAssetLabelPrintDoc, FrmAssetLabelPrintDoc2).
INSERT INTO AmDict (OID, dict, No, Name) VALUES
  (1, 'ORD43', '1', '完好'), (2, 'ORD43', '2', '带病运行'), (3, 'ORD43', '3', '待报废'),
  (11, 'ANLKL', '11010101', '电力电缆'), (12, 'ANLKL', '12010101', '油浸变压器'), (13, 'ANLKL', '12010102', '干式变压器'),
  (14, 'ANLKL', '12010201', '断路器'), (15, 'ANLKL', '12020101', '互感器'), (16, 'ANLKL', '14010101', '生产车辆'),
  (17, 'ANLKL', '15010101', '计算机'), (18, 'ANLKL', '15020101', '空调');
UPDATE AMSAP_ANLA SET [ANLKL-OID] = 12, [ANLKL-No] = '12010101', [ANLKL-Name] = '油浸变压器', XINVM = 'X' WHERE OID IN (11, 18);
UPDATE AMSAP_ANLA SET [ANLKL-OID] = 14, [ANLKL-No] = '12010201', [ANLKL-Name] = '断路器', XINVM = 'X' WHERE OID = 12;
UPDATE AMSAP_ANLA SET [ANLKL-OID] = 16, [ANLKL-No] = '14010101', [ANLKL-Name] = '生产车辆' WHERE OID = 13;
UPDATE AMSAP_ANLA SET [ANLKL-OID] = 17, [ANLKL-No] = '15010101', [ANLKL-Name] = '计算机' WHERE OID = 14;
UPDATE AMSAP_ANLA SET [ANLKL-OID] = 11, [ANLKL-No] = '11010101', [ANLKL-Name] = '电力电缆' WHERE OID IN (15, 16);
UPDATE AMSAP_ANLA SET [ANLKL-OID] = 18, [ANLKL-No] = '15020101', [ANLKL-Name] = '空调' WHERE OID = 17;
-- Fields an information change may set: type, lookup (helper selection, filter), required, length in bytes.
INSERT INTO XiMapABMToXi (entity, Name, No, isobj, type, helper, filter, xiTemp_fieldNotNull, xiTemp_fieldLength, is_used, visible) VALUES
  ('AMSAP_ANLA', '名称', 'Name', '0', 'text', '', '', '1', 50, '1', '1'),
  ('AMSAP_ANLA', '制造厂家', 'HERST', '0', 'text', '', '', '0', 30, '1', '1'),
  ('AMSAP_ANLA', '资本化日期', 'AKTIV', '0', 'date', '', '', '0', 8, '1', '1'),
  ('AMSAP_ANLA', '使用年限', 'NDJAR', '0', 'int', '', '', '0', 3, '1', '1'),
  ('AMSAP_ANLA', '数量', 'MENGE', '0', 'decimal', '', '', '0', 13, '1', '1'),
  ('AMSAP_ANLA', '盘点标识', 'XINVM', '0', 'bool', '', '', '0', 1, '1', '1'),
  ('AMSAP_ANLA', '资产类别', 'ANLKL', '1', 'text', '资产类别', '', '1', 8, '1', '1'),
  ('AMSAP_ANLA', '成本中心', 'KOSTL', '1', 'text', '成本中心', 'KOSTL like ''AM%''', '1', 10, '1', '1'),
  ('AMSAP_ANLA', '使用部门', 'USEDEPT', '1', 'text', '使用部门', '', '0', 12, '1', '1'),
  ('PMSAP_EQUI', '名称', 'Name', '0', 'text', '', '', '1', 40, '1', '1'),
  ('PMSAP_EQUI', '制造厂家', 'HERST', '0', 'text', '', '', '0', 30, '1', '1'),
  ('PMSAP_EQUI', '使用部门', 'USEDEPT', '1', 'text', '使用部门', '', '0', 12, '1', '1');
INSERT INTO AmBarcode (OID, CHECKBARCODE, BARCODE, [asset-OID], [equi-OID], EQUI_BARCODE) VALUES
  (1, '0', '', 14, NULL, NULL),
  (2, '30000011', 'ZC100000000011', 11, 101, 'SB200000101'),
  (3, '30000012', 'ZC100000000012', 12, 104, 'SB200000104'),
  (4, '30000013', 'ZC100000000013', 13, NULL, NULL),
  (5, '30000015', 'ZC100000000015', 15, 103, 'SB200000103');
