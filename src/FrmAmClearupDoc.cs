/*
 * Asset clearup document form built on DocBase: a header card (panRelGradeDict1) plus a line grid
 * (ItemGrid), both inherited from the base. Line items come from one of two pickers. SelectAsset
 * adds scrap records and fetches each asset's ledger details by a separate request.
 * SelectClearupJour copies existing clearup records field by field. Both pickers first run
 * CheckDoc, so that a header exists, is editable and names a department, and both wrap their
 * inserts in the grid's BeforeBatchInsert/AfterBatchInsert pair. Header fields are seeded from the
 * logged-in user in AfterInsert, and BeforeSave blocks saving an empty document or one with a
 * repeated asset.
 */
#region
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Sylelin.UI;
using Sylelin.UI.Base;
using Sylelin.UI.Controls;
using Sylelin;
#endregion
namespace BeldaNia.UI.Disposal
{
    /// <summary>
    /// FrmAmClearupDoc 的摘要说明。
    /// </summary>
    public class FrmAmClearupDoc : DocBase 
    {
        /// <summary>
        /// Handed to the base as SelfToolBar in the constructor; its buttons are dispatched through
        /// their Tag strings in toolBar_DisposalDoc_ItemClicked, so a button's Tag must match a
        /// case in DoOperation after lower-casing.
        /// </summary>
        private ToolStrip toolBar_DisposalDoc;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolBarButton_SelectJour;
        private ToolStripButton toolBarButton_SelectAsset;
        private  Container components = null;
        /// <summary>
        /// Never shown on its own (Visible is false); on load it is merged into the base menu,
        /// where top items with MatchOnly attach to the base's matching entries and the action
        /// items are inserted at MergeIndex 401 to 405.
        /// </summary>
        private PanMenuStrip mainMenu_DisposalDoc;
        private ToolStripMenuItem ToolStripMenuItem_File;
        private ToolStripMenuItem 操作ToolStripMenuItem;
        private ToolStripMenuItem menuItem_SelectJour;
        private ToolStripMenuItem menuItem_ImpData;
        private ToolStripMenuItem menuItem_SelectAsset;
        private ToolStripMenuItem menuItem_SelectEqui;
        private ToolStripMenuItem menuItem_ViewEqui;
        private ToolStripMenuItem ToolStripMenuItem_view;
        public FrmAmClearupDoc()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Runs after InitializeComponent because the menu and toolbar fields must already be
            // built before they are handed to the base.
            CreateMenuTemplate(this.mainMenu_DisposalDoc);
            SelfToolBar = this.toolBar_DisposalDoc;
       
        }

        #region FormLoad


