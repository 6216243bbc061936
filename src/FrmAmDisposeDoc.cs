/*
 * Edits asset-disposal request documents on top of DocBase. The constructor registers the form's
 * extra menu items and toolbar, and the Load handler reads options from the XML held in Tag,
 * merges the menus, takes the equipment and attachment grids from ItemGrids, wires their events
 * and seeds default header values. Grid handlers fill bookkeeping columns on new rows, stop direct
 * deletion of rows whose history is "1", and point PanLinkControl at a filter, folder and prefix
 * chosen from the attachment row's obj_type. A four-character asset_No2 fetches the asset and
 * refills the equipment grid from its equipment records. Before save, submit and pass, and from
 * the Check button, the document is validated against the disposal type's business condition and
 * the check lists named in Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Sylelin.UI.Base;
using System.Xml;
using Sylelin.UI;
using Sylelin.UI.Controls;

namespace BeldaNia.UI.Disposal
{
    public partial class FrmAmDisposeDoc : DocBase
    {
        /// <summary>
        /// Reentrancy guard: set while panGridlRelGradeDict_CellValueChanged clears asset_No2
        /// itself, so that write does not run the handler's body a second time.
        /// </summary>
        private bool gridCellChange = false;
        /// <summary>
        /// Card text box for asset_No, found and hooked in the Load handler; it is null until then.
        /// </summary>
        private TextBox txtAsset_no = null;
        /// <summary>
        /// Card text box for asset_No2; typing exactly four characters here triggers the equipment
        /// lookup.
        /// </summary>
        private TextBox txtAsset_no2 = null;
        /// <summary>
        /// Reassigned in the Load handler to the grid held under grid_equi in ItemGrids; every
        /// handler below works on that grid.
        /// </summary>
        private PanEntityDataGridView dgv_Equi = new PanEntityDataGridView();
        private PanEntityDataGridView dgv_Attachement = new PanEntityDataGridView();
        //以下是从XML标签读取的数据
        private string changeEqui = string.Empty;
        /// <summary>
        /// Like changeEqui, read from the ChangeAttachement node of Tag; the value "1" makes
        /// setInterface show the first three buttons of the attachment grid's button panel.
        /// </summary>
        private string changeAttachement = string.Empty;
        /// <summary>
        /// True only while textBox_assetNo2_TextChanged clears the equipment grid. It lets both
        /// BeforeDelete guards pass history rows and makes the asset_No2 handler return at once if
        /// it fires during that clearing.
        /// </summary>
        private bool sysDelete = false;
        /// <summary>
        /// Index of the header grid row last selected or inserted; textBox_assetNo_TextChanged
        /// clears asset_No2 only while the current row still has this index.
        /// </summary>
        private int rowIndex = 0;
        /// <summary>
        /// True for the length of dgv_Attachement_AfterInsert, so dgv_Attachement_CellValueChanged
        /// ignores the cell writes made there.
        /// </summary>
        private bool itemInsert = false;
        /// <summary>
        /// Asset numbers last sent to the AMSAP_ANLA lookup.
        /// </summary>
        private string asset_no = "";
        private string asset_no2 = "";

        /// <summary>
        /// InitializeComponent must run first: it creates the menu items and strips that
        /// RegisterSubmitMenu, SelfToolBar and CreateMenuTemplate are then given.
        /// </summary>
        public FrmAmDisposeDoc()
        {
            InitializeComponent();
            RegisterSubmitMenu(menuItem_SelectAsset);
            RegisterSubmitMenu(menuItem_SelectJour);
            SelfToolBar = toolStrip_Dict;
            CreateMenuTemplate(mainMenu_DisposalDoc);
        }

        /// <summary>
        /// The order here matters: Tag is parsed before setInterface reads changeEqui and
        /// changeAttachement, and the grids are taken from ItemGrids before their events and
        /// columns are touched.
        /// </summary>
        private void FormAssetDisposalDoc_load(object sender, EventArgs e)
        {
            #region 读取业务参数
            //解析传递xml的TAG节点
            XmlDocument tagDoc = new XmlDocument();
            // Wrapping Tag in an <arg> root lets several sibling nodes parse as one document, e.g.
            // "<ChangeEqui>1</ChangeEqui><NodeType>2</NodeType>" becomes a root with two children.
            // Tag must be non-null and a well-formed fragment, or this line throws.
            tagDoc.LoadXml("<arg>" + Tag.ToString() + "</arg>"); //m_tag节点数据
            XmlNode tagNode;
            for (tagNode = tagDoc.DocumentElement.FirstChild; tagNode != null; tagNode = tagNode.NextSibling)
            {
                // Node names other than the two handled are ignored; if a name appears twice, the
                // later node's text wins.
                switch (tagNode.Name)
                {
                    case "ChangeEqui":
                        changeEqui = tagNode.InnerText; break;
                    case "ChangeAttachement":
                        changeAttachement = tagNode.InnerText; break;
                }
            }
            #endregion 读取业务参数
            try
            {
                // The designer marks the top-level items MatchOnly and their children Insert with
                // MergeIndex 401 to 405, so the children are placed into the matching menus of
                // mainMenu_DocBase at those positions.
                ToolStripManager.Merge(mainMenu_DisposalDoc, mainMenu_DocBase);
                RefishSelfToolBar();

            }
            catch (Exception ex)
            { throw ex; }

            // Both casts assume the grids registered under these keys are PanEntityDataGridView
            // instances.
            dgv_Equi = (PanEntityDataGridView)this.ItemGrids["grid_equi"];
            dgv_Attachement = (PanEntityDataGridView)this.ItemGrids["grid_attach"];

            // Only the equipment grid hides these bookkeeping columns; the AfterInsert handlers
            // still fill them on both grids.
            dgv_Equi.Columns[dgv_Equi.ColumnNamePrefix + "history"].Visible = false;
            dgv_Equi.Columns[dgv_Equi.ColumnNamePrefix + "is_delete"].Visible = false;

            // These subscriptions are added each time the Load handler runs.
            dgv_Attachement.AfterInsert += new AfterHandel(dgv_Attachement_AfterInsert);
            dgv_Equi.AfterInsert += new AfterHandel(dgv_Equi_AfterInsert);
            dgv_Equi.BeforeDelete += new BeforeHandle(dgv_Equi_BeforeDelete);
            dgv_Attachement.BeforeDelete += new BeforeHandle(dgv_Attachement_BeforeDelete);
            dgv_Attachement.CellValueChanged += new DataGridViewCellEventHandler(dgv_Attachement_CellValueChanged);
            dgv_Attachement.CurrentRowChanged += new AfterHandel(dgv_Attachement_CurrentRowChanged);


            // Default values for new header rows: department, applicant, creator and modifier come
            // from the session globals, the three dates use the yyyy-MM-dd format, and status is
            // "1".
            panRelGradeDict1.AddDefaultValue("app_dept-OID", AppGlobalVariable.g_UserDeptID);
            panRelGradeDict1.AddDefaultValue("app_dept-No", AppGlobalVariable.g_UserDeptNo);
            panRelGradeDict1.AddDefaultValue("app_dept-Name", AppGlobalVariable.g_UserDeptName);
            panRelGradeDict1.AddDefaultValue("applicant-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.AddDefaultValue("applicant-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.AddDefaultValue("applicant-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.AddDefaultValue("app_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            panRelGradeDict1.AddDefaultValue("creation_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.AddDefaultValue("creation_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.AddDefaultValue("creation_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.AddDefaultValue("create_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            panRelGradeDict1.AddDefaultValue("modi_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.AddDefaultValue("modi_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.AddDefaultValue("modi_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.AddDefaultValue("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            panRelGradeDict1.AddDefaultValue("status", "1");



            // Each child of defaultValues must carry both a name and a value attribute; a missing
            // attribute makes the indexer return null and the .Value access throws.
            if (defaultValues != null)
            {
                XmlNode pNode;
                for (pNode = defaultValues.FirstChild; pNode != null; pNode = pNode.NextSibling)
                {

                    panRelGradeDict1.AddDefaultValue(pNode.Attributes["name"].Value, pNode.Attributes["value"].Value);
                }
            }

            // Card controls are found by the card's name prefix plus the field name, and the cast
            // assumes they are TextBox controls.
            txtAsset_no = (TextBox)PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "asset_No");
            txtAsset_no.TextChanged += new EventHandler(textBox_assetNo_TextChanged);
            txtAsset_no2 = (TextBox)PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "asset_No2");
            txtAsset_no2.TextChanged += new EventHandler(textBox_assetNo2_TextChanged);
            panRelGradeDict1.panGridlRelGradeDict.CellValueChanged += new DataGridViewCellEventHandler(panGridlRelGradeDict_CellValueChanged);
            // Runs last because it reads changeEqui and changeAttachement, which are parsed above.
            setInterface();
        }

        /// <summary>
        /// 插入新行后触发事件，增加附件控制项
        /// </summary>
        private void dgv_Attachement_AfterInsert()
        {
            // The flag covers the obj_type write below, so dgv_Attachement_CellValueChanged does
            // not reconfigure PanLinkControl a second time.
            itemInsert = true;
            // An empty history or is_delete becomes "0", so a new attachment is not treated as a
            // history row by dgv_Attachement_BeforeDelete.
            if (dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "history"].Value.ToString() == "")
                dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "history"].Value = "0";

            if (dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "is_delete"].Value.ToString() == "")
                dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "is_delete"].Value = "0";

            // attach_type is overwritten on every inserted row, whatever value it held.
            dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "attach_type"].Value = "Flit2";
            // Only when obj_type is still empty is it set to "asset" and the link control
            // configured for it. The prefix takes characters 2 to 5 of the department number, so
            // "A0102" gives "0102_asset", and Dir is the current year and month as six digits
            // (yyyyMM).
            if (dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "obj_type"].Value.ToString() == "")
            {
                dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "obj_type"].Value = "asset";

                PanLinkControl.Filter = BeldaNia.UI.AssetMgr.AssetMgr.GetFileType("asset");
                PanLinkControl.Dir = System.DateTime.Now.ToString("yyyyMM");
                PanLinkControl.Prefix = AppGlobalVariable.g_UserDeptNo.Substring(1, 4) + "_" + dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "obj_type"].Value.ToString();
            }
            itemInsert = false;
        }

        /// <summary>
        /// 显示、隐藏附件与设备数据的相关按钮
        /// </summary>
        private void setInterface()
        {
            // Buttons are changed only outside the Input and List function categories, and this
            // method only ever sets Visible to true; it never hides a button. It is called from
            // Load and on every header row change, and each button panel must hold at least three
            // controls.
            if (this.FunctionCate != FuncCate.Input && this.FunctionCate != FuncCate.List)
            {
                if (changeEqui == "1")
                {
                    PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_equi_ButtonPanel").Controls[0].Visible = true;
                    PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_equi_ButtonPanel").Controls[1].Visible = true;
                    PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_equi_ButtonPanel").Controls[2].Visible = true;
                }
                if (changeAttachement == "1")
                {
                    PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_attach_ButtonPanel").Controls[0].Visible = true;
                    PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_attach_ButtonPanel").Controls[1].Visible = true;
                    PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_attach_ButtonPanel").Controls[2].Visible = true;
                }
            }
        }

        /// <summary>
        /// 处置设备申请资源，插入数据后增加控制字段
        /// </summary>
        private void dgv_Equi_AfterInsert()
        {
            // Empty bookkeeping values get defaults: history and is_delete become "0" and qty
            // becomes "1". Values that are already filled are left alone.
            if (dgv_Equi.CurrentRow.Cells[dgv_Equi.ColumnNamePrefix + "history"].Value.ToString() == "")
                dgv_Equi.CurrentRow.Cells[dgv_Equi.ColumnNamePrefix + "history"].Value = "0";
            if (dgv_Equi.CurrentRow.Cells[dgv_Equi.ColumnNamePrefix + "is_delete"].Value.ToString() == "")
                dgv_Equi.CurrentRow.Cells[dgv_Equi.ColumnNamePrefix + "is_delete"].Value = "0";
            if (dgv_Equi.CurrentRow.Cells[dgv_Equi.ColumnNamePrefix + "qty"].Value.ToString() == "")
                dgv_Equi.CurrentRow.Cells[dgv_Equi.ColumnNamePrefix + "qty"].Value = "1";
        }

        /// <summary>
        /// 删除附件前系统判断，历史记录不允许删除
        /// </summary>
        private bool dgv_Attachement_BeforeDelete()
        {
            // The history check is skipped when nothing is selected or while sysDelete is set.
            // Otherwise the first selected row with history "1" shows the message and cancels the
            // whole delete, so no selected row is removed.
            if (dgv_Attachement.SelectedRows.Count > 0 && !sysDelete)
            {
                foreach (DataGridViewRow dr in dgv_Attachement.SelectedRows)
                {
                    if (dr.Cells[dgv_Attachement.ColumnNamePrefix + "history"].Value.ToString() == "1")
                    {
                        MessageBox.Show("历史记录只能打删除标记，不能直接删除!");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 删除资源前系统判断，历史记录不允许删除
        /// </summary>
        private bool dgv_Equi_BeforeDelete()
        {
            // Same rule as dgv_Attachement_BeforeDelete, applied to the equipment grid; sysDelete
            // lets the asset_No2 refresh remove history rows.
            if (dgv_Equi.SelectedRows.Count > 0 && !sysDelete)
            {
                foreach (DataGridViewRow dr in dgv_Equi.SelectedRows)
                {
                    if (dr.Cells[dgv_Equi.ColumnNamePrefix + "history"].Value.ToString() == "1")
                    {
                        MessageBox.Show("历史记录只能打删除标记，不能直接删除!");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 编辑附件时改变文件类型
        /// </summary>
        private void dgv_Attachement_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Writes made during AfterInsert and header-row events (RowIndex -1) are ignored, and
            // only changes to the obj_type column reconfigure the link control.
            if (itemInsert)
                return;
            if (e.RowIndex < 0)
                return;
            if (dgv_Attachement.Columns[e.ColumnIndex].Name == dgv_Attachement.ColumnNamePrefix + "obj_type")
            {
                string obj_type = dgv_Attachement.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                // The prefix is built from the department characters and the new obj_type, the
                // same way as in dgv_Attachement_AfterInsert.
                PanLinkControl.Prefix = AppGlobalVariable.g_UserDeptNo.Substring(1, 4) + "_" + dgv_Attachement.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                PanLinkControl.Dir = System.DateTime.Now.ToString("yyyyMM");
                PanLinkControl.Filter = BeldaNia.UI.AssetMgr.AssetMgr.GetFileType(obj_type);
            }
        }
        /// <summary>
        /// 行发生改变时改变附件类型
        /// </summary>
        private void dgv_Attachement_CurrentRowChanged()
        {

            // Keeps the link control's prefix, folder and filter matched to the attachment row
            // that is now current.
            setDgv_AttachementFileType();
        }
        /// <summary>
        /// 设置附件内容
        /// </summary>
        private void setDgv_AttachementFileType()
        {
            // Returns when there are no rows or no current row, leaving the link control as it
            // was.
            if (dgv_Attachement.RowCount == 0 || dgv_Attachement.CurrentRow == null)
                return;
            PanLinkControl.Prefix = AppGlobalVariable.g_UserDeptNo.Substring(1, 4) + "_" + dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "obj_type"].Value.ToString();
            PanLinkControl.Dir = System.DateTime.Now.ToString("yyyyMM");
            string obj_type = dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "obj_type"].Value.ToString();
            PanLinkControl.Filter = BeldaNia.UI.AssetMgr.AssetMgr.GetFileType(obj_type);
        }
        /// <summary>
        /// 显示处置资产的附属设备
        /// </summary>
        private void textBox_assetNo2_TextChanged(object sender, EventArgs e)
        {
            // Any exception in the lookup or refill is caught and dropped, so a failed query
            // leaves the grid in whatever state it reached.
            try
            {
                // Runs only when asset_No2 is exactly four characters, no system clearing is under
                // way, and the header grid has a current row.
                if (txtAsset_no2.Text.Length != 4 || sysDelete || panRelGradeDict1.panGridlRelGradeDict.RowCount == 0 || panRelGradeDict1.panGridlRelGradeDict.CurrentRow == null)
                    return;
                asset_no = txtAsset_no.Text;
                asset_no2 = txtAsset_no2.Text;
                // Both numbers pass through SecurityElement.Escape, so characters such as & and <
                // become XML entities before being embedded in the condition XML.
                XmlNode assets = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>AMSAP_ANLA</EntityID><Condition><No>" + System.Security.SecurityElement.Escape(asset_no) + "</No><ANLN2>" + System.Security.SecurityElement.Escape(asset_no2) + "</ANLN2></Condition>");
                if (assets.ChildNodes.Count > 0)
                {

                    string oid = assets.FirstChild.SelectSingleNode("OID").InnerText;
                    XmlNode equipment = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>AssetEquipment</EntityID><Condition><asset-OID>" + oid + "</asset-OID><is_delete>0</is_delete></Condition>");
                    // The grid is refilled only when the asset has equipment records with
                    // is_delete 0; with no records, the existing rows stay.
                    if (equipment.ChildNodes.Count > 0)
                    {
                        // 清空之前的条目
                        if (dgv_Equi.Rows.Count > 0)
                        {
                            sysDelete = true;
                            // DeleteRow is called once for each row counted before the loop, and
                            // sysDelete lets the BeforeDelete guard pass history rows.
                            for (int i = dgv_Equi.Rows.Count - 1; i >= 0; i--)
                            {
                                dgv_Equi.DeleteRow();
                            }
                            sysDelete = false;
                        }
                        // 增加记录
                        foreach (XmlNode pNode in equipment.ChildNodes)
                        {
                            // Data columns are addressed by their bare names, without
                            // ColumnNamePrefix. Marking history "1" means the user cannot later
                            // delete these fetched rows directly.
                            DataRow insertRow = dgv_Equi.InsertRow();
                            insertRow["history"] = "1";
                            insertRow["is_delete"] = "0";
                            insertRow["equiname"] = pNode.SelectSingleNode("equiname").InnerText;
                            insertRow["mu-OID"] = pNode.SelectSingleNode("mu-OID").InnerText;
                            insertRow["mu-No"] = pNode.SelectSingleNode("mu-No").InnerText;
                            insertRow["mu-Name"] = pNode.SelectSingleNode("mu-Name").InnerText;
                            insertRow["spec"] = pNode.SelectSingleNode("spec").InnerText;
                            insertRow["equi_desc"] = pNode.SelectSingleNode("equi_desc").InnerText;
                            insertRow["note"] = pNode.SelectSingleNode("note").InnerText;
                        }
                        // Accepting changes leaves the inserted rows with no pending added state
                        // in the grid's data.
                        dgv_Equi.Data.AcceptChanges();
                    }
                }
            }
            catch (Exception)
            { }

        }
        /// <summary>
        /// 资产编码改变时清空资源编码
        /// </summary>
        private void panGridlRelGradeDict_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // When asset_No changes in a header grid row, that row's asset_No2 and the card text
            // box are cleared, so a stale secondary number is not kept with a new asset.
            if (gridCellChange)
                return;
            if (panRelGradeDict1.panGridlRelGradeDict.Rows[e.RowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "asset_No")
            {
                gridCellChange = true;
                panRelGradeDict1.panGridlRelGradeDict.Rows[e.RowIndex].Cells["asset_No2"].Value = "";
                gridCellChange = false;
                txtAsset_no2.Clear();

            }
        }

        /// <summary>
        /// 编码改变时清空资源编码
        /// </summary>
        private void textBox_assetNo_TextChanged(object sender, EventArgs e)
        {
            // Text changes made while the card is binding a row are ignored, so only user edits
            // clear asset_No2.
            if (panRelGradeDict1.panDictCard.IsBinding)
                return;
            // asset_No2 is cleared only when the grid's current row is still the one recorded in
            // rowIndex.
            if (panRelGradeDict1.panGridlRelGradeDict.CurrentRow != null && rowIndex == panRelGradeDict1.panGridlRelGradeDict.CurrentRow.Index)
                txtAsset_no2.Clear();

        }

        /// <summary>
        /// Records the selected row for textBox_assetNo_TextChanged, reapplies button visibility,
        /// and returns focus to the grid.
        /// </summary>
        private void panRelGradeDict1_SelectRowChanged()
        {
            if (panRelGradeDict1.panGridlRelGradeDict.CurrentRow != null)
                rowIndex = panRelGradeDict1.panGridlRelGradeDict.CurrentRow.Index;
            setInterface();
            panRelGradeDict1.panGridlRelGradeDict.Focus();
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            // The Tag is lowercased before dispatch, e.g. "SelectAsset" is passed as
            // "selectasset"; DoOperation acts only on "check".
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }

        /// <summary>
        /// Records the new row's index so textBox_assetNo_TextChanged works on the inserted row.
        /// </summary>
        private void panRelGradeDict1_AfterInsert()
        {
            if (panRelGradeDict1.panGridlRelGradeDict.CurrentRow != null)
                rowIndex = panRelGradeDict1.panGridlRelGradeDict.CurrentRow.Index;
        }

        /// <summary>
        /// Returns false to cancel the save. jsy is recomputed first, then the asset and its
        /// disposal type are fetched, and each failed check appends a line to checkMsg. The
        /// collected lines are shown together in one report.
        /// </summary>
        private bool panRelGradeDict1_BeforeSave()
        {
            bool result = true;
            string checkMsg = "";
            PanRefGradeDictCard card = panRelGradeDict1.panDictCard;
            Decimal yjczfy = 0;
            Decimal yjczsy = 0;
            Decimal jsy = 0.0M;
            string propertyLabel = null;
            // Empty text counts as 0, and non-numeric text makes Convert.ToDecimal throw. Example:
            // yjczsy 500 and yjczfy 120 give jsy 380, and with yjczfy empty jsy is 500.
            if (!string.IsNullOrEmpty(card.GetTextByName("yjczfy")))
                yjczfy = Convert.ToDecimal(card.GetTextByName("yjczfy"));
            if (!string.IsNullOrEmpty(card.GetTextByName("yjczsy")))
                yjczsy = Convert.ToDecimal(card.GetTextByName("yjczsy"));
            jsy = yjczsy - yjczfy;
            card.SetValueByName("jsy", jsy.ToString());     //计算净收益
            string oid = panRelGradeDict1.GetValueByName("asset-OID");
            //取得资产信息
            XmlNode assets = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>AMSAP_ANLA</EntityID><Condition><OID>" + oid + "</OID></Condition>");
            string condition = null;
            //取得处置类型信息
            string disposeTypeId = panRelGradeDict1.GetValueByName("handeltype-OID");
            string disposeTypeName = panRelGradeDict1.GetValueByName("handeltype-Name");
            XmlNode xn = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>AmDisposeType</EntityID><Condition><business_type-OID>" + disposeTypeId + "</business_type-OID></Condition>");
            // When the query finds no disposal type for handeltype-OID, the save fails. If
            // sendInfo returns null, both of these branches are skipped.
            if (xn != null && xn.ChildNodes.Count == 0)
            {
                checkMsg += "没有找到与资产处置申请单对应的处置类型!\r\n";
                result = false;
            }

            if (xn != null && xn.ChildNodes.Count != 0)
            {
                condition = xn.ChildNodes[0].SelectSingleNode("business_condition").InnerText;      //业务条件
                // Messages returned by CheckAssetData are appended, and any non-empty checkMsg
                // fails the save.
                checkMsg += BeldaNia.UI.AssetMgr.AssetMgr.CheckAssetData(oid, disposeTypeId);
                if (!string.IsNullOrEmpty(checkMsg))
                    result = false;
                //分析业务条件
                if (!string.IsNullOrEmpty(condition))
                {

                    // The business condition is a ';'-separated list of constraints of the form
                    // Name(v1,v2). Empty pieces, as after a closing ';', are skipped. Each piece
                    // must contain both '(' and ')', or the Substring call below throws.
                    string[] arr = condition.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);        //按';'分隔出每个约束对象
                    foreach (string str in arr)
                    {
                        // The name before "(" is also the element looked up in the asset record.
                        // Only four names set propertyLabel; any other name keeps the previous
                        // piece's label, or null on the first piece.
                        string fieldName = str.Split('(')[0];       //此约束条件的属性名称
                        if (fieldName == "ORD43-No")
                            propertyLabel = "技术状态";
                        if (fieldName == "ORD41-No")
                            propertyLabel = "经济用途";
                        if (fieldName == "VMGLI-No")
                            propertyLabel = "资产来源";
                        if (fieldName == "ORD42-No")
                            propertyLabel = "特定分类";
                        // The text between the first "(" and the first ")" is the allowed list.
                        // Example: "ORD43-No(1,2)" gives fieldName "ORD43-No", strValue "1,2" and
                        // values "1" and "2".
                        string strValue = str.Substring(str.IndexOf("(") + 1, str.IndexOf(")") - str.IndexOf("(") - 1);
                        string[] values = strValue.Split(',');      //值域
                        bool inRange = false;
                        foreach (string value in values)        //比较值
                        {
                            // The asset record must contain an element named fieldName; otherwise
                            // SelectSingleNode returns null and InnerText throws. Example: the
                            // value "2B" is compared as "2" and matches the list "1,2".
                            string colValue = assets.ChildNodes[0].SelectSingleNode(fieldName).InnerText;     //数据中此属性的值
                            //比较此数据相应属性的值在约束范围之内
                            if (!string.IsNullOrEmpty(colValue))
                            {
                                // Only the first character of the asset's value is compared; the
                                // asset meets the constraint when it equals any listed value.
                                if (colValue.Substring(0, 1) == value)
                                    inRange = true;
                            }

                        }
                        // An empty asset value never matches, so it always fails the constraint.
                        // The message names the disposal type, the property label and the allowed
                        // list.
                        if (!inRange)
                        {
                            checkMsg += "所选择资产不满足" + disposeTypeName + "业务'" + propertyLabel + "'在'" + strValue + "'之内的条件!\r\n";
                            result = false;
                        }
                    }
                }
            }
            // The report is shown only when a check failed; on success the save proceeds silently.
            if (!result)
                BeldaNia.UI.AssetMgr.AssetMgr.ShowCheckReport(this, checkMsg);
            return result;
        }

        /// <summary>
        /// 取得校验列表
        /// </summary>
        /// <returns></returns>
        private string GetCheckList()
        {
            // Tag is parsed again on each call. In the Approve category the node list is used,
            // otherwise the function list; a missing node yields "".
            string result = "";
            string NodeCheckList = "";
            string FuncCheckList = "";
            XmlDocument argumentsDoc = new XmlDocument();
            argumentsDoc.LoadXml("<arg>" + Tag.ToString() + "</arg>");
            for (XmlNode node = argumentsDoc.DocumentElement.FirstChild; node != null; node = node.NextSibling)
            {
                switch (node.Name)
                {
                    case "NodeCheckList":
                        NodeCheckList = node.InnerText;
                        break;
                    case "FuncCheckList":
                        FuncCheckList = node.InnerText;
                        break;
                }
            }
            if (FunctionCate == FuncCate.Approve)
                result = NodeCheckList;
            else
                result = FuncCheckList;

            return result;
        }

        /// <summary>
        /// 工具条按钮响应事件
        /// </summary>
        private void toolStrip_Dict_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items without a Tag are ignored; toolStripButton1, tagged "Check", dispatches
            // "check".
            if (e.ClickedItem.Tag == null)
                return;
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }
        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="operCode"></param>
        private void DoOperation(string operCode)
        {
            // The check list is chosen the same way as in GetCheckList, and NodeType is read as
            // well to pick the button code.
            string result = "";
            string NodeCheckList = "";
            string FuncCheckList = "";
            string BtnCode = "";
            string NodeType = "";
            XmlDocument argumentsDoc = new XmlDocument();
            argumentsDoc.LoadXml("<arg>" + Tag.ToString() + "</arg>");
            for (XmlNode node = argumentsDoc.DocumentElement.FirstChild; node != null; node = node.NextSibling)
            {
                switch (node.Name)
                {
                    case "NodeCheckList":
                        NodeCheckList = node.InnerText;
                        break;
                    case "FuncCheckList":
                        FuncCheckList = node.InnerText;
                        break;
                    case "NodeType":
                        NodeType = node.InnerText;
                        break;
                }
            }
            if (FunctionCate == FuncCate.Approve)
                result = NodeCheckList;
            else
                result = FuncCheckList;
            switch (operCode)
            {
                case "check":
                    if (string.IsNullOrEmpty(result))
                        BeldaNia.UI.AssetMgr.AssetMgr.ShowWarningMessage("尚未定义校验项目!");
                    else
                    {
                        // NodeType "2" or an absent NodeType uses "submit"; "1" and any other
                        // value leave BtnCode empty. The report is shown whether or not the check
                        // passes.
                        if (NodeType == "2" || NodeType == "")
                            BtnCode = "submit";
                        if (NodeType == "1")
                            BtnCode = string.Empty;
                        BeldaNia.UI.AssetMgr.AssetMgr.CheckDataSucceed(panRelGradeDict1, result, "DP", BtnCode);
                        BeldaNia.UI.AssetMgr.AssetMgr.ShowCheckReport(this);
                    }
                    break;
            }
        }

        /// <summary>
        /// 审批操作处理,提交检验
        /// </summary>
        /// <returns></returns>
        private bool panRelGradeDict1_BeforeSubmit()
        {
            // When NeedCheckData is false, submit proceeds without any check. On a failed check
            // the user may view the report, but the submit is cancelled either way.
            if (BeldaNia.UI.AssetMgr.AssetMgr.NeedCheckData)
            {
                string checkList = GetCheckList();
                if (!BeldaNia.UI.AssetMgr.AssetMgr.CheckDataSucceed(panRelGradeDict1, checkList, "DP", "submit"))
                {
                    if (MessageBox.Show("数据校验未通过，无法进行提交操作，是否查看校验报告？", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        BeldaNia.UI.AssetMgr.AssetMgr.ShowCheckReport(this);
                    return false;
                }
                else
                    return true;
            }
            else
                return true;
        }

        /// <summary>
        /// 审批操作处理,审批检验
        /// </summary>
        /// <returns></returns>
        private bool panRelGradeDict1_BeforePass()
        {
            // NodeType decides how strictly a failed check blocks approval; any value other than
            // "1" or "2" skips the checks.
            string NodeType = "";
            //解析传递xml的TAG节点
            XmlDocument argumentsDoc = new XmlDocument();
            argumentsDoc.LoadXml("<arg>" + Tag.ToString() + "</arg>");
            for (XmlNode node = argumentsDoc.DocumentElement.FirstChild; node != null; node = node.NextSibling)
            {
                switch (node.Name)
                {
                    case "NodeType":
                        NodeType = node.InnerText;
                        break;
                }
            }

            if (BeldaNia.UI.AssetMgr.AssetMgr.NeedCheckData)
            {
                string checkList = GetCheckList();
                // For NodeType "1", a failed check (with an empty button code) can be overridden:
                // answering Yes to the continue question lets the approval go through.
                if (NodeType == "1")
                {
                    if (!BeldaNia.UI.AssetMgr.AssetMgr.CheckDataSucceed(panRelGradeDict1, checkList, "DP", ""))
                    {
                        if (MessageBox.Show("数据校验未通过，是否查看校验报告？", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            BeldaNia.UI.AssetMgr.AssetMgr.ShowCheckReport(this);
                        if (MessageBox.Show("是否继续审批通过？", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return false;
                    }
                }
                // For NodeType "2", the check runs with "submit", and a failure always cancels the
                // approval.
                if (NodeType == "2")
                {

                    if (!BeldaNia.UI.AssetMgr.AssetMgr.CheckDataSucceed(panRelGradeDict1, checkList, "DP", "submit"))
                    {
                        if (MessageBox.Show("数据校验未通过，是否查看校验报告？", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            BeldaNia.UI.AssetMgr.AssetMgr.ShowCheckReport(this);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
