// Stand-in for the application server: it answers PubClass.sendInfo in-process over a SQLite file
// created from src/Config/schema.sql and the seed rows of stubs/Sylelin/seed.sql (see README).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml;
using Mono.Data.Sqlite;

namespace Sylelin.UI
{
    public static class AppServer
    {
        private static SqliteConnection connection;
        private static string databasePath;
        private static readonly Dictionary<string, DataTable> tableInfo = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);

        public static string BaseDir { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        public static string ConfigDir { get { return Path.Combine(BaseDir, "Config"); } }

        /// <summary>Points the store at another database file (tests use their own).</summary>
        public static void UseDatabase(string path)
        {
            if (connection != null)
                connection.Close();
            connection = null;
            tableInfo.Clear();
            databasePath = path;
        }

        public static SqliteConnection Connection
        {
            get
            {
                if (connection == null)
                {
                    string path = databasePath ?? Path.Combine(BaseDir, PubClass.GetConfig("Database"));
                    bool create = !File.Exists(path);
                    connection = new SqliteConnection("Data Source=" + path);
                    connection.Open();
                    if (create)
                    {
                        Execute(File.ReadAllText(Path.Combine(ConfigDir, "schema.sql")));
                        Execute(File.ReadAllText(Path.Combine(BaseDir, "seed.sql")));
                    }
                }
                return connection;
            }
        }

        private static SqliteCommand Command(string sql, object[] args)
        {
            SqliteCommand cmd = Connection.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
            {
                object value = args[i];
                if (value == null || (value is string && (string)value == ""))
                    value = DBNull.Value;
                cmd.Parameters.AddWithValue("@p" + i, value);
            }
            return cmd;
        }

        /// <summary>Runs a select whose values are given as @p0, @p1 ...; every column comes back as text.</summary>
        public static DataTable Query(string sql, params object[] args)
        {
            DataTable table = new DataTable();
            using (SqliteCommand cmd = Command(sql, args))
            using (IDataReader reader = cmd.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                    if (!table.Columns.Contains(reader.GetName(i)))
                        table.Columns.Add(reader.GetName(i), typeof(string));
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                        if (!reader.IsDBNull(i))
                            row[reader.GetName(i)] = Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                    table.Rows.Add(row);
                }
            }
            table.AcceptChanges();
            return table;
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (SqliteCommand cmd = Command(sql, args))
                return cmd.ExecuteScalar();
        }

        public static int Execute(string sql, params object[] args)
        {
            using (SqliteCommand cmd = Command(sql, args))
                return cmd.ExecuteNonQuery();
        }

        private static int transactionDepth;

        /// <summary>Runs the action in one transaction (nested calls join the outer one).</summary>
        public static void InTransaction(Action action)
        {
            bool outer = transactionDepth == 0;
            if (outer)
                Execute("BEGIN");
            transactionDepth++;
            try
            {
                action();
            }
            catch
            {
                transactionDepth--;
                if (outer)
                    Execute("ROLLBACK");
                throw;
            }
            transactionDepth--;
            if (outer)
                Execute("COMMIT");
        }

        /// <summary>The columns of an entity's table (PRAGMA table_info).</summary>
        public static DataTable TableInfo(string table)
        {
            DataTable info;
            if (!tableInfo.TryGetValue(table, out info))
            {
                info = Query("PRAGMA table_info([" + table + "])");
                if (info.Rows.Count == 0)
                    throw new ArgumentException("实体不存在: " + table);
                tableInfo[table] = info;
            }
            return info;
        }

        /// <summary>The key of an entity: its table's primary key column.</summary>
        public static string KeyColumn(string table)
        {
            foreach (DataRow r in TableInfo(table).Rows)
                if (r["pk"].ToString() == "1")
                    return r["name"].ToString();
            return "OID";
        }

