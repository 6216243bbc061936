-- Seed rows of the application server stand-in: what outside systems (the user, department,
-- asset, equipment and cost-centre masters, the ledgers) would feed.
INSERT INTO SysDept (OID, No, Name, is_detail) VALUES
  (1, 'G1001', '第一分公司', 0),
  (2, 'G10010001', '第一分公司设备科', 1),
  (3, 'G20020001', '第二分公司财务科', 1);
INSERT INTO SysUser (OID, No, Name, [dept-OID], [dept-No], [dept-Name], [corp-OID], [corp-No], [corp-Name], SAPNo, [userrole-No], isused) VALUES
  (1, 'admin', '系统管理员', 1, 'G1001', '第一分公司', 1, '1000', '示范公司', '', 'R01', '1'),
  (2, 'zhangsan', '张三', 2, 'G10010001', '第一分公司设备科', 1, '1000', '示范公司', 'S0002', 'R02', '1'),
  (3, 'lisi', '李四', 3, 'G20020001', '第二分公司财务科', 1, '1000', '示范公司', 'S0003', 'R02', '1');
INSERT INTO DeptExtInfo (DEPT, [biz_scope-OID], [biz_scope-No], [biz_scope-Name]) VALUES
  (1, 1, 'B01', '第一业务范围'), (2, 1, 'B01', '第一业务范围'), (3, 2, 'B02', '第二业务范围');
INSERT INTO PUBSAP_T087V (OID, No, Name, data_source, [KOSTL-No], [PRCTR-No]) VALUES
  (1, '10010001', '设备科', 'SAP', 'AM1001001', 'P1001'),
  (2, '10010002', '运行科', 'SAP', 'AM1001002', 'P1001'),
  (3, '20020001', '财务科', 'SAP', 'AM2002001', 'P2002');
INSERT INTO PUBSAP_CSKT (OID, No, Name, KOSTL, PRCTR) VALUES
  (1, 'AM1001001', '设备科成本中心', 'AM1001001', 'P1001'),
  (2, 'AM1001002', '运行科成本中心', 'AM1001002', 'P1001'),
  (3, 'AM2002001', '财务科成本中心', 'AM2002001', 'P2002'),
  (4, 'XX1001009', '外委成本中心', 'XX1001009', 'P1001');
