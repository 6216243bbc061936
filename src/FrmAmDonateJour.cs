/*
 * Shows journal rows in a grid and lets the user mark selected rows as finished, pushing
 * configured values to the rows and to their asset records. The load handler makes every column
 * read-only and then applies the Tag XML: finish button visibility, column order, editable, frozen
 * and read-only lists, and two name/value maps. Finishing runs through the toolbar, DoOperation
 * and Finished: IsAllowClosed checks the selection, the user confirms, jourValue is written into
 * each selected row, assetValue is sent per row through ChangeAssetInfo, and the panel saves and
 * rebinds. jourGrid, prefix and both maps come from the load handler, so finishing needs it to
 * have run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Sylelin.UI;
using Sylelin.UI.Controls;
using Sylelin.UI.Base;
using System.Xml;
using BeldaNia.UI.AssetMgr;

namespace BeldaNia.UI.Disposal
{
    public partial class FrmAmDonateJour : DictBase
    {
        /// <summary>
        /// The panel's grid, cached on load.
        /// </summary>
        private PanEntityDataGridView jourGrid;
        /// <summary>
        /// 作业数据需要进行修改的内容
        /// </summary>
        private Hashtable jourValue;
        /// <summary>
        /// Element names and texts sent for each selected row's asset; null when the Tag has no
        /// asset_value children, which skips the asset update.
        /// </summary>
        private Hashtable assetValue;
        /// <summary>
        /// Grid column-name prefix, cached on load; every cell lookup in Finished and IsAllowClosed
        /// prepends it to a field name.
        /// </summary>
        private string prefix;

        /// <summary>
        /// toolStrip_Dict is set as the form's own toolbar before the menu template is created.
        /// </summary>
        public FrmAmDonateJour()
        {
            InitializeComponent();
            this.SelfToolBar = this.toolStrip_Dict;

            this.CreateMenuTemplate(null);
        }

        private void FrmAmDonateJour_Load(object sender, EventArgs e)
        {
            jourGrid = this.panRelGradeDict1.panGridlRelGradeDict;

            prefix = jourGrid.ColumnNamePrefix;
            // Everything starts read-only; only columns named in an edit list are opened again
            // below.
            foreach (DataGridViewColumn c in this.jourGrid.Columns)
            {
                c.ReadOnly = true;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<arg>" + this.Tag.ToString() + "</arg>");
            // Tag children are handled in document order, and within a columns node the lists run
            // priority, edit, frozen, readonly, so a column named in both edit and readonly ends
            // up read-only.
            for (XmlNode node = xmlDoc.DocumentElement.FirstChild; node != null; node = node.NextSibling)
            {
                switch (node.Name)
                {
                    case "function":
                        // With no finished attribute the button keeps its designer visibility;
                        // "true" in any letter case shows it, and any other value hides it.
                        if (node.Attributes["finished"] == null)
                        {
                            break;
                        }
                        if (node.Attributes["finished"].Value.ToLower() == "true")
                        {
                            this.toolStripButton_Finished.Visible = true;
                        }
                        else
                        {
                            this.toolStripButton_Finished.Visible = false;
                        }
                        break;
                    case "columns":
                        if (node.Attributes["priority"] != null)
                        {
                            if (!string.IsNullOrEmpty(node.Attributes["priority"].Value))
                            {
                                // Line breaks become spaces, and each comma-separated name is
                                // trimmed and prefixed; names not in the grid are skipped but
                                // still use up a position. Example: "b,\n a" puts b at display
                                // index 0 and a at 1, while "x, a" with no x column puts a at 1.
                                string p = node.Attributes["priority"].Value.Replace('\n', ' ').Trim();
                                string[] arr = p.Split(new char[] { ',' });
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    if (this.jourGrid.Columns.Contains(this.FormatColumnName(arr[i].Trim())))
                                    {
                                        this.jourGrid.Columns[this.FormatColumnName(arr[i].Trim())].DisplayIndex = i;
                                    }
                                }
                            }
                        }
                        if (node.Attributes["edit"] != null)
                        {
                            if (!string.IsNullOrEmpty(node.Attributes["edit"].Value))
                            {
                                string p = node.Attributes["edit"].Value.Replace('\n', ' ').Trim();
                                string[] arr = p.Split(new char[] { ',' });
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    if (this.jourGrid.Columns.Contains(this.FormatColumnName(arr[i].Trim())))
                                    {
                                        this.jourGrid.Columns[this.FormatColumnName(arr[i].Trim())].ReadOnly = false;
                                        // The column's Tag XML carries a ReadOnly flag kept in
                                        // step with the column, and the header gains an asterisk
                                        // marking it editable.
                                        XmlElement config = this.jourGrid.Columns[this.FormatColumnName(arr[i].Trim())].Tag as XmlElement;
                                        config.Attributes["ReadOnly"].Value = "0";
                                        this.jourGrid.Columns[this.FormatColumnName(arr[i].Trim())].Tag = config;

                                        this.jourGrid.Columns[this.FormatColumnName(arr[i].Trim())].HeaderText += "*";
                                    }
                                }
                            }
                        }
                        if (node.Attributes["frozen"] != null)
                        {
                            if (!string.IsNullOrEmpty(node.Attributes["frozen"].Value))
                            {
                                string p = node.Attributes["frozen"].Value.Replace('\n', ' ').Trim();
                                string[] arr = p.Split(new char[] { ',' });
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    if (this.jourGrid.Columns.Contains(this.FormatColumnName(arr[i].Trim())))
                                    {
                                        this.jourGrid.Columns[this.FormatColumnName(arr[i].Trim())].Frozen = true;
                                    }
                                }
                            }
                        }
                        if (node.Attributes["readonly"] != null)
                        {
                            if (!string.IsNullOrEmpty(node.Attributes["readonly"].Value))
                            {
                                string p = node.Attributes["readonly"].Value.Replace('\n', ' ').Trim();
                                string[] arr = p.Split(new char[] { ',' });
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    if (this.jourGrid.Columns.Contains(this.FormatColumnName(arr[i].Trim())))
                                    {
                                        this.jourGrid.Columns[this.FormatColumnName(arr[i].Trim())].ReadOnly = true;
                                        XmlElement config = this.jourGrid.Columns[this.FormatColumnName(arr[i].Trim())].Tag as XmlElement;
                                        config.Attributes["ReadOnly"].Value = "1";
                                        this.jourGrid.Columns[this.FormatColumnName(arr[i].Trim())].Tag = config;
                                    }
                                }
                            }
                        }
                        break;
                    case "jour_value":
                        if (node.ChildNodes.Count > 0)
                        {
                            // Each child adds a name/value pair, and a repeated name makes
                            // Hashtable.Add throw. An empty node leaves the map null, so Finished
                            // writes no row values.
                            this.jourValue = new System.Collections.Hashtable();
                            for (XmlNode valueNode = node.FirstChild; valueNode != null; valueNode = valueNode.NextSibling)
                            {
                                jourValue.Add(valueNode.Attributes["name"].Value, valueNode.Attributes["value"].Value);
                            }
                        }
                        break;
                    case "asset_value":
                        if (node.ChildNodes.Count > 0)
                        {
                            this.assetValue = new System.Collections.Hashtable();
                            for (XmlNode valueNode = node.FirstChild; valueNode != null; valueNode = valueNode.NextSibling)
                            {
                                assetValue.Add(valueNode.Attributes["name"].Value, valueNode.Attributes["value"].Value);
                            }
                        }
                        break;
                }

            }
            this.RefishSelfToolBar();
        }

        /// <summary>
        /// Builds a grid column name from the grid's prefix plus the name formatted by
        /// BaseControlPubClass.
        /// </summary>
        private string FormatColumnName(string name)
        {
            return this.panRelGradeDict1.panGridlRelGradeDict.ColumnNamePrefix + BaseControlPubClass.FormatColumnName(name);
        }

        #region button事件
        private void DoOperation(string operCode)
        {
            switch (operCode)
            {
                case "exit":
                    this.Close();
                    break;

                case "finished":
                    this.Finished();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Order matters: IsAllowClosed returns true for an empty selection because its loop never
        /// runs, so the zero-row check comes second and still catches that case.
        /// </summary>
        private void Finished()
        {
            if (!this.IsAllowClosed())
            {
                ShowWarningMessage("所选数据尚在流程中，不允许关闭！");
            }
            else if (this.jourGrid.SelectedRows.Count <= 0)
            {
                ShowWarningMessage("所选行数为0，无法进行操作！");
            }
            else
            {
                
                DialogResult msgClickResult = MessageBox.Show("你确认要将该数据标记为完成吗？\r\n该操作不可逆。", "系统提示",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (msgClickResult == DialogResult.OK)
                {
                    //修改所有的值
                    this.panRelGradeDict1.Modify();
                    // The panel enters modify mode before any cell changes, and Save runs only
                    // after every selected row is updated.
                    this.jourGrid.HandleMode = HandleMode.MODIFY;

                    //修改业务单据的状态
                    foreach (DataGridViewRow r in this.jourGrid.SelectedRows)
                    {
                        if (this.jourValue != null)
                        {
                            foreach (System.Collections.DictionaryEntry item in this.jourValue)
                            {
                                // Each jourValue name is a field name; with the prefix it names
                                // the cell that receives the value.
                                r.Cells[this.prefix + item.Key.ToString()].Value = item.Value.ToString();
                            }
                        }

                        if (this.assetValue != null)
                        {
                            // asset_No and asset_Name are escaped as XML text, while the OID goes
                            // in as read.
                            string assetOID = r.Cells[this.prefix + "asset_OID"].Value.ToString();
                            string assetNo = Sylelin.XmlUtil.FormatXmlText(r.Cells[this.prefix + "asset_No"].Value.ToString());
                            string assetName = Sylelin.XmlUtil.FormatXmlText(r.Cells[this.prefix + "asset_Name"].Value.ToString());
                            string content = "";
                            foreach (System.Collections.DictionaryEntry item in this.assetValue)
                            {
                                // The keys become element names, so they must be valid XML names.
                                // The values are escaped as XML text.
                                content += "<" + item.Key.ToString() + ">" + Sylelin.XmlUtil.FormatXmlText(item.Value.ToString())+"</"+ item.Key.ToString() +">";
                            }
                            // One asset update is sent per row, before the panel saves. Example:
                            // assetValue {status: 5} yields
                            // <OID>…</OID><No>…</No><Name>…</Name><status>5</status>. Hashtable
                            // enumeration has no fixed order, so the order of the appended
                            // elements may vary.
                            FrmAmDonateJour.ChangeAssetInfo("<OID>" + assetOID + "</OID><No>" + assetNo + "</No><Name>" + assetName + "</Name>" + content);
                        }
                    }

                    // After saving, grid and card are rebound to show the stored values.
                    this.panRelGradeDict1.Save();
                    this.panRelGradeDict1.panGridlRelGradeDict.BindData();
                    this.panRelGradeDict1.BindCardData();
                }
            }
        }

        /// <summary>
        /// A row passes only if its finished cell reads "1" or "True" and its status cell reads
        /// "100"; one failing row blocks the whole selection. Values are compared as strings, so
        /// finished "1" with status "90" fails.
        /// </summary>
        private bool IsAllowClosed()
        {
            foreach (DataGridViewRow r in this.jourGrid.SelectedRows)
            {
                if (!(r.Cells[this.prefix + "finished"].Value.ToString() == "1" 
                    || r.Cells[this.prefix + "finished"].Value.ToString() == "True")
                    || r.Cells[this.prefix + "status"].Value.ToString() != "100")
                    return false;
            }
            return true;
        }

        private void toolStrip_Dict_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The Finished button's Tag "Finished" becomes "finished" here to match DoOperation.
            if (e.ClickedItem.Tag == null) return;
   
            this.DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        #region 静态方法
        /// <summary>
        /// 显示温馨提示
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DialogResult ShowWarningMessage(string msg)
        {
            // Shared warning box with a fixed caption and a single OK button.
            return MessageBox.Show(msg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ChangeAssetInfo(string info)
        {
            // The caller's XML fragment is wrapped as xmlData for the AMSAP_ANLA entity and sent
            // as a save request; the reply is discarded.
            string out_param = "<EntityID>AMSAP_ANLA</EntityID><xmlData>" + info + "</xmlData>";
            PubClass.sendInfo("公用控件.保存数据", out_param);
        }
        #endregion
    }
}