        private void FormAssetDisposalDoc_load(object sender, EventArgs e)
        {
            try
            {
                // Merging happens on Load rather than in the constructor, so the base menu is
                // already in place when this form's entries are added.
                PanMenuStripManager.Merge(this.mainMenu_DocBase , this.mainMenu_DisposalDoc , false) ;

                // One chained assignment gives all five items the same flag: they are shown only
                // when FunctionCate is Report or Query and hidden for every other category.
                this.menuItem_SelectAsset.Visible = this.toolBarButton_SelectAsset.Visible = this.menuItem_SelectJour.Visible = this.toolBarButton_SelectJour.Visible = this.toolStripSeparator4.Visible =  this.FunctionCate == FuncCate.Report || this.FunctionCate == FuncCate.Query;
                    
                // Called after the visibility change so the refreshed toolbar reflects which
                // buttons are now shown.
                RefishSelfToolBar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region toolBar


        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items without a Tag, such as the separator, are ignored.
            if (e.ClickedItem.Tag == null)
                return;
            // Lower-casing turns the designer Tag "SelectClearupJour" into "selectclearupjour",
            // which is the form DoOperation matches on.
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        /// <summary>
        /// Handles exactly two codes; any other code falls through the switch and does nothing.
        /// </summary>
        private void DoOperation(string operCode)
        {
            switch (operCode)
            {
                case "selectasset":
                    SelectAsset();
                    break;

                case "selectclearupjour":
                    SelectClearupJour();
                    break;
            }
        }

        #endregion toolBar按钮功能

        #region Menu方法

        /// <summary>
        /// Seeds a new header record from the current session: company, department, applicant,
        /// creator and last modifier all take the logged-in user's values, with dates written as
        /// yyyy-MM-dd and status set to "1".
        /// </summary>
        private void panRelGradeDict1_AfterInsert()
        {
            panRelGradeDict1.SetValueByName("bukrs_id-OID", AppGlobalVariable.g_UserCorpID.ToString());
            panRelGradeDict1.SetValueByName("bukrs_id-No", AppGlobalVariable.g_UserCorpNo.ToString());
            panRelGradeDict1.SetValueByName("bukrs_id-Name", AppGlobalVariable.g_UserCorpName.ToString());
            panRelGradeDict1.SetValueByName("dept-OID", AppGlobalVariable.g_UserDeptID);
            panRelGradeDict1.SetValueByName("dept-No", AppGlobalVariable.g_UserDeptNo);
            panRelGradeDict1.SetValueByName("dept-Name", AppGlobalVariable.g_UserDeptName);

            panRelGradeDict1.SetValueByName("applicant-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("applicant-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("applicant-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetValueByName("app_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));


            panRelGradeDict1.SetValueByName("creation_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("creation_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("creation_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetValueByName("creation_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));

            panRelGradeDict1.SetValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));

            panRelGradeDict1.SetValueByName("status", "1");
            // Defaults are applied last, so an entry named like a field set above overrides it.
            // Each child node must carry both a name and a value attribute, and nodes are visited
            // in document order, so a later duplicate name wins.
            if(defaultValues != null)
            {
                XmlNode defaultitems = defaultValues.FirstChild;

                while(defaultitems != null)
                {
                    panRelGradeDict1.SetValueByName(defaultitems.Attributes["name"].Value , defaultitems.Attributes["value"].Value);
                    defaultitems = defaultitems.NextSibling;
                }

            }

        }

        /// <summary>
        /// Returning false cancels the save; the modifier stamp is written only once both checks
        /// pass.
        /// </summary>
        private bool panRelGradeDict1_BeforeSave()
        {
            if (ItemGrid.Rows.Count == 0)
            {
                MessageBox.Show("至少要选择一个资产！", "提示信息");
                return false;
            }
            string asset = "";
            string asset_OID = null;
            // Pairwise check over all grid rows. For rows A, B, C where C has the same asset-OID
            // as A, the outer pass on A finds C and reports A's asset name.
            foreach(DataGridViewRow dr in ItemGrid.Rows)
            {
               // Looks up the bound data through the grid row's index, which relies on grid rows
               // and DefaultView rows being in the same order.
               DataRowView rowData= ItemGrid.Data.DefaultView[dr.Index];
                asset = rowData["asset_Name"].ToString();
                asset_OID = rowData["asset-OID"].ToString();
                foreach(DataGridViewRow dr2 in ItemGrid.Rows)
                {
                    if (dr2.Index == dr.Index)
                        continue;
                    if (asset_OID == ItemGrid.Data.DefaultView[dr2.Index]["asset-OID"].ToString())
                    {
                        MessageBox.Show("单据行中存在重复的资产[" + asset + "]!", "提示信息");
                        return false;
                    }
                }

            }

            panRelGradeDict1.SetValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            return true;
        }

        #endregion

        #region 公共方法
        //检查



