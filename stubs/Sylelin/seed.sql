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
