using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Sylelin.UI;
using Sylelin.UI.Controls;

namespace BeldaNia.UI.AssetMgr
{
    /// <summary>
    /// Shared asset-management services of the disposal screens: attachment file types, the asset check
    /// before a disposal, and the data checks of documents by check lists (Config/checkitems.xml).
    /// </summary>
    public static class AssetMgr
    {
        private static string lastReport = "";

        /// <summary>Whether documents run their check lists on submit and pass (setting NeedCheckData, on unless "0").</summary>
        public static bool NeedCheckData
        {
            get { return PubClass.GetConfig("NeedCheckData") != "0"; }
        }

        /// <summary>The file dialog filter for an attachment kind (table AmFileType); all files when the kind is unknown.</summary>
        public static string GetFileType(string objType)
        {
            XmlNode types = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>AmFileType</EntityID><Condition><obj_type>" + Sylelin.XmlUtil.FormatXmlText(objType) + "</obj_type></Condition>");
            return types.FirstChild == null ? "所有文件(*.*)|*.*" : types.FirstChild.SelectSingleNode("file_filter").InnerText;
        }

        /// <summary>Checks that an asset may be disposed of: it exists and is still in service. "" when fine, else the reasons, one per line.</summary>
        public static string CheckAssetData(string assetOid, string handleType)
        {
            XmlNode asset = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>AMSAP_ANLA</EntityID><Condition><OID>" + Sylelin.XmlUtil.FormatXmlText(assetOid) + "</OID></Condition>").FirstChild;
            if (asset == null)
                return "没有找到要处置的资产!\r\n";
            if (asset.SelectSingleNode("manage_status").InnerText == "5199")
                return "资产[" + asset.SelectSingleNode("No").InnerText + " " + asset.SelectSingleNode("Name").InnerText + "]已经报废，不能再处置!\r\n";
            return "";
        }

        /// <summary>
        /// Runs the check items named by the check list (codes separated by ',') of the document kind against the
        /// document's current data. Items marked Submit run only for the submit button. False when an item fails;
        /// the report of this check is what ShowCheckReport shows.
        /// </summary>
        public static bool CheckDataSucceed(PanRelGradeDict panel, string checkList, string docKind, string btnCode)
        {
            XmlDocument items = new XmlDocument();
            items.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "checkitems.xml"));
            DataRow document = panel.CurrentDataRow;
            StringBuilder report = new StringBuilder();
            bool succeed = true;
            foreach (string code in checkList.Split(','))
            {
                XmlElement item = (XmlElement)items.DocumentElement.SelectSingleNode("item[@Code='" + code.Trim() + "' and @Kind='" + docKind + "']");
                if (item == null || (item.GetAttribute("Submit") == "1" && btnCode != "submit"))
                    continue;
                bool passed = false;
                if (document != null)
                {
                    DataTable one = document.Table.Clone();
                    one.ImportRow(document);
                    passed = one.Select(item.GetAttribute("Condition")).Length == 1;
                }
                if (!passed)
                {
                    succeed = false;
                    report.AppendLine("[" + item.GetAttribute("Code") + "] " + item.GetAttribute("Message"));
                }
            }
            lastReport = succeed ? "数据校验通过。" : "数据校验未通过：\r\n" + report;
            return succeed;
        }

        /// <summary>Shows the report of the last check.</summary>
        public static void ShowCheckReport(Form owner)
        {
            ShowCheckReport(owner, lastReport);
        }

        public static void ShowCheckReport(Form owner, string text)
        {
            using (Form report = new Form { Text = "校验报告", Size = new Size(520, 320), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
            {
                report.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = text });
                Button close = new Button { Text = "关闭(&C)", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
                report.Controls.Add(close);
                report.CancelButton = close;
                report.ShowDialog(owner);
            }
        }

        public static void ShowWarningMessage(string text)
        {
            MessageBox.Show(text, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
