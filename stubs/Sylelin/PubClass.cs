// Stand-in for the outside framework (see README): PubClass, AppGlobalVariable, PanMenuStrip.
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Sylelin.UI
{
    public static class PubClass
    {
        private static Hashtable settings;

        /// <summary>Calls a service of the application server; the answer's children are its records.</summary>
        public static XmlNode sendInfo(string service, string xml)
        {
            return AppServer.Dispatch(service, xml);
        }

        /// <summary>A value of src/Config/settings.xml (&lt;setting key value/&gt;), or "" when absent.</summary>
        public static string GetConfig(string key)
        {
            if (settings == null)
            {
                Hashtable read = new Hashtable();
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(AppServer.ConfigDir, "settings.xml"));
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("setting"))
                    read[e.GetAttribute("key")] = e.GetAttribute("value");
                settings = read;
            }
            return settings.ContainsKey(key) ? (string)settings[key] : "";
        }

        /// <summary>Finds a control by name anywhere below the parent; null when absent.</summary>
        public static Control FindControl(Control parent, string name)
        {
            if (parent == null)
                return null;
            foreach (Control c in parent.Controls)
            {
                if (c.Name == name)
                    return c;
                Control found = FindControl(c, name);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    /// <summary>The signed-in user's session values, filled by the shell.</summary>
    public static class AppGlobalVariable
    {
        public static string g_UserID = "";
        public static string g_UserNo = "";
        public static string g_UserName = "";
        public static string g_UserDeptID = "";
        public static string g_UserDeptNo = "";
        public static string g_UserDeptName = "";
        public static string g_UserCorpID = "";
        public static string g_UserCorpNo = "";
        public static string g_UserCorpName = "";
        public static DateTime g_CurrentDate = DateTime.Today;
        private static readonly Hashtable variables = new Hashtable();

        public static object GetVariableValue(string name)
        {
            return variables[name];
        }

        public static void SetVariableValue(string name, string value)
        {
            variables[name] = value;
        }

        public static void ClearVariables()
        {
            variables.Clear();
        }
    }

    public class PanMenuStrip : MenuStrip
    {
    }

    public static class PanMenuStripManager
    {
        /// <summary>Merges the source menu into the target menu by the items' MergeAction and MergeIndex.</summary>
        public static bool Merge(MenuStrip target, MenuStrip source, bool revertFirst)
        {
            if (revertFirst)
                ToolStripManager.RevertMerge(target);
            return ToolStripManager.Merge(source, target);
        }
    }
}
