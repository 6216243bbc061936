/*
 * Runs a donation disposal document form on top of DocBase. Toolbar and menu items carry tag
 * strings that DoOperation routes to one of two pickers: one for assets and one for donation
 * ledger entries. Each picker appends item lines to ItemGrid inside a batch insert. Before any
 * line is added, CheckDoc makes sure the header on panRelGradeDict1 has been inserted or modified
 * and names an applying department. The header's AfterInsert and BeforeSave handlers fill in
 * company, user, date and status values, and they stop a save with no lines or with a repeated
 * asset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using Sylelin;
using Sylelin.UI;
using Sylelin.UI.Base;
using BeldaNia.UI.AssetMgr;
using Sylelin.UI.Controls;
using BeldaNia.UI.Dict;
using System.Data;

namespace BeldaNia.UI.Disposal
{
    public class FrmAmDonateDoc : DocBase
    {
       

        #region 属性及字段

        #endregion

        #region 构造函数

        /// <summary>
        /// InitializeComponent has to run first, because CreateMenuTemplate and SelfToolBar use the
        /// menu and toolbar it builds.
        /// </summary>
        public FrmAmDonateDoc()
        {
            InitializeComponent();
            base.CreateMenuTemplate(mainMenu_DisposalDoc);
            SelfToolBar = this.toolBar_DisposalDoc;
        }
        #endregion
        #region 类事件

        #endregion

        #region 事件处理
        private void FormAssetDisposalDoc_load(object sender, EventArgs e)
        {
            try
            {
                //合并菜单
                ToolStripManager.Merge(this.mainMenu_DisposalDoc, this.mainMenu_DocBase);
                ///设置操作菜单的是否显示
                bool visib = this.FunctionCate == FuncCate.AssetOStock || this.FunctionCate == FuncCate.AssetFin;
                toolStripSeparator4.Visible = visib;
                toolBarButton_SelectJour.Visible = visib;
                toolBarButton_SelectAsset.Visible = visib;
                menuItem_SelectAsset.Visible = visib;
                menuItem_SelectJour.Visible = visib;
                menuItem_ImpData.Visible = visib;
                // The toolbar is refreshed only after all the visibility flags above have been
                // set.
                base.RefishSelfToolBar();
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items without a Tag, such as the separator, do nothing when clicked.
            if (e.ClickedItem.Tag == null) return;

            // Tags are lowercased before dispatch, so the designer tag "SelectAsset" matches the
            // case label "selectasset".
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }


        private void DoOperation(string operCode)
        {
            // A code that matches neither case does nothing.
            switch (operCode)
            {
                case "selectasset":
                    this.SelectAsset();
                    break;
                case "selectdonatejour":
                    this.SelectDonateJour();
                    break;

            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 创建前处理
        /// </summary>
        private void panRelGradeDict1_AfterInsert()
        {
            // Each reference is written as an OID, No and Name triple taken from the logged-in
            // user's globals.
            panRelGradeDict1.SetValueByName("bukrs_id-OID", AppGlobalVariable.g_UserCorpID.ToString());
            panRelGradeDict1.SetValueByName("bukrs_id-No", AppGlobalVariable.g_UserCorpNo.ToString());
            panRelGradeDict1.SetValueByName("bukrs_id-Name", AppGlobalVariable.g_UserCorpName.ToString());

            // The department is prefilled only when UserDeptIsDetail holds. Otherwise it stays
            // empty until the user picks one, and CheckDoc then blocks line selection.
            if (this.UserDeptIsDetail)
            {
                panRelGradeDict1.SetValueByName("app_dept-OID", AppGlobalVariable.g_UserDeptID);
                panRelGradeDict1.SetValueByName("app_dept-No", AppGlobalVariable.g_UserDeptNo);
                panRelGradeDict1.SetValueByName("app_dept-Name", AppGlobalVariable.g_UserDeptName);
            }

            panRelGradeDict1.SetValueByName("creation_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("creation_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("creation_init-Name", AppGlobalVariable.g_UserName);
            // Dates are stored as text in yyyy-MM-dd form, for example 2024-03-05.
            panRelGradeDict1.SetValueByName("creation_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));

            panRelGradeDict1.SetValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));

            // A new header starts with status "1".
            panRelGradeDict1.SetValueByName("status", "1");

            // Each child node of defaultValues supplies a name and value attribute pair. These are
            // applied after the built-in values, so they can override them. For example, a node
            // with name="status" value="2" replaces the "1" set above.
            if (defaultValues != null)
            {
                XmlNode node = defaultValues.FirstChild;
                while (node != null)
                {
                    panRelGradeDict1.SetValueByName(node.Attributes["name"].Value, node.Attributes["value"].Value);
                    node = node.NextSibling;
                }
            }
        }

        /// <summary>
        /// 保存之前处理
        /// </summary>
        private bool panRelGradeDict1_BeforeSave()
        {
            // A document with no lines cannot be saved.
            if (this.ItemGrid.Rows.Count == 0)
            {
                MessageBox.Show("至少要选择一个资产！", "提示信息");
                return false;
            }

            // Every row is compared with every other row by asset_OID, and the first match ends
            // the save. For rows with asset ids 7, 9, 7, row 0 matches row 2, and the message
            // names row 0's asset.
            foreach (DataGridViewRow row in this.ItemGrid.Rows)
            {
                // Row data is read through the grid data's DefaultView at the same index as the
                // grid row.
                DataRowView rowData = this.ItemGrid.Data.DefaultView[row.Index];
                string assetName = rowData["asset_Name"].ToString();
                string assetID = rowData["asset_OID"].ToString();
                foreach (DataGridViewRow otherRow in this.ItemGrid.Rows)
                {
                    if (otherRow.Index == row.Index) continue;
                    if (assetID == this.ItemGrid.Data.DefaultView[otherRow.Index]["asset_OID"].ToString())
                    {
                        MessageBox.Show("单据行中存在重复的资产[" + assetName + "]!", "提示信息");
                        return false;
                    }
                }
            }

            //更新修改日期
            panRelGradeDict1.SetValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
            // The modifier fields are refreshed only after all line checks pass, so a rejected
            // save leaves them as they were.
            panRelGradeDict1.SetValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));


            return true;
        }

        private bool CheckDoc()
        {
            // With no header row yet, Insert creates one. If the card is being edited, Modify is
            // applied, so the header exists before lines are linked to it.
            if (panRelGradeDict1.panGridlRelGradeDict.Rows.Count <= 0)
                panRelGradeDict1.Insert();
            else
            {
                if (panRelGradeDict1.panDictCard.CardState == State.modify)
                    panRelGradeDict1.Modify();
            }
            // An empty applying-department number stops the selection with a message.
            if (panRelGradeDict1.GetValueByName("app_dept-No") == "")
            {
                MessageBox.Show("请指定申请单位!", "提示信息");
                return false;
            }
            return true;
        }

        private bool AllowInsertAsset(string assetId)
        {
            // ToTable copies the view's rows into a new table, so setting RowFilter on that copy's
            // view does not filter the grid's own view.
            DataView dataView = this.ItemGrid.Data.DefaultView.ToTable().DefaultView;
            // Single quotes in the id are doubled so the filter reads it as one string literal.
            // Any single match rejects the asset.
            dataView.RowFilter = "[asset_OID] ='" + (assetId ?? string.Empty).Replace("'", "''") + "'";
            if (dataView.Count >= 1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 选择资产
        /// </summary>
        private void SelectAsset()
        {
            // Selection stops early if there is no grid or if CheckDoc fails. CheckDoc may insert
            // a header as a side effect.
            if (this.ItemGrid == null || (!CheckDoc())) return;
            //1、获取选择返回值
            string strCondition = " ([manage_status]='5101' or [manage_status]='5106') and not exists " +
            "(select data_id from am_donate_jour  where data_status = 1 and asset_id=[OID]) ";


            // A null result ends the selection with no change to the grid.
            DataSelectionResultCollection coll = DataSelectionHelper.GetDataSelectionResult("资产", strCondition);
            if (coll == null) return;


            // Lines are linked to the document handle read here, after CheckDoc has made sure a
            // header exists, as ledger lines are.
            object DocID = this.DocHandle;
            ///数据插入处理开始
            this.ItemGrid.BatchInsert = true;
            // Rejected assets use continue rather than return, so the closing AfterBatchInsert
            // call is still reached.
            this.ItemGrid.BeforeBatchInsert();
            foreach (DataSelectionResult dataSelection in coll)
            {
                DataRowView rowData = (DataRowView)dataSelection.Tag;

                // An asset already on a line is skipped without a message.
                if (!(AllowInsertAsset(rowData["OID"].ToString())))
                    continue;

                DataRow row = this.ItemGrid.InsertRow();
                row["doc-OID"] = DocID;
                // A new line gets OID 0. The picked asset's own OID goes into asset_OID instead.
                row["OID"] = 0;
                row["asset_OID"] = rowData["OID"].ToString();
                row["asset_No"] = rowData["No"].ToString();
                row["asset_No2"] = rowData["ANLN2"].ToString();
                row["asset_Name"] = rowData["Name"].ToString();
                row["asset_cost_center_No"] = rowData["KOSTL-No"].ToString();
                row["asset_cost_center_Name"] = rowData["KOSTL-Name"].ToString();
                row["asset_TXA50"] = rowData["TXA50"].ToString();
                row["asset_HERST"] = rowData["HERST"].ToString();
                row["asset_AKTIV"] = rowData["AKTIV"].ToString();
                row["asset_NDJAR"] = rowData["NDJAR"].ToString();
                // Several source columns are stored under other names. Source JZ goes to zcjz and
                // source ZCJZ goes to ytjzzb, so the names do not pair up one to one.
                row["ysynx"] = rowData["used_years"].ToString();
                row["zcyz"] = rowData["ZCYZ"].ToString();
                row["zcljzj"] = rowData["ZCLJZJ"].ToString();
                row["zcjz"] = rowData["JZ"].ToString();
                row["ytjzzb"] = rowData["ZCJZ"].ToString();
                row["zmje"] = rowData["ZCJE"].ToString();
                row["zcyzj"] = rowData["ZCYZJ"].ToString();
                
                row["asset_USEDEPT_OID-OID"] = rowData["USEDEPT-OID"].ToString();
                row["asset_USEDEPT_OID-No"] = rowData["USEDEPT-No"].ToString();
                row["asset_USEDEPT_OID-Name"] = rowData["USEDEPT-Name"].ToString();
                // The quantity column sl is taken from the asset's MENGE.
                row["sl"] = rowData["MENGE"].ToString();

            }
            ///数据插入处理结束
            this.ItemGrid.AfterBatchInsert();
        }
        /// <summary>
        /// Returns true at once for an empty grid. Otherwise it returns false if any row's jour_id
        /// cell equals jourID, with a null cell counting as an empty string. For example, jourID
        /// "15" against a cell holding "15" gives false.
        /// </summary>
        private bool AllowInsertJour(string jourID)
        {
            if (this.ItemGrid.Rows.Count <= 0)
                return true;

            string id = string.Empty;

            // The grid cell is looked up by ColumnNamePrefix plus "jour_id", while the data row
            // column written in SelectDonateJour is plain "jour_id".
            string columnName = this.ItemGrid.ColumnNamePrefix + "jour_id";

            foreach (DataGridViewRow row in this.ItemGrid.Rows)
            {
                id = string.Empty;

                if (row.Cells[columnName].Value != null)
                    id = row.Cells[columnName].Value.ToString();

                if (string.Compare(jourID, id) == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 选择捐赠台帐数据
        /// </summary>
        private void SelectDonateJour()
        {
            // Unlike SelectAsset, this path does not check ItemGrid for null before CheckDoc.
            if (!CheckDoc()) return;
            // Ledger entries qualify when data_status is 1 and either finished is 0 with status
            // 100, or status is 101.
            string strCondition = "[data_status]=1 and (([finished]=0 and [status]=100) or [status] =101 )";
            // This condition goes through FormatXmlText before it is passed to the picker, while
            // the asset condition is passed as written.
            DataSelectionResultCollection coll = DataSelectionHelper.GetDataSelectionResult("SelectDonateJour", Sylelin.XmlUtil.FormatXmlText(strCondition));
            if (coll == null) return;

            string sourceDocID =string.Empty;
            ///数据插入处理开始
            this.ItemGrid.BatchInsert = true;
            this.ItemGrid.BeforeBatchInsert();
            foreach (DataSelectionResult dataSelection in coll)
            {
                DataRowView rowData = (DataRowView)dataSelection.Tag;
                // The picked ledger entry's OID is used both for the duplicate check and as the
                // line's jour_id.
                sourceDocID = rowData["OID"].ToString();
                if (!(AllowInsertJour(sourceDocID)))
                    continue;

                DataRow row = this.ItemGrid.InsertRow();
                // Ledger lines take the document handle as their header link, as asset lines do.
                row["doc-OID"] = this.DocHandle;
                row["OID"] = 0;
                // Ledger rows already carry line-shaped column names, so most fields are copied
                // name for name. The asset id column is read as "ASSET-OID".
                row["asset_OID"] = rowData["ASSET-OID"].ToString();
                row["asset_No"] = rowData["asset-No"].ToString();
                row["asset_No2"] = rowData["asset-ANLN2"].ToString();
                row["asset_Name"] = rowData["asset-Name"].ToString();
                row["asset_cost_center_No"] = rowData["asset_cost_center_No"].ToString();
                row["asset_cost_center_Name"] = rowData["asset_cost_center_Name"].ToString();
                row["asset_TXA50"] = rowData["asset_TXA50"].ToString();
                row["asset_HERST"] = rowData["asset_HERST"].ToString();
                row["asset_AKTIV"] = rowData["asset_AKTIV"].ToString();
                row["asset_NDJAR"] = rowData["asset_NDJAR"].ToString();
                row["ysynx"] = rowData["ysynx"].ToString();
                row["zcyz"] = rowData["zcyz"].ToString();
                row["zcljzj"] = rowData["zcljzj"].ToString();
                row["zcjz"] = rowData["zcjz"].ToString();
                row["ytjzzb"] = rowData["ytjzzb"].ToString();
                row["zmje"] = rowData["zmje"].ToString();
                row["zcyzj"] = rowData["zcyzj"].ToString();
                row["sl"] = rowData["sl"].ToString();

                row["asset_USEDEPT_OID-OID"] = rowData["asset_USEDEPT_OID-OID"].ToString();
                row["asset_USEDEPT_OID-No"] = rowData["asset_USEDEPT_OID-No"].ToString();
                row["asset_USEDEPT_OID-Name"] = rowData["asset_USEDEPT_OID-Name"].ToString();
                // The jzyy value is copied only on this path, and asset lines leave it unset.
                row["jzyy"] = rowData["jzyy"].ToString();
                // The ledger id is kept on the line so that AllowInsertJour can spot
                // the same entry later.
                row["jour_id"] = sourceDocID;
            }
            ///数据插入处理结束
            this.ItemGrid.AfterBatchInsert();
        }
        #endregion


        #region 	自动生成的方法
        /// <summary>
        /// The designer container is disposed only when disposing is true and it is non-null,
        /// before the base form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the hidden toolbar and menu whose Tag strings are the operation codes DoOperation
        /// expects. MergeIndex 401 and 402 set where the two selection items land when merged into
        /// the base menu. This method also attaches the header panel's BeforeSave and AfterInsert
        /// handlers and the form's Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmDonateDoc));
            this.toolBar_DisposalDoc = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButton_SelectJour = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_SelectAsset = new System.Windows.Forms.ToolStripButton();
            this.mainMenu_DisposalDoc = new Sylelin.UI.PanMenuStrip();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectJour = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectAsset = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ImpData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectEqui = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ViewEqui = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_view = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBar_DisposalDoc.SuspendLayout();
            this.mainMenu_DisposalDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 24);
            this.panRelGradeDict1.Size = new System.Drawing.Size(931, 618);
            this.panRelGradeDict1.BeforeSave += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforeSave);
            this.panRelGradeDict1.AfterInsert += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterInsert);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "Add.ico");
            this.imageList1.Images.SetKeyName(1, "Card.ico");
            this.imageList1.Images.SetKeyName(2, "ConditionOut.ico");
            this.imageList1.Images.SetKeyName(3, "Delete.ico");
            this.imageList1.Images.SetKeyName(4, "Exit.ico");
            this.imageList1.Images.SetKeyName(5, "ExportToExcel.ico");
            this.imageList1.Images.SetKeyName(6, "Filtrate.ico");
            this.imageList1.Images.SetKeyName(7, "Image.ico");
            this.imageList1.Images.SetKeyName(8, "Print.ico");
            this.imageList1.Images.SetKeyName(9, "Save.ico");
            this.imageList1.Images.SetKeyName(10, "SaveAs.ico");
            this.imageList1.Images.SetKeyName(11, "Tree.ico");
            // 
            // toolBar_DisposalDoc
            // 
            this.toolBar_DisposalDoc.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar_DisposalDoc.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4,
            this.toolBarButton_SelectJour,
            this.toolBarButton_SelectAsset});
            this.toolBar_DisposalDoc.Location = new System.Drawing.Point(391, 306);
            this.toolBar_DisposalDoc.Name = "toolBar_DisposalDoc";
            this.toolBar_DisposalDoc.Size = new System.Drawing.Size(55, 25);
            this.toolBar_DisposalDoc.TabIndex = 6;
            this.toolBar_DisposalDoc.Tag = "1";
            this.toolBar_DisposalDoc.Text = "toolStrip1";
            this.toolBar_DisposalDoc.Visible = false;
            this.toolBar_DisposalDoc.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_DisposalDoc_ItemClicked);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBarButton_SelectJour
            // 
            this.toolBarButton_SelectJour.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectJour.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_SelectJour.Image")));
            this.toolBarButton_SelectJour.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectJour.Name = "toolBarButton_SelectJour";
            this.toolBarButton_SelectJour.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_SelectJour.Tag = "SelectDonateJour";
            this.toolBarButton_SelectJour.Text = "台帐数据";
            this.toolBarButton_SelectJour.ToolTipText = "选择捐赠台帐数据";
            // 
            // toolBarButton_SelectAsset
            // 
            this.toolBarButton_SelectAsset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectAsset.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_SelectAsset.Image")));
            this.toolBarButton_SelectAsset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectAsset.Name = "toolBarButton_SelectAsset";
            this.toolBarButton_SelectAsset.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_SelectAsset.Tag = "SelectAsset";
            this.toolBarButton_SelectAsset.Text = "资产数据";
            this.toolBarButton_SelectAsset.ToolTipText = "选择资产台帐数据";
            // 
            // mainMenu_DisposalDoc
            // 
            this.mainMenu_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.操作ToolStripMenuItem});
            this.mainMenu_DisposalDoc.Location = new System.Drawing.Point(0, 24);
            this.mainMenu_DisposalDoc.Name = "mainMenu_DisposalDoc";
            this.mainMenu_DisposalDoc.Size = new System.Drawing.Size(931, 24);
            this.mainMenu_DisposalDoc.TabIndex = 7;
            this.mainMenu_DisposalDoc.Visible = false;
            // 
            // 操作ToolStripMenuItem
            // 
            this.操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_SelectJour,
            this.menuItem_SelectAsset});
            this.操作ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.操作ToolStripMenuItem.Name = "操作ToolStripMenuItem";
            this.操作ToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.操作ToolStripMenuItem.Text = "操作(&A)";
            // 
            // menuItem_SelectJour
            // 
            this.menuItem_SelectJour.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_SelectJour.MergeIndex = 402;
            this.menuItem_SelectJour.Name = "menuItem_SelectJour";
            this.menuItem_SelectJour.Size = new System.Drawing.Size(184, 22);
            this.menuItem_SelectJour.Tag = "SelectDonateJour";
            this.menuItem_SelectJour.Text = "选择捐赠台帐数据(&J)";
            this.menuItem_SelectJour.Visible = false;
            this.menuItem_SelectJour.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_SelectAsset
            // 
            this.menuItem_SelectAsset.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_SelectAsset.MergeIndex = 401;
            this.menuItem_SelectAsset.Name = "menuItem_SelectAsset";
            this.menuItem_SelectAsset.Size = new System.Drawing.Size(184, 22);
            this.menuItem_SelectAsset.Tag = "SelectAsset";
            this.menuItem_SelectAsset.Text = "选择资产台帐数据(&B)";
            this.menuItem_SelectAsset.Visible = false;
            this.menuItem_SelectAsset.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // ToolStripMenuItem_File
            // 
            this.ToolStripMenuItem_File.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.ToolStripMenuItem_File.Name = "ToolStripMenuItem_File";
            this.ToolStripMenuItem_File.Size = new System.Drawing.Size(59, 20);
            this.ToolStripMenuItem_File.Text = "文件(&F)";
            // 
            // menuItem_ImpData
            // 
            this.menuItem_ImpData.Name = "menuItem_ImpData";
            this.menuItem_ImpData.Size = new System.Drawing.Size(32, 19);
            // 
            // menuItem_SelectEqui
            // 
            this.menuItem_SelectEqui.Name = "menuItem_SelectEqui";
            this.menuItem_SelectEqui.Size = new System.Drawing.Size(32, 19);
            // 
            // menuItem_ViewEqui
            // 
            this.menuItem_ViewEqui.Name = "menuItem_ViewEqui";
            this.menuItem_ViewEqui.Size = new System.Drawing.Size(32, 19);
            // 
            // ToolStripMenuItem_view
            // 
            this.ToolStripMenuItem_view.Name = "ToolStripMenuItem_view";
            this.ToolStripMenuItem_view.Size = new System.Drawing.Size(32, 19);
            // 
            // FrmAmDonateDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 642);
            this.Controls.Add(this.toolBar_DisposalDoc);
            this.Controls.Add(this.mainMenu_DisposalDoc);
            this.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip = this.mainMenu_DisposalDoc;
            this.Name = "FrmAmDonateDoc";
            this.Text = "FrmAmDonateDoc";
            this.Load += new System.EventHandler(this.FormAssetDisposalDoc_load);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.Controls.SetChildIndex(this.mainMenu_DisposalDoc, 0);
            this.Controls.SetChildIndex(this.toolBar_DisposalDoc, 0);
            this.toolBar_DisposalDoc.ResumeLayout(false);
            this.toolBar_DisposalDoc.PerformLayout();
            this.mainMenu_DisposalDoc.ResumeLayout(false);
            this.mainMenu_DisposalDoc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region 自定义菜单
        /// <summary>
        /// Hidden at design time and handed to the base form as SelfToolBar in the constructor.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolBar_DisposalDoc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Passed to CreateMenuTemplate and merged into mainMenu_DocBase when the form loads.
        /// </summary>
        private PanMenuStrip mainMenu_DisposalDoc;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_File;
        private System.Windows.Forms.ToolStripMenuItem 操作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SelectJour;
        /// <summary>
        /// Only its visibility is set by this form, and it has no click handler here.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuItem_ImpData;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SelectAsset;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SelectEqui;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ViewEqui;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_view;
        private System.Windows.Forms.ToolStripButton toolBarButton_SelectJour;
        private System.Windows.Forms.ToolStripButton toolBarButton_SelectAsset;
        /// <summary>
        /// Stays null unless components are added, and Dispose checks for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }


}
