-- Tables of the entities the disposal screens read and write (one table per entity).
-- Reference fields are stored flat: x-OID, x-No, x-Name. Dates are text (yyyy-MM-dd).

-- User master, with the user's department and company.
CREATE TABLE SysUser (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT, [dept-OID] INTEGER, [dept-No] TEXT, [dept-Name] TEXT,
  [corp-OID] INTEGER, [corp-No] TEXT, [corp-Name] TEXT, SAPNo TEXT, [userrole-No] TEXT, isused TEXT);
-- Departments the users belong to; is_detail = 1 for a leaf department.
CREATE TABLE SysDept (OID INTEGER PRIMARY KEY, No TEXT, Name TEXT, is_detail INTEGER);
-- Users' function authorisations (权限管理.保存用户功能授权信息).
CREATE TABLE SysUserFunction (OID INTEGER PRIMARY KEY, UserID INTEGER, RoleID INTEGER, FunctionNo TEXT);
-- Field mapping of the asset and equipment masters: which fields an information change may set,
-- their type (date, int, decimal, bool, text), lookup selection (helper, filter), required flag
-- and length in bytes.
CREATE TABLE XiMapABMToXi (OID INTEGER PRIMARY KEY, entity TEXT, Name TEXT, No TEXT, isobj TEXT, type TEXT, helper TEXT,
  filter TEXT, xiTemp_fieldNotNull TEXT, xiTemp_fieldLength INTEGER, is_used TEXT, visible TEXT);