        public static bool HasColumn(string table, string column)
        {
            foreach (DataRow r in TableInfo(table).Rows)
                if (string.Equals(r["name"].ToString(), column, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>Inserts (key empty or 0) or updates a row of an entity; returns its key.</summary>
        public static long SaveRow(string table, IDictionary<string, object> values)
        {
            string key = KeyColumn(table);
            long id = 0;
            object keyValue;
            if (values.TryGetValue(key, out keyValue) && keyValue != null)
                long.TryParse(keyValue.ToString(), out id);
            List<string> names = new List<string>();
            List<object> args = new List<object>();
            foreach (KeyValuePair<string, object> pair in values)
            {
                if (string.Equals(pair.Key, key, StringComparison.OrdinalIgnoreCase) || !HasColumn(table, pair.Key))
                    continue;
                names.Add(pair.Key);
                args.Add(pair.Value == DBNull.Value ? null : pair.Value);
            }
            if (id > 0 && Convert.ToInt64(Scalar("select count(*) from [" + table + "] where [" + key + "]=@p0", id)) > 0)
            {
                if (names.Count == 0)
                    return id;
                string sets = "";
                for (int i = 0; i < names.Count; i++)
                    sets += (i > 0 ? ", " : "") + "[" + names[i] + "]=@p" + i;
                args.Add(id);
                Execute("update [" + table + "] set " + sets + " where [" + key + "]=@p" + names.Count, args.ToArray());
                return id;
            }
            id = Convert.ToInt64(Scalar("select ifnull(max([" + key + "]), 0) + 1 from [" + table + "]"));
            string cols = "[" + key + "]", pars = "@p" + names.Count;
            for (int i = 0; i < names.Count; i++)
            {
                cols += ", [" + names[i] + "]";
                pars += ", @p" + i;
            }
            args.Add(id);
            Execute("insert into [" + table + "] (" + cols + ") values (" + pars + ")", args.ToArray());
            return id;
        }

        public static void DeleteRow(string table, object id)
        {
            Execute("delete from [" + table + "] where [" + KeyColumn(table) + "]=@p0", id);
        }

        /// <summary>Builds the where clause of the XML condition's children: [name] = @pN.</summary>
        public static string ConditionSql(XmlNode condition, List<object> args)
        {
            string sql = "";
            if (condition == null)
                return sql;
            foreach (XmlNode c in condition.ChildNodes)
            {
                if (c.NodeType != XmlNodeType.Element)
                    continue;
                sql += " and [" + c.Name + "]=@p" + args.Count;
                args.Add(c.InnerText);
            }
            return sql;
        }

        public static DataTable SelectEntity(string entity, XmlNode condition, string sqlCondition)
        {
            List<object> args = new List<object>();
            string sql = "select * from [" + entity + "] where 1=1" + ConditionSql(condition, args);
            if (!string.IsNullOrEmpty(sqlCondition))
                sql += " and (" + sqlCondition + ")";
            return Query(sql + " order by [" + KeyColumn(entity) + "]", args.ToArray());
        }

        /// <summary>Records as the server answers them: one &lt;Item&gt; per row, one child per column.</summary>
        public static XmlNode ToXml(DataTable table)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Data/>");
            foreach (DataRow row in table.Rows)
            {
                XmlElement item = doc.CreateElement("Item");
                foreach (DataColumn col in table.Columns)
                    item.AppendChild(doc.CreateElement(XmlConvert.EncodeLocalName(col.ColumnName))).InnerText = row[col].ToString();
                doc.DocumentElement.AppendChild(item);
            }
            return doc.DocumentElement;
        }

        private static XmlNode Text(string text)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Data/>");
            doc.DocumentElement.InnerText = text;
            return doc.DocumentElement;
        }

        /// <summary>The services the client calls through PubClass.sendInfo.</summary>
        public static XmlNode Dispatch(string service, string xml)
        {
            XmlDocument arg = new XmlDocument();
            arg.LoadXml("<arg>" + xml + "</arg>");
            XmlElement root = arg.DocumentElement;
            switch (service)
            {
                case "公用控件.取实体数据":
                    return ToXml(SelectEntity(root.SelectSingleNode("EntityID").InnerText, root.SelectSingleNode("Condition"), null));
                case "公用控件.保存数据":
                    {
                        Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        foreach (XmlNode c in root.SelectSingleNode("xmlData").ChildNodes)
                            values[c.Name] = c.InnerText;
                        return Text(SaveRow(root.SelectSingleNode("EntityID").InnerText, values).ToString());
                    }
                case "用户管理.根据内码或编号取用户信息":
                    return ToXml(SelectEntity("SysUser", root.SelectSingleNode("Condition"), null));
                case "权限管理.保存用户功能授权信息":
                    foreach (XmlElement item in root.SelectNodes("authData/AuthDatas/AuthItem"))
                    {
                        string user = item.GetAttribute("UserID"), role = item.GetAttribute("RoleID"), func = item.GetAttribute("FunctionNo");
                        Execute("delete from [SysUserFunction] where [UserID]=@p0 and [RoleID]=@p1 and [FunctionNo]=@p2", user, role, func);
                        if (item.GetAttribute("Operation") == "Update")
                            Execute("insert into [SysUserFunction] ([UserID], [RoleID], [FunctionNo]) values (@p0, @p1, @p2)", user, role, func);
                    }
                    return Text("1");
                case "资产处置业务.根据资产编号取关联资产":
                    return ToXml(Query("select OID, No, Name, ANLN2, [KOSTL-No] as [cost_center-No], [KOSTL-Name] as [cost_center-Name], TXA50, HERST, AKTIV, NDJAR, used_years as YSYNX, ZCYZ, ZCLJZJ, JZ, ZCJZ, ZCJE, ZCYZJ, [USEDEPT-OID], [GSBER-OID], MENGE from AMSAP_ANLA where No=@p0 order by ANLN2", root.SelectSingleNode("assetNo").InnerText));
                case "资产处置业务.获取资产处置审批总额":
                    {
                        object sum = Scalar("select sum(i.zmje) from [AmScrapDocItem] i join [AmScrapDoc] d on d.OID = i.[doc-OID] where d.status = 100 and i.self_approve = 1 and substr(d.app_date, 1, 4) = @p0", AppGlobalVariable.g_CurrentDate.Year.ToString());
                        return Text(sum == null || sum == DBNull.Value ? "0" : Convert.ToDecimal(sum, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                    }
            }
            throw new NotSupportedException("应用服务器没有服务: " + service);
        }
    }
}
