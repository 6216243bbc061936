// Stand-in for the outside framework (see README): shared types of Sylelin.UI.Controls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Sylelin.UI.Controls
{
    /// <summary>Returning false cancels the operation.</summary>
    public delegate bool BeforeHandle();

    public delegate void AfterHandel();

    /// <summary>States of cards and grids; a row's RowState cell holds one of these names.</summary>
    public enum State
    {
        Normal, Browse, Browser, Display, Read, View, Add, New, Insert, Modify, modify, Modifing, Card_Modi, Update, Delete, Deleted
    }

    /// <summary>A grid in MODIFY mode names its row states Add / Update / Delete, other grids Insert / Modify / Deleted.</summary>
    public static class HandleMode
    {
        public const int INSERT = 0;
        public const int MODIFY = 1;
    }

    public static class BaseControlPubClass
    {
        public static string GetChildNodeInnerText(XmlNode node, string childName)
        {
            XmlNode child = node == null ? null : node.SelectSingleNode(childName);
            return child == null ? "" : child.InnerText;
        }

        /// <summary>Grid column names carry '_' where the field has '-'.</summary>
        public static string FormatColumnName(string field)
        {
            return field.Replace('-', '_');
        }
    }

    /// <summary>The UI types of src/Config/uitypes.xml: per type its entity, fields and item grids.</summary>
    public static class UiTypeConfig
    {
        private static XmlDocument doc;

        public static XmlElement Get(string uiType)
        {
            if (doc == null)
            {
                XmlDocument read = new XmlDocument();
                read.Load(Path.Combine(AppServer.ConfigDir, "uitypes.xml"));
                doc = read;
            }
            XmlElement type = (XmlElement)doc.DocumentElement.SelectSingleNode("uitype[@Name='" + uiType + "']");
            if (type == null)
                throw new ArgumentException("未定义的界面类型: " + uiType);
            return type;
        }

        /// <summary>Copies of the field nodes, each with its ReadOnly and Visible attributes and a complete Helper.</summary>
        public static List<XmlElement> Fields(string uiType)
        {
            List<XmlElement> fields = new List<XmlElement>();
            foreach (XmlElement f in Get(uiType).SelectNodes("field"))
            {
                XmlElement field = (XmlElement)f.CloneNode(true);
                foreach (string attr in new string[] { "ReadOnly", "Visible" })
                    if (!field.HasAttribute(attr))
                        field.SetAttribute(attr, attr == "Visible" ? "1" : "0");
                XmlElement helper = (XmlElement)field.SelectSingleNode("Helper");
                if (helper != null)
                    foreach (string attr in new string[] { "Group", "ReturnColumn", "SetRefValue", "WhereList" })
                        if (!helper.HasAttribute(attr))
                            helper.SetAttribute(attr, "");
                fields.Add(field);
            }
            return fields;
        }

        /// <summary>Opens the lookup a Helper node describes and writes the picked row's ReturnColumn values into its SetRefValue fields.</summary>
        public static bool Lookup(XmlNode fieldNode, Action<string, string> setValue)
        {
            XmlElement helper = fieldNode == null ? null : (XmlElement)fieldNode.SelectSingleNode("Helper");
            if (helper == null || helper.GetAttribute("Group") == "")
                return false;
            DataSelectionResultCollection picked = DataSelectionHelper.GetDataSelectionResult(helper.GetAttribute("Group").Split(':')[0], helper.GetAttribute("WhereList"), false);
            if (picked == null || picked.Count == 0)
                return false;
            System.Data.DataRowView row = (System.Data.DataRowView)picked[0].Tag;
            string[] returns = helper.GetAttribute("ReturnColumn").Split(new string[] { "--" }, StringSplitOptions.None);
            string[] targets = helper.GetAttribute("SetRefValue").Split(',');
            for (int i = 0; i < targets.Length && i < returns.Length; i++)
                setValue(targets[i].Trim(), row[returns[i].Trim()].ToString());
            return true;
        }
    }

    public class PanButton : Button
    {
        public System.Drawing.Color BorderColor { get; set; }
        public System.Drawing.Color ButtonColor { get; set; }
        public System.Drawing.Color ButtonFontColor { get; set; }
        public System.Drawing.Color DisableButtonColor { get; set; }
        public System.Drawing.Color DisableButtonFontColor { get; set; }
    }
}