        private bool CheckDoc()
        {
            // Ensures there is a header to attach lines to: with no header rows a new one is
            // inserted; otherwise a card in Browse state is switched to Modify so it can take
            // changes.
            if (panRelGradeDict1.panGridlRelGradeDict.Rows.Count < 1)
                panRelGradeDict1.Insert();
            else
            {
                if (panRelGradeDict1.panDictCard.CardState == Sylelin.UI.Controls.State.Browse)
                    panRelGradeDict1.Modify();
            }
            // Runs after the insert/modify step, so a freshly inserted header is checked too; an
            // empty department number stops the selection that called this method.
            if (panRelGradeDict1.GetValueByName("dept-No") == "")
            {
                MessageBox.Show("请指定申请单位!", "提示信息");
                return false;
            }
            return true;
        }


        //检查资产是否可以插入
        private Boolean AllowInsertAsset(string assetId)
        {
            // Filters a copy of the current rows, so the grid's own DefaultView filter is left
            // untouched.
            DataView dv = ItemGrid.Data.DefaultView.ToTable().DefaultView;
            // Single quotes are doubled for the filter expression, so an ID O'1 becomes
            // '[asset-OID] ='O''1''; a null ID is matched as an empty string.
            dv.RowFilter = "[asset-OID] ='" + (assetId ?? string.Empty).Replace("'", "''") + "'";

            if (dv.Count >= 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds lines from selected scrap records. Each kept record gets one new row, with asset
        /// details filled in from a ledger entity lookup keyed by the record's asset_id.
        /// </summary>
        private void SelectAsset()
        {
            if (ItemGrid == null || !CheckDoc())
                return;

            // Offers only scrap records with finished=1 and status=100 whose asset has no clearup
            // record with data_status 1. [ASSET_ID] is the asset of the scrap row being filtered.
            string filter = " finished=1 and status=100 and [ASSET_ID] not in (select asset_id from am_clearup_jour where data_status = 1)";
            DataSelectionResultCollection selectionResults =
                DataSelectionHelper.GetDataSelectionResult("SelectScrapJour", filter);
            // A null result means the picker returned no selection, and the grid is left
            // unchanged.
            if (selectionResults == null)
                return;
            // The header OID is read after CheckDoc so that a header inserted there is the one the
            // new lines point at.
            String docID = panRelGradeDict1.GetValueByName("OID");
            

            // Every InsertRow in the loop sits between BeforeBatchInsert and AfterBatchInsert; an
            // early return between them would skip AfterBatchInsert.
            ItemGrid.BatchInsert = true;
            ItemGrid.BeforeBatchInsert();

            foreach (DataSelectionResult result in selectionResults)
            {
                DataRowView row = (DataRowView)result.Tag;
                // Assets already present in the grid are skipped silently rather than reported.
                if (!AllowInsertAsset(row["asset_id"].ToString()))
                    continue;
                DataRow dr_Insert = ItemGrid.InsertRow();
                dr_Insert["doc-OID"] = docID;
                // OID 0 marks the line as new.
                dr_Insert["OID"] = 0;
                dr_Insert["asset-OID"] = row["asset_id"].ToString();

                // With an empty asset_id the row keeps only doc-OID, OID and asset-OID and no
                // lookup is sent.
                if (!row["asset_id"].ToString().Equals(""))
                {
                    //请求选择台帐实体
                    XmlNode xmlSelect = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>AMSAP_ANLA</EntityID><Condition><OID>" + row["asset_id"].ToString() + "</OID></Condition>");
                    // Only the first child of the reply is read. Each node named below must exist,
                    // or SelectSingleNode returns null and reading InnerText throws.
                    if (xmlSelect != null && xmlSelect.ChildNodes.Count != 0)
                    {
                        dr_Insert["asset_No"] = xmlSelect.ChildNodes[0].SelectSingleNode("No").InnerText;
                        dr_Insert["asset_No2"] = xmlSelect.ChildNodes[0].SelectSingleNode("ANLN2").InnerText;
                        dr_Insert["asset_Name"] = xmlSelect.ChildNodes[0].SelectSingleNode("Name").InnerText;
                        dr_Insert["asset_TXA50"] = xmlSelect.ChildNodes[0].SelectSingleNode("TXA50").InnerText;
                        dr_Insert["sl"] = xmlSelect.ChildNodes[0].SelectSingleNode("MENGE").InnerText;
                        dr_Insert["mu-OID"] = xmlSelect.ChildNodes[0].SelectSingleNode("MEINS-OID").InnerText;
                        dr_Insert["mu-No"] = xmlSelect.ChildNodes[0].SelectSingleNode("MEINS-No").InnerText;
                        dr_Insert["mu-Name"] = xmlSelect.ChildNodes[0].SelectSingleNode("MEINS-Name").InnerText;
                        dr_Insert["asset_HERST"] = xmlSelect.ChildNodes[0].SelectSingleNode("HERST").InnerText;
                        dr_Insert["asset_type-OID"] = xmlSelect.ChildNodes[0].SelectSingleNode("GDLGRP-OID").InnerText;
                        dr_Insert["asset_type-No"] = xmlSelect.ChildNodes[0].SelectSingleNode("GDLGRP-No").InnerText;
                        dr_Insert["asset_type-Name"] = xmlSelect.ChildNodes[0].SelectSingleNode("GDLGRP-Name").InnerText;
                        dr_Insert["asset_class"] = xmlSelect.ChildNodes[0].SelectSingleNode("ANLKL").InnerText;

                        dr_Insert["use_start_date"] = xmlSelect.ChildNodes[0].SelectSingleNode("ZUGDT").InnerText;
                        dr_Insert["use_end_date"] = xmlSelect.ChildNodes[0].SelectSingleNode("DEAKT").InnerText;
                        dr_Insert["place"] = xmlSelect.ChildNodes[0].SelectSingleNode("Sernr").InnerText;
                        dr_Insert["zcyz"] = xmlSelect.ChildNodes[0].SelectSingleNode("ZCYZ").InnerText;
                        // The entity's JZ goes to zcjz, while its ZCJZ goes to jzzb two dozen
                        // lines down; the names do not match one to one.
                        dr_Insert["zcjz"] = xmlSelect.ChildNodes[0].SelectSingleNode("JZ").InnerText;
                        dr_Insert["asset_USEDEPT_OID-OID"] = xmlSelect.ChildNodes[0].SelectSingleNode("USEDEPT-OID").InnerText;
                        dr_Insert["asset_USEDEPT_OID-No"] = xmlSelect.ChildNodes[0].SelectSingleNode("USEDEPT-No").InnerText;
                        dr_Insert["asset_USEDEPT_OID-Name"] = xmlSelect.ChildNodes[0].SelectSingleNode("USEDEPT-Name").InnerText;
                        dr_Insert["AKTIV"] = xmlSelect.ChildNodes[0].SelectSingleNode("AKTIV").InnerText;
                        dr_Insert["NDJAR"] = xmlSelect.ChildNodes[0].SelectSingleNode("NDJAR").InnerText;
                        dr_Insert["used_years"] = xmlSelect.ChildNodes[0].SelectSingleNode("used_years").InnerText;
                        dr_Insert["jzzb"] = xmlSelect.ChildNodes[0].SelectSingleNode("ZCJZ").InnerText;
                    }
                }

            }
            ItemGrid.AfterBatchInsert();

           

        }

        //检查报废处置记录集是否可以插入
        private Boolean AllowInsertJour(String jourID)
        {
            // An empty grid accepts any record without scanning.
            if (ItemGrid.Rows.Count <= 0)
                return true;
            string reportJourID = string.Empty;
            // Cells are addressed by the grid's column name prefix plus jour_id; a null cell
            // counts as an empty ID.
            string reportIDName = ItemGrid.ColumnNamePrefix + "jour_id";
            foreach (DataGridViewRow dr in this.ItemGrid.Rows)
            {
                reportJourID = string.Empty;
                if (dr.Cells[reportIDName].Value != null)
                    reportJourID = dr.Cells[reportIDName].Value.ToString();
                // string.Compare returns 0 only for equal strings under the current culture's
                // rules, so a record already linked to a line is rejected.
                if (string.Compare(jourID, reportJourID) == 0)
                    return false;
            }
            return true;
        }
        //选择报废处置记录集
        private void SelectClearupJour()
        {
            // Builds lines by copying existing clearup records; duplicates are judged by source
            // record (jour_id), not by asset, so two records for the same asset both get in here
            // and are rejected later by BeforeSave.
            if (!CheckDoc())
            {
                return;
            }

            // Picks records with data_status 1 that are either unfinished with status 100 or have
            // status 101.
            String filter = "[data_status]=1 and (([finished]=0 and [status]=100) or [status] =101 )";
            DataSelectionResultCollection selectionResults =
                DataSelectionHelper.GetDataSelectionResult("SelectClearupJour", Sylelin.XmlUtil.FormatXmlText(filter));
            if (selectionResults == null)
                return;

            string jourID = string.Empty;

            ItemGrid.BatchInsert = true;
            ItemGrid.BeforeBatchInsert();

            foreach (DataSelectionResult result in selectionResults)
            {
                DataRowView row = (DataRowView)result.Tag;
                jourID = row["OID"].ToString();
                if (!AllowInsertJour(jourID))
                    continue;
                // Unlike SelectAsset, no doc-OID or OID is assigned on these rows, and no lookup
                // is made: every value comes from the selected record.
                DataRow dr_Insert = ItemGrid.InsertRow();

                dr_Insert["asset-OID"] = row["asset_id"].ToString();
                dr_Insert["asset_No"] = row["asset_No"].ToString();
                dr_Insert["asset_No2"] = row["asset_No2"].ToString();
                dr_Insert["asset_Name"] = row["asset_Name"].ToString();
                dr_Insert["asset_TXA50"] = row["asset_TXA50"].ToString();
                dr_Insert["clearup_charge"] = row["clearup_charge"].ToString();
                dr_Insert["withholding"] = row["withholding"].ToString();
                dr_Insert["mark"] = row["mark"].ToString();
                dr_Insert["suggest_price"] = row["suggest_price"].ToString();
                dr_Insert["evaluate_price"] = row["evaluate_price"].ToString();
                dr_Insert["dispose_price"] = row["dispose_price"].ToString();
                dr_Insert["customer"] = row["customer"].ToString();
                dr_Insert["dispose_mark"] = row["dispose_mark"].ToString();
                // Copied as the raw value rather than through ToString, so a null date stays
                // DBNull instead of becoming text.
                dr_Insert["evaluate_date"] = row["evaluate_date"];
                dr_Insert["evaluate_org"] = row["evaluate_org"].ToString();
                dr_Insert["evaluated"] = row["evaluated"].ToString();
                dr_Insert["evaluate_desc"] = row["evaluate_desc"].ToString();
                dr_Insert["asset_attr"] = row["asset_attr"].ToString();
                dr_Insert["completed"] = row["completed"].ToString();
                dr_Insert["sl"] = row["sl"].ToString();
                dr_Insert["mu-OID"] = row["mu-OID"].ToString();
                dr_Insert["mu-No"] = row["mu-No"].ToString();
                dr_Insert["mu-Name"] = row["mu-Name"].ToString();
                dr_Insert["asset_HERST"] = row["asset_HERST"].ToString();
                dr_Insert["asset_type-OID"] = row["asset_type-OID"].ToString();
                dr_Insert["asset_type-No"] = row["asset_type-No"].ToString();
                dr_Insert["asset_type-Name"] = row["asset_type-Name"].ToString();
                dr_Insert["asset_class"] = row["asset_class"].ToString();

                dr_Insert["use_start_date"] = row["use_start_date"].ToString();
                dr_Insert["use_end_date"] = row["use_end_date"].ToString();
                dr_Insert["place"] = row["place"].ToString();
                dr_Insert["zcyz"] = row["zcyz"].ToString();
                dr_Insert["zcjz"] = row["zcjz"].ToString();
                dr_Insert["asset_USEDEPT_OID-OID"] = row["asset_USEDEPT_OID-OID"].ToString();
                dr_Insert["asset_USEDEPT_OID-No"] = row["asset_USEDEPT_OID-No"].ToString();
                dr_Insert["asset_USEDEPT_OID-Name"] = row["asset_USEDEPT_OID-Name"].ToString();
                dr_Insert["AKTIV"] = row["AKTIV"].ToString();
                dr_Insert["NDJAR"] = row["NDJAR"].ToString();
                dr_Insert["used_years"] = row["used_years"].ToString();
                dr_Insert["jzzb"] = row["jzzb"].ToString();
                // Stores the source record's OID on the line; AllowInsertJour reads this column
                // back for later selections.
                dr_Insert["jour_id"] = jourID;
            }

            // Closes the batch opened before the loop, even when every selected record was
            // skipped.
            ItemGrid.AfterBatchInsert();

        }

        #endregion 公共方法
        /// <summary>
        /// Releases the designer container's components when disposing explicitly, then lets the
        /// base release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmClearupDoc));
            this.toolBar_DisposalDoc = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButton_SelectJour = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_SelectAsset = new System.Windows.Forms.ToolStripButton();
            this.mainMenu_DisposalDoc = new Sylelin.UI.PanMenuStrip();
            this.ToolStripMenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectJour = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ImpData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectAsset = new System.Windows.Forms.ToolStripMenuItem();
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
            this.toolBar_DisposalDoc.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolBar_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4,
            this.toolBarButton_SelectJour,
            this.toolBarButton_SelectAsset});
            this.toolBar_DisposalDoc.Location = new System.Drawing.Point(433, 306);
            this.toolBar_DisposalDoc.Name = "toolBar_DisposalDoc";
            this.toolBar_DisposalDoc.Size = new System.Drawing.Size(65, 31);
            this.toolBar_DisposalDoc.TabIndex = 7;
            this.toolBar_DisposalDoc.Tag = "1";
            this.toolBar_DisposalDoc.Text = "toolStrip1";
            this.toolBar_DisposalDoc.Visible = false;
            this.toolBar_DisposalDoc.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_DisposalDoc_ItemClicked);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // toolBarButton_SelectJour
            // 
            this.toolBarButton_SelectJour.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectJour.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_SelectJour.Image")));
            this.toolBarButton_SelectJour.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectJour.Name = "toolBarButton_SelectJour";
            this.toolBarButton_SelectJour.Size = new System.Drawing.Size(28, 28);
            this.toolBarButton_SelectJour.Tag = "SelectClearupJour";
            this.toolBarButton_SelectJour.Text = "清理数据";
            this.toolBarButton_SelectJour.ToolTipText = "选择清理台帐数据";
            // 
            // toolBarButton_SelectAsset
            // 
            this.toolBarButton_SelectAsset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectAsset.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_SelectAsset.Image")));
            this.toolBarButton_SelectAsset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectAsset.Name = "toolBarButton_SelectAsset";
            this.toolBarButton_SelectAsset.Size = new System.Drawing.Size(28, 28);
            this.toolBarButton_SelectAsset.Tag = "SelectAsset";
            this.toolBarButton_SelectAsset.Text = "报废数据";
            this.toolBarButton_SelectAsset.ToolTipText = "选择报废台帐数据";
            // 
            // mainMenu_DisposalDoc
            // 
            this.mainMenu_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_File,
            this.操作ToolStripMenuItem,
            this.ToolStripMenuItem_view});
            this.mainMenu_DisposalDoc.Location = new System.Drawing.Point(0, 24);
            this.mainMenu_DisposalDoc.Name = "mainMenu_DisposalDoc";
            this.mainMenu_DisposalDoc.Size = new System.Drawing.Size(931, 24);
            this.mainMenu_DisposalDoc.TabIndex = 8;
            this.mainMenu_DisposalDoc.Visible = false;
            // 
            // ToolStripMenuItem_File
            // 
            this.ToolStripMenuItem_File.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.ToolStripMenuItem_File.MergeIndex = 0;
            this.ToolStripMenuItem_File.Name = "ToolStripMenuItem_File";
            this.ToolStripMenuItem_File.Size = new System.Drawing.Size(59, 20);
            this.ToolStripMenuItem_File.Text = "文件(&F)";
            // 
            // 操作ToolStripMenuItem
            // 
            this.操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_SelectJour,
            this.menuItem_ImpData,
            this.menuItem_SelectAsset,
            this.menuItem_SelectEqui,
            this.menuItem_ViewEqui});
            this.操作ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.操作ToolStripMenuItem.MergeIndex = 1;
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
            this.menuItem_SelectJour.Tag = "SelectScrapJour";
            this.menuItem_SelectJour.Text = "选择报废台帐数据(&J)";
            // 
            // menuItem_ImpData
            // 
            this.menuItem_ImpData.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_ImpData.MergeIndex = 401;
            this.menuItem_ImpData.Name = "menuItem_ImpData";
            this.menuItem_ImpData.Size = new System.Drawing.Size(184, 22);
            this.menuItem_ImpData.Tag = "ImpData";
            this.menuItem_ImpData.Text = "导入处置资产(&I)";
            // 
            // menuItem_SelectAsset
            // 
            this.menuItem_SelectAsset.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_SelectAsset.MergeIndex = 403;
            this.menuItem_SelectAsset.Name = "menuItem_SelectAsset";
            this.menuItem_SelectAsset.Size = new System.Drawing.Size(184, 22);
            this.menuItem_SelectAsset.Tag = "SelectAsset";
            this.menuItem_SelectAsset.Text = "选择资产台帐数据(&B)";
            // 
            // menuItem_SelectEqui
            // 
            this.menuItem_SelectEqui.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_SelectEqui.MergeIndex = 404;
            this.menuItem_SelectEqui.Name = "menuItem_SelectEqui";
            this.menuItem_SelectEqui.Size = new System.Drawing.Size(184, 22);
            this.menuItem_SelectEqui.Tag = "SelectEqui";
            this.menuItem_SelectEqui.Text = "选择设备(&E)";
            // 
            // menuItem_ViewEqui
            // 
            this.menuItem_ViewEqui.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_ViewEqui.MergeIndex = 405;
            this.menuItem_ViewEqui.Name = "menuItem_ViewEqui";
            this.menuItem_ViewEqui.Size = new System.Drawing.Size(184, 22);
            this.menuItem_ViewEqui.Tag = "ViewEqui";
            this.menuItem_ViewEqui.Text = "查看处置设备(&V)";
            // 
            // ToolStripMenuItem_view
            // 
            this.ToolStripMenuItem_view.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.ToolStripMenuItem_view.MergeIndex = 2;
            this.ToolStripMenuItem_view.Name = "ToolStripMenuItem_view";
            this.ToolStripMenuItem_view.Size = new System.Drawing.Size(59, 20);
            this.ToolStripMenuItem_view.Text = "视图(&V)";
            // 
            // FrmAmClearupDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 642);
            this.Controls.Add(this.mainMenu_DisposalDoc);
            this.Controls.Add(this.toolBar_DisposalDoc);
            this.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip = this.mainMenu_DisposalDoc;
            this.Name = "FrmAmClearupDoc";
            this.Text = "资产清理";
            this.Load += new System.EventHandler(this.FormAssetDisposalDoc_load);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.Controls.SetChildIndex(this.toolBar_DisposalDoc, 0);
            this.Controls.SetChildIndex(this.mainMenu_DisposalDoc, 0);
            this.toolBar_DisposalDoc.ResumeLayout(false);
            this.toolBar_DisposalDoc.PerformLayout();
            this.mainMenu_DisposalDoc.ResumeLayout(false);
            this.mainMenu_DisposalDoc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
