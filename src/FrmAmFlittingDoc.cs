/*
 * Builds a document form on DocBase that fills the document's item grid with asset rows from four
 * sources: an import dialog, an asset lookup, equipment linked through FrmLinkEqui, and a lookup
 * of journal entries. Each path first calls CheckDoc so the header panel panRelGradeDict1 holds a
 * record in an editable state, reads the header OID and inserts rows through ItemGrid.InsertRow.
 * Most paths skip an asset already present by asset_OID, and BeforeSave checks the whole grid
 * again for duplicates. Equipment links chosen in FrmLinkEqui are held in linkEquiGrid until the
 * header's AfterSave writes them with the header OID; header insert and delete discard them. Menu
 * items and toolbar buttons carry a Tag that DoOperation maps, lowercased, to the matching action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sylelin.UI;
using Sylelin.UI.Base;
using Sylelin.UI.Controls;
using System.Xml;
using System.Data;
using Sylelin;

namespace BeldaNia.UI.Disposal
{
    /// <summary>
    /// panRelGradeDict1, ItemGrid, imageList1, mainMenu_DocBase, DocHandle and defaultValues are
    /// used here but not declared here, so they come from DocBase.
    /// </summary>
    public class FrmAmFlittingDoc : DocBase
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This one value goes to every dialog the form opens: the import form's DisposalID, the
        /// import query tag and each FrmLinkEqui's DisposalType.
        /// </summary>
        private string disposalType = "9504";      
        /// <summary>
        /// Holds the link grid from the last FrmLinkEqui dialog confirmed with OK. Its Data is
        /// handed back as InitData to the next dialog so earlier links are kept. SaveLinkEqui
        /// writes it out once the header is saved, and it is reset to null after that save, after a
        /// header insert and after a header delete.
        /// </summary>
        private PanEntityDataGridView linkEquiGrid = null;
        private PanMenuStrip mainMenu_DisposalDoc;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ToolStripMenuItem 操作ToolStripMenuItem;
        private ToolStripMenuItem menuItem_ImpData;
        private ToolStripMenuItem menuItem_SelectAsset;
        private ToolStripMenuItem menuItem_ViewEqui;
        private ToolStripMenuItem menuItem_SelectEqui;
        private ToolStrip toolBar_DisposalDoc;
        private ToolStripButton toolBarButton_ImpData;
        private ToolStripButton toolBarButton_SelectAsset;
        private ToolStripButton toolBarButton_SelectEqui;
        private ToolStripButton toolBarButton_ViewEqui;
        private ToolStripSeparator toolStripSeparator4;

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmFlittingDoc));
            this.mainMenu_DisposalDoc = new Sylelin.UI.PanMenuStrip();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ImpData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectAsset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectEqui = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ViewEqui = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBar_DisposalDoc = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButton_SelectAsset = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_ImpData = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_SelectEqui = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_ViewEqui = new System.Windows.Forms.ToolStripButton();
            this.mainMenu_DisposalDoc.SuspendLayout();
            this.toolBar_DisposalDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 24);
            this.panRelGradeDict1.Size = new System.Drawing.Size(931, 618);
            this.panRelGradeDict1.AfterDelete += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterDelete);
            this.panRelGradeDict1.AfterSave += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterSave);
            this.panRelGradeDict1.BeforeSave += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforeSave);
            this.panRelGradeDict1.BeforePass += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforePass);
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
            this.imageList1.Images.SetKeyName(10, "Tree.ico");
            this.imageList1.Images.SetKeyName(11, "Tree.ico");
            // 
            // mainMenu_DisposalDoc
            // 
            this.mainMenu_DisposalDoc.Dock = System.Windows.Forms.DockStyle.None;
            this.mainMenu_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.操作ToolStripMenuItem});
            this.mainMenu_DisposalDoc.Location = new System.Drawing.Point(1, 100);
            this.mainMenu_DisposalDoc.Name = "mainMenu_DisposalDoc";
            this.mainMenu_DisposalDoc.Size = new System.Drawing.Size(67, 24);
            this.mainMenu_DisposalDoc.TabIndex = 0;
            this.mainMenu_DisposalDoc.Visible = false;
            this.mainMenu_DisposalDoc.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainMenu_DisposalDoc_ItemClicked);
            // 
            // 操作ToolStripMenuItem
            // 
            this.操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            // menuItem_ImpData
            // 
            this.menuItem_ImpData.Name = "menuItem_ImpData";
            this.menuItem_ImpData.Size = new System.Drawing.Size(184, 22);
            this.menuItem_ImpData.Tag = "ImpData";
            this.menuItem_ImpData.Text = "导入处置资产(&I)";
            this.menuItem_ImpData.Click += new System.EventHandler(this.menuItem_ImpData_Click);
            // 
            // menuItem_SelectAsset
            // 
            this.menuItem_SelectAsset.Name = "menuItem_SelectAsset";
            this.menuItem_SelectAsset.Size = new System.Drawing.Size(184, 22);
            this.menuItem_SelectAsset.Tag = "SelectAsset";
            this.menuItem_SelectAsset.Text = "选择资产台帐数据(&B)";
            this.menuItem_SelectAsset.Click += new System.EventHandler(this.menuItem_SelectAsset_Click);
            // 
            // menuItem_SelectEqui
            // 
            this.menuItem_SelectEqui.Name = "menuItem_SelectEqui";
            this.menuItem_SelectEqui.Size = new System.Drawing.Size(184, 22);
            this.menuItem_SelectEqui.Tag = "SelectEqui";
            this.menuItem_SelectEqui.Text = "选择设备(&E)";
            this.menuItem_SelectEqui.Visible = false;
            this.menuItem_SelectEqui.Click += new System.EventHandler(this.menuItem_SelectEqui_Click);
            // 
            // menuItem_ViewEqui
            // 
            this.menuItem_ViewEqui.Name = "menuItem_ViewEqui";
            this.menuItem_ViewEqui.Size = new System.Drawing.Size(184, 22);
            this.menuItem_ViewEqui.Tag = "ViewEqui";
            this.menuItem_ViewEqui.Text = "查看处置设备(&V)";
            this.menuItem_ViewEqui.Visible = false;
            this.menuItem_ViewEqui.Click += new System.EventHandler(this.menuItem_ViewEqui_Click);
            // 
            // toolBar_DisposalDoc
            // 
            this.toolBar_DisposalDoc.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar_DisposalDoc.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4,
            this.toolBarButton_SelectAsset,
            this.toolBarButton_ImpData,
            this.toolBarButton_SelectEqui,
            this.toolBarButton_ViewEqui});
            this.toolBar_DisposalDoc.Location = new System.Drawing.Point(84, 79);
            this.toolBar_DisposalDoc.Name = "toolBar_DisposalDoc";
            this.toolBar_DisposalDoc.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBar_DisposalDoc.Size = new System.Drawing.Size(132, 25);
            this.toolBar_DisposalDoc.TabIndex = 3;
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
            // toolBarButton_SelectAsset
            // 
            this.toolBarButton_SelectAsset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectAsset.Image = global::BeldaNia.UI.Disposal.Properties.Resources.batAdd16;
            this.toolBarButton_SelectAsset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectAsset.Name = "toolBarButton_SelectAsset";
            this.toolBarButton_SelectAsset.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_SelectAsset.Tag = "SelectAsset";
            this.toolBarButton_SelectAsset.Text = "资产数据";
            this.toolBarButton_SelectAsset.ToolTipText = "选择资产台帐数据";
            // 
            // toolBarButton_ImpData
            // 
            this.toolBarButton_ImpData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_ImpData.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_ImpData.Image")));
            this.toolBarButton_ImpData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_ImpData.Name = "toolBarButton_ImpData";
            this.toolBarButton_ImpData.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_ImpData.Tag = "ImpData";
            this.toolBarButton_ImpData.Text = "导入资产";
            this.toolBarButton_ImpData.ToolTipText = "从盘点结果或数据收集导入资产";
            // 
            // toolBarButton_SelectEqui
            // 
            this.toolBarButton_SelectEqui.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectEqui.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_SelectEqui.Image")));
            this.toolBarButton_SelectEqui.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectEqui.Name = "toolBarButton_SelectEqui";
            this.toolBarButton_SelectEqui.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_SelectEqui.Tag = "SelectEqui";
            this.toolBarButton_SelectEqui.Text = "选择设备";
            this.toolBarButton_SelectEqui.ToolTipText = "选择设备";
            this.toolBarButton_SelectEqui.Visible = false;
            // 
            // toolBarButton_ViewEqui
            // 
            this.toolBarButton_ViewEqui.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_ViewEqui.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_ViewEqui.Image")));
            this.toolBarButton_ViewEqui.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_ViewEqui.Name = "toolBarButton_ViewEqui";
            this.toolBarButton_ViewEqui.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_ViewEqui.Tag = "ViewEqui";
            this.toolBarButton_ViewEqui.Text = "处置设备";
            this.toolBarButton_ViewEqui.ToolTipText = "查看处置设备";
            this.toolBarButton_ViewEqui.Visible = false;
            // 
            // FrmAmFlittingDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(931, 642);
            this.Controls.Add(this.toolBar_DisposalDoc);
            this.Controls.Add(this.mainMenu_DisposalDoc);
            this.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip = this.mainMenu_DisposalDoc;
            this.Name = "FrmAmFlittingDoc";
            this.Text = "FrmAmFlittingDoc";
            this.Load += new System.EventHandler(this.FrmAmFlittingDoc_load);
            this.Controls.SetChildIndex(this.mainMenu_DisposalDoc, 0);
            this.Controls.SetChildIndex(this.toolBar_DisposalDoc, 0);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.mainMenu_DisposalDoc.ResumeLayout(false);
            this.mainMenu_DisposalDoc.PerformLayout();
            this.toolBar_DisposalDoc.ResumeLayout(false);
            this.toolBar_DisposalDoc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        /// <summary>
        /// InitializeComponent must run first, because the menu items, toolbar buttons and menu
        /// strip passed to the base here are created inside it.
        /// </summary>
        public FrmAmFlittingDoc()
        {
            InitializeComponent();
            this.RegisterSubmitMenu(menuItem_ImpData);
            this.RegisterSubmitMenu(menuItem_SelectAsset);
            this.RegisterSubmitToolBar(this.toolBarButton_ImpData);
            this.RegisterSubmitToolBar(this.toolBarButton_SelectAsset);

            // Only the import and asset-selection items are registered through RegisterSubmitMenu
            // and RegisterSubmitToolBar; the equipment items are not passed to them.
            this.SelfToolBar = this.toolBar_DisposalDoc;
            this.CreateMenuTemplate(mainMenu_DisposalDoc);
        }

        private void FrmAmFlittingDoc_load(object sender, EventArgs e)
        {
            // At load, the hidden menu strip's 操作 menu is merged into the base form's menu, and
            // then the form's own toolbar is refreshed.
            PanMenuStripManager.Merge(this.mainMenu_DocBase, this.mainMenu_DisposalDoc, false);
            this.RefishSelfToolBar();
        }

        /// <summary>
        /// The grid handlers are attached, and the asset-selection menu item, its toolbar button
        /// and the separator before it are shown, only for the checking and approving categories.
        /// Every other category hides those three items.
        /// </summary>
        public override void RefreshDocByFuncCate(FuncCate cate)
        {
            base.RefreshDocByFuncCate(cate);
            if (cate == FuncCate.checking || cate == FuncCate.approving)
            {
                // When ItemGrid is null, no handlers are attached, but the visibility line below
                // still runs.
                if (this.ItemGrid != null)
                {
                    // Each handler is taken off before it is added, so repeated calls with checking
                    // or approving attach it once.
                    this.ItemGrid.CellDoubleClick -= new DataGridViewCellEventHandler(itemGrid_CellDoubleClick);
                    this.ItemGrid.BeforeDelete -= new BeforeHandle(itemGrid_BeforeDelete);
                    this.ItemGrid.AfterDelete -= new AfterHandel(itemGrid_AfterDelete);
                    this.ItemGrid.CellDoubleClick += new DataGridViewCellEventHandler(itemGrid_CellDoubleClick);
                    this.ItemGrid.BeforeDelete += new BeforeHandle(itemGrid_BeforeDelete);
                    this.ItemGrid.AfterDelete += new AfterHandel(itemGrid_AfterDelete);
                }
            }
            // The chained assignment gives all three Visible properties the same bool, which is
            // true only for checking or approving.
            menuItem_SelectAsset.Visible = toolStripSeparator4.Visible = toolBarButton_SelectAsset.Visible = cate == FuncCate.checking || cate == FuncCate.approving;
        }

        /// <summary>
        /// Rows can arrive by two routes. The dialog calls InsertDisDocData through RefreshADData
        /// with XML data, and when the dialog closes with OK its selected rows go to
        /// InsertAssetDisData. The dialog is disposed in either case, unless an exception is thrown
        /// first.
        /// </summary>
        private void ImportCheckAsset()
        {
	        //准备数据
            if (!CheckDoc())
                return;

            FrmAssetDisposalImport frm = new FrmAssetDisposalImport();

            // With disposalType as it is, queryConn becomes
            // "<IMPORTEDNOTEID-OID>9504</IMPORTEDNOTEID-OID>".
            frm.queryConn = "<IMPORTEDNOTEID-OID>" + disposalType + "</IMPORTEDNOTEID-OID>";
            frm.RefreshADData = new FrmAssetDisposalImport.RefreshAssetDisposalData(InsertDisDocData);
            frm.DisposalID = disposalType;
            frm.GsberID = "";
            frm.UseDept = "";

            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.InsertAssetDisData(frm.CheckResultDataBySelect);
            }
            frm.Dispose();
        }

        /// <summary>
        /// Splits the selected rows into two groups. A row with a non-blank equi_no is copied into
        /// equiCollection for the equipment dialog. Any other row becomes an item row, unless its
        /// ASSET_ID is already in the grid. A null collection or a missing ItemGrid ends the method
        /// before anything is added.
        /// </summary>
        private void InsertAssetDisData(DataSelectionResultCollection checkDataRows)
        {
            if (checkDataRows == null)
                return;
            //取得盘点单 OID
            string docId = this.panRelGradeDict1.GetValueByName("OID");
            if (this.ItemGrid == null)
                return;
            DataSelectionResultCollection equiCollection = new DataSelectionResultCollection();
            foreach (DataSelectionResult r in checkDataRows)
            {
                DataRowView rv = (DataRowView)r.Tag;
                //若是设备
                if (!string.IsNullOrEmpty(rv["equi_no"].ToString().Trim()))
                {
                    DataSelectionResult result = new DataSelectionResult();
                    result.OID = r.OID;
                    result.No = r.No;
                    result.Name = r.Name;
                    result.Tag = r.Tag;
                    equiCollection.Add(result);
                }
                else
                {
                    // The duplicate check runs before each insert, so an asset that is already
                    // listed, or that is picked twice, ends up as one row.
                    if (!this.AllowInsertAsset(rv["ASSET_ID"].ToString()))
                        continue;
                    DataRow row = this.ItemGrid.InsertRow();
                    row["doc-OID"] = docId;
                    row["OID"] = 0;
                    row["asset_OID"] = rv["ASSET_ID"].ToString();
                    row["asset_No"] = rv["ANLN1"].ToString();
                    row["asset_No2"] = rv["ANLN2"].ToString();
                    row["asset_Name"] = rv["TXT50"].ToString();
                    row["asset_cost_center_No"] = rv["KOSTL-No"].ToString();
                    row["asset_cost_center_Name"] = rv["KOSTL-Name"].ToString();
                    row["asset_TXA50"] = rv["TXA50"].ToString();
                    row["asset_HERST"] = rv["HERST"].ToString();
                    row["asset_AKTIV"] = rv["AKTIV"].ToString();
                    row["asset_NDJAR"] = rv["NDJAR"].ToString();
                    row["ysynx"] = rv["YSYNX"].ToString();
                    row["zcyz"] = rv["ZCYZ"].ToString();
                    row["zcljzj"] = rv["ZCLJZJ"].ToString();
                    row["zcjz"] = rv["JZ"].ToString();
                    row["ytjzzb"] = rv["ZCJZ"].ToString();
                    row["zmje"] = rv["ZCJE"].ToString();
                    row["zcyzj"] = rv["YZJ"].ToString();
                    // Of the paths that fill the grid, only this import path sets jour_id; the
                    // XML, lookup and link paths leave it unset.
                    row["jour_id"] = rv["OID"].ToString();
                    row["asset_USEDEPT_OID"] = rv["CurrUseDept-OID"].ToString();
                    row["asset_GSBER_OID"] = rv["GSBER-OID"].ToString();
                    row["sl"] = rv["sl"].ToString();
                }
            }
            //如果存在设备，弹出设备窗口给用户选择设备
            if (equiCollection.Count > 0)
            {
                FrmLinkEqui linkForm = new FrmLinkEqui();

                linkForm.DisposalType = disposalType;
                linkForm.docId = docId;
                // Passing the earlier link data as InitData keeps the links from previous dialogs,
                // so the dialog adds to them rather than starting empty.
                if (this.linkEquiGrid != null)
                    linkForm.InitData = this.linkEquiGrid.Data;
                linkForm.DataSource = "check_plan";
                linkForm.InitSelectedDatas = equiCollection;
                // If the dialog is cancelled, the previous linkEquiGrid stays and no asset rows
                // are added for the equipment.
                if (linkForm.ShowDialog() == DialogResult.OK)
                {
                    // The grid is taken from the closed dialog and kept until SaveLinkEqui writes
                    // it after the header is saved.
                    this.linkEquiGrid = linkForm.gridAsset;                    
                    //添加关联设备的资产项目
                    this.AddAssetByLinkEqui();
                }
            }
        }

 
        /// <summary>
        /// Returns the cell's text, or an empty string when the cell value is null. A DBNull value
        /// also gives an empty string, through ToString.
        /// </summary>
        private string GetGridViewRowValue(DataGridViewRow curRow, string colName)
        {
            if (curRow.Cells[colName].Value!=null)
                return curRow.Cells[colName].Value.ToString();
            return string.Empty;
        }

        /// <summary>
        /// Receives the import dialog's XML and walks the child nodes of docData in order. A node
        /// with a non-empty equi-OID becomes an equipment selection, with the node itself kept as
        /// Tag. Any other node becomes an item row keyed by asset-OID. The equipment dialog then
        /// runs as in InsertAssetDisData, except that DataSource is "data_collect".
        /// </summary>
        private void InsertDisDocData(XmlNode docData)
        {
            if (docData == null)
                return;
            //取得盘点单 OID
            string docId = this.panRelGradeDict1.GetValueByName("OID");
            
            if (this.ItemGrid == null)
                return;
            DataSelectionResultCollection equiCollection = new DataSelectionResultCollection();
            XmlNode child = docData.FirstChild;
            while (child != null)
            {
                // The equipment test comes first, so a node that has both equi-OID and asset-OID
                // is treated only as equipment and never adds an asset row directly.
                if (!string.IsNullOrEmpty(GetXmlNodeInnerText(child, "equi-OID")))
                {
                    DataSelectionResult r = new DataSelectionResult();
                    // long.Parse throws on a non-numeric equi-OID. That ends the walk, and rows
                    // already inserted stay in the grid.
                    r.OID = long.Parse(GetXmlNodeInnerText(child, "equi-OID"));
                    r.No = GetXmlNodeInnerText(child, "equi-No");
                    r.Name = GetXmlNodeInnerText(child, "equi-Name");
                    r.Tag = child;
                    equiCollection.Add(r);
                    // Each branch must move to NextSibling before continue; otherwise the while
                    // loop would test the same node again forever.
                    child = child.NextSibling;
                    continue;
                }

                if (!this.AllowInsertAsset(GetXmlNodeInnerText(child, "asset-OID")))
                {
                    child = child.NextSibling;
                    continue;
                }
                DataRow row = this.ItemGrid.InsertRow();
                row["doc-OID"] = docId;
                row["OID"] = 0;
                // A missing child element gives an empty string through GetXmlNodeInnerText, so
                // the item row gets an empty field rather than an error.
                row["asset_OID"] = GetXmlNodeInnerText(child, "asset-OID");
                row["asset_No"] = GetXmlNodeInnerText(child, "asset-No");
                row["asset_Name"] = GetXmlNodeInnerText(child, "asset-Name");
                row["asset_No2"] = GetXmlNodeInnerText(child, "asset-No2");
                row["asset_cost_center_No"] = GetXmlNodeInnerText(child, "kostl-No");
                row["asset_cost_center_Name"] = GetXmlNodeInnerText(child, "kostl-Name");
                row["asset_TXA50"] = GetXmlNodeInnerText(child, "asset-TXA50");
                row["asset_HERST"] = GetXmlNodeInnerText(child, "asset-HERST");
                row["asset_AKTIV"] = GetXmlNodeInnerText(child, "asset-AKTIV");
                row["asset_NDJAR"] = GetXmlNodeInnerText(child, "asset-NDJAR");
                row["ysynx"] = GetXmlNodeInnerText(child, "ysynx");
                row["zcyz"] = GetXmlNodeInnerText(child, "zcyz");
                row["zcljzj"] = GetXmlNodeInnerText(child, "zcljzj");
                row["zcjz"] = GetXmlNodeInnerText(child, "zcjz");
                row["ytjzzb"] = GetXmlNodeInnerText(child, "ytjzzb");
                row["zmje"] = GetXmlNodeInnerText(child, "zmje");
                row["zcyzj"] = GetXmlNodeInnerText(child, "zcyzj");
                row["asset_USEDEPT_OID"] = GetXmlNodeInnerText(child, "UseDept-OID");
                row["asset_GSBER_OID"] = GetXmlNodeInnerText(child, "GSBER-OID");
                row["sl"] = GetXmlNodeInnerText(child, "sl");

                child = child.NextSibling;
            }
            //如果存在设备，弹出设备窗口给用户选择设备
            if (equiCollection.Count > 0)
            {
                FrmLinkEqui linkForm = new FrmLinkEqui();

                linkForm.DisposalType = disposalType;
                linkForm.docId = docId;
                if (this.linkEquiGrid != null)
                    linkForm.InitData = this.linkEquiGrid.Data;
                linkForm.DataSource = "data_collect";
                linkForm.InitSelectedDatas = equiCollection;
                if (linkForm.ShowDialog() == DialogResult.OK)
                {
                    this.linkEquiGrid = linkForm.gridAsset;
                    //添加关联设备的资产项目
                    this.AddAssetByLinkEqui();
                }
            }
        }

        /// <summary>
        /// Evaluates xnName as an XPath relative to xn and returns the InnerText of the first
        /// match, or an empty string when nothing matches. For example,
        /// &lt;row&gt;&lt;sl&gt;3&lt;/sl&gt;&lt;/row&gt; with "sl" returns "3". The query runs
        /// twice, and a null xn throws.
        /// </summary>
        public static string GetXmlNodeInnerText(XmlNode xn, string xnName)
        {
            if (xn.SelectSingleNode(xnName) == null)
                return "";
            return xn.SelectSingleNode(xnName).InnerText;
        }

        /// <summary>
        /// 检查头界面并初始化行记录
        /// </summary>
        /// <returns>是否通过检查</returns>
        private bool CheckDoc()
        {
            // An empty header grid gets a new header record through Insert. A header in Browse
            // state is switched to Modify, and any other state is left alone. The method returns
            // true on every path, so the callers' early returns never fire.
            if (!(this.panRelGradeDict1.panGridlRelGradeDict.Rows.Count > 0))
                this.panRelGradeDict1.Insert();
            else
            {
                if (this.panRelGradeDict1.panDictCard.CardState == State.Browse)
                    this.panRelGradeDict1.Modify();
            }
            return true;
        }

        /// <summary>
        /// The grid's default view is copied to a new table before filtering, so setting RowFilter
        /// does not change what the grid displays. Because the copy is taken from DefaultView, rows
        /// hidden by a filter on that view are not checked. For example, assetId "123" builds the
        /// filter "[asset_OID] = 123", and one match is enough to return false.
        /// </summary>
        private bool AllowInsertAsset(string assetId)
        {
            DataView dv = this.ItemGrid.Data.DefaultView.ToTable().DefaultView;
            // assetId is put into the filter without quotes, so the comparison follows the column
            // type.
            dv.RowFilter = "[asset_OID] = " + assetId;
            if (dv.Count >= 1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Needs both ItemGrid and a header record. It runs the "SelectAssetForDisposal" lookup
        /// with an extra filter and maps that lookup's own column names (No, Name, used_years,
        /// ZCYZJ, MENGE) into the same item columns the import paths fill.
        /// </summary>
        private void SelectAsset()
        {
            if (this.ItemGrid == null || !CheckDoc())
                return;
            //添加过滤条件，屏蔽已经处置的资产
            string filter = "  and not exists (select asset_id from am_flitting_jour  where data_status = 1 and asset_id= [OID]) ";
            //准备数据
            DataSelectionResultCollection checkDataRows = DataSelectionHelper.GetDataSelectionResult("SelectAssetForDisposal", filter);            
            if (checkDataRows == null) return;
            //取得盘点单OID
            string docId = this.panRelGradeDict1.GetValueByName("OID");
            // BatchInsert is set and BeforeBatchInsert called before the loop, and
            // AfterBatchInsert is called after it; new inserts belong inside this bracket. An
            // exception in the loop skips AfterBatchInsert.
            this.ItemGrid.BatchInsert = true;
            this.ItemGrid.BeforeBatchInsert();
            foreach (DataSelectionResult r in checkDataRows)
            {
                DataRowView rv = (DataRowView)r.Tag;
                if (!this.AllowInsertAsset(rv["OID"].ToString()))
                    continue;
                DataRow row = this.ItemGrid.InsertRow();
                row["doc-OID"] = docId;
                row["OID"] = 0;
                row["asset_OID"] = rv["OID"].ToString();
                row["asset_No"] = rv["No"].ToString();
                row["asset_No2"] = rv["ANLN2"].ToString();
                row["asset_Name"] = rv["Name"].ToString();
                row["asset_cost_center_No"] = rv["KOSTL-No"].ToString();
                row["asset_cost_center_Name"] = rv["KOSTL-Name"].ToString();
                row["asset_TXA50"] = rv["TXA50"].ToString();
                row["asset_HERST"] = rv["HERST"].ToString();
                row["asset_AKTIV"] = rv["AKTIV"].ToString();
                row["asset_NDJAR"] = rv["NDJAR"].ToString();
                row["ysynx"] = rv["used_years"].ToString();
                row["zcyz"] = rv["ZCYZ"].ToString();
                row["zcljzj"] = rv["ZCLJZJ"].ToString();
                row["zcjz"] = rv["JZ"].ToString();
                row["ytjzzb"] = rv["ZCJZ"].ToString();
                row["zmje"] = rv["ZCJE"].ToString();
                row["zcyzj"] = rv["ZCYZJ"].ToString();
                row["asset_USEDEPT_OID"] = rv["UseDept-OID"].ToString();
                row["asset_GSBER_OID"] = rv["GSBER-OID"].ToString();
                row["sl"] = rv["MENGE"].ToString();               
            }

            this.ItemGrid.AfterBatchInsert();          
        }
        /// <summary>
        /// Picks equipment from the "PMSAP_EQUI" lookup and passes the picks to FrmLinkEqui as
        /// InitSelectedDatas, without setting a DataSource. A cancelled lookup returns null and
        /// opens no dialog.
        /// </summary>
        private void SelectEqui()
        {                           
            //检查头记录
            if (!CheckDoc())
                return;
            //准备数据
            DataSelectionResultCollection checkDataRows = DataSelectionHelper.GetDataSelectionResult("PMSAP_EQUI");
            if (checkDataRows == null)
                return;
            //取得盘点单OID
            string docId = this.panRelGradeDict1.GetValueByName("OID");
            FrmLinkEqui linkForm = new FrmLinkEqui();

            linkForm.DisposalType = disposalType;
            linkForm.docId = docId;
            if (this.linkEquiGrid != null)
                linkForm.InitData = this.linkEquiGrid.Data;
            linkForm.InitSelectedDatas = checkDataRows;
            if (linkForm.ShowDialog() == DialogResult.OK)
            {
                this.linkEquiGrid = linkForm.gridAsset;

                //添加关联设备的资产项目
                this.AddAssetByLinkEqui();
            }            
        }

        /// <summary>
        /// Opens FrmLinkEqui with only the links chosen earlier and no new selection. Confirming it
        /// still replaces linkEquiGrid and adds any missing assets.
        /// </summary>
        private void ViewEqui()
        {
            //检查头记录
            if (!CheckDoc())
                return;
            //准备数据
            //取得盘点单OID
            string docId = this.panRelGradeDict1.GetValueByName("OID");
            FrmLinkEqui linkForm = new FrmLinkEqui();
            linkForm.DisposalType = disposalType;
            linkForm.docId = docId;
            if (this.linkEquiGrid != null)
                linkForm.InitData = this.linkEquiGrid.Data;
            if (linkForm.ShowDialog() == DialogResult.OK)
            {
                this.linkEquiGrid = linkForm.gridAsset;
                //添加关联设备的资产项目
                this.AddAssetByLinkEqui();
            }            
        }

        /// <summary>
        /// Copies the link rows that pass InitRowFilter, keeps one row per asset-OID, then inserts
        /// each asset not already in the item grid. For example, links E1 to asset 10, E2 to asset
        /// 10 and E3 to asset 11 give two rows, for assets 10 and 11.
        /// </summary>
        private void AddAssetByLinkEqui()
        {
            //必须使用复制的数据
            this.linkEquiGrid.Data.DefaultView.RowFilter = linkEquiGrid.InitRowFilter;

            DataTable srcTable = this.linkEquiGrid.Data.DefaultView.ToTable().Copy();
            DataTable destTable = srcTable.Clone();
            foreach (DataRow srcRow in srcTable.Rows)
            {
                string assetId = srcRow["asset-OID"].ToString();
                // The filter on destTable's view is replaced on each pass, so Count reflects only
                // the current asset-OID among the rows imported so far.
                destTable.DefaultView.RowFilter = "[asset-OID] = " + assetId;
                if (destTable.DefaultView.Count == 0)
                    destTable.ImportRow(srcRow);
            }
            //取得盘点单OID
            string docId = this.panRelGradeDict1.GetValueByName("OID");
            //添加关联设备的资产项目
            foreach(DataRow r in destTable.Rows)
            {
                string assetId = r["asset-OID"].ToString();
                if (!this.AllowInsertAsset(assetId))
                    continue;
                DataRow row = this.ItemGrid.InsertRow();
                row["doc-OID"] = docId;
                row["OID"] = 0;
                row["asset_OID"] = r["asset-OID"].ToString();
                row["asset_No"] = r["asset-No"].ToString();
                row["asset_No2"] = r["asset-ANLN2"].ToString();
                row["asset_Name"] = r["asset-Name"].ToString();
                row["asset_cost_center_No"] = r["asset-cost_center-No"].ToString();
                row["asset_cost_center_Name"] = r["asset-cost_center-Name"].ToString();
                row["asset_TXA50"] = r["asset-TXA50"].ToString();
                row["asset_HERST"] = r["asset-HERST"].ToString();
                row["asset_AKTIV"] = r["asset-AKTIV"].ToString();
                row["asset_NDJAR"] = r["asset-NDJAR"].ToString();
                row["ysynx"] = r["asset-YSYNX"].ToString();
                row["zcyz"] = r["asset-ZCYZ"].ToString();
                row["zcljzj"] = r["asset-ZCLJZJ"].ToString();
                row["zcjz"] = r["asset-JZ"].ToString();
                row["ytjzzb"] = r["asset-ZCJZ"].ToString();
                row["zmje"] = r["asset-ZCJE"].ToString();
                row["zcyzj"] = r["asset-ZCYZJ"].ToString();
                row["asset_USEDEPT_OID"] = r["asset-USEDEPT-OID"].ToString();
                row["asset_GSBER_OID"] = r["asset-GSBER-OID"].ToString();
                row["sl"] = r["asset-SL"].ToString();
                // EndEdit commits each new row; of the paths that fill the grid, only this one
                // calls it.
                row.EndEdit();
            }
        }

        /// <summary>
        /// Unlike AllowInsertAsset, this reads the displayed DataGridView cells rather than the
        /// data table, looking for a cell equal to jourID. An empty grid always allows the insert.
        /// </summary>
        private bool AllowInsertJour(string jourID)
        {
            if (this.ItemGrid.Rows.Count <= 0)
                return true;
            string jourIDValue = string.Empty;
            // The grid column's name is the data column db_jour_id with the grid's
            // ColumnNamePrefix put in front.
            string jourIDColumnName = this.ItemGrid.ColumnNamePrefix + "db_jour_id";
            foreach (DataGridViewRow row in this.ItemGrid.Rows)
            {
                jourIDValue = string.Empty;
                if (row.Cells[jourIDColumnName].Value != null)
                    jourIDValue = row.Cells[jourIDColumnName].Value.ToString();
                // Compares by the current culture. Cells with no value count as an empty string.
                if (string.Compare(jourID, jourIDValue) == 0)
                    return false;
            }
            return true;
        }

        //选择可以处置的调拨流水
        private void SelectFlittingJour()
        {
            // Unlike the other paths, doc-OID comes from DocHandle rather than the header's OID.
            // Duplicates are screened by source journal id rather than asset id, so two journal
            // entries for the same asset can both be added; BeforeSave then refuses to save until
            // one is removed.
            if (!CheckDoc())
                return;
            //准备数据
            string filter = "[data_status]=1 and (([finished]=0 and [status]=100) or [status] =101 )";
            DataSelectionResultCollection checkDataRows = DataSelectionHelper.GetDataSelectionResult("SelectFlittingJour", Sylelin.XmlUtil.FormatXmlText(filter));
            if (checkDataRows == null)
                return;
            string jourID = string.Empty;            
            this.ItemGrid.BatchInsert = true;
            this.ItemGrid.BeforeBatchInsert();
            foreach (DataSelectionResult r in checkDataRows)
            {
                DataRowView rv = (DataRowView)r.Tag;
                jourID = rv["OID"].ToString();
                if (!this.AllowInsertJour(jourID))
                    continue;
                DataRow row = this.ItemGrid.InsertRow();
                row["doc-OID"] = this.DocHandle;
                row["OID"] = 0;
                row["asset_OID"] = rv["ASSET_ID"].ToString();
                row["asset_No"] = rv["ANLN1"].ToString();
                row["asset_No2"] = rv["ANLN2"].ToString();
                row["asset_Name"] = rv["TXT50"].ToString();
                row["asset_cost_center_No"] = rv["kostl-No"].ToString();
                row["asset_cost_center_Name"] = rv["kostl-Name"].ToString();
                row["asset_TXA50"] = rv["TXA50"].ToString();
                row["asset_HERST"] = rv["HERST"].ToString();
                row["asset_AKTIV"] = rv["AKTIV"].ToString();                
                row["asset_NDJAR"] = rv["NDJAR"].ToString();
                row["ysynx"] = rv["ysynx"].ToString();
                row["zcyz"] = rv["zcyz"].ToString();
                row["zcljzj"] = rv["zcljzj"].ToString();
                row["zcjz"] = rv["jz"].ToString();
                row["ytjzzb"] = rv["zcjz"].ToString();
                row["zmje"] = rv["zcje"].ToString();
                row["zcyzj"] = rv["zcyzj"].ToString();
                row["sl"] = rv["sl"].ToString();
                row["asset_USEDEPT_OID"] = rv["USEDEPT-OID"].ToString();
                row["asset_GSBER_OID"] = rv["GSBER-OID"].ToString();

                // bfyy is filled only on this path; the other insert paths leave it unset.
                row["bfyy"] = rv["bfyy"].ToString();

                // Records the source journal id; AllowInsertJour uses it to stop the
                // same entry being added twice.
                row["db_jour_id"] = jourID;
            }

            this.ItemGrid.AfterBatchInsert();
        }

        /// <summary>
        /// Commits any pending cell edit first, then returns true as soon as any row's status is
        /// "1". An empty grid returns false. Grid row Index is used to index Data.DefaultView, so
        /// this relies on the two having the same order.
        /// </summary>
        private bool CheckApproveAsset()
        {
            this.ItemGrid.EndEdit();
            foreach (DataGridViewRow row in this.ItemGrid.Rows)
            {
                DataRowView rv = this.ItemGrid.Data.DefaultView[row.Index];                
                if (rv["status"].ToString() == "1")
                {
                    return true;
                }
            }
            return false;
        }

        #region 事件

        /// <summary>
        /// Returns true in every case.
        /// </summary>
        private bool panRelGradeDict1_BeforePass()
        {
            return true;
        }

        private void itemGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Set by itemGrid_BeforeDelete from the current row before the delete runs, and read by
        /// itemGrid_AfterDelete.
        /// </summary>
        private string deletedAssetId = "";

        private bool itemGrid_BeforeDelete()
        {
            this.deletedAssetId = this.ItemGrid.CurrentDataRow["asset_OID"].ToString();
            return true;
        }

        private void itemGrid_AfterDelete()
        {
            if (deletedAssetId == "")
                return;
        }

        #endregion
        
        #region 菜单和工具条

        /// <summary>
        /// Lowercases the Tag before dispatch, so Tag "SelectAsset" becomes the case "selectasset".
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }
        /// <summary>
        /// Items without a Tag, such as the separator, are ignored; the others are dispatched by
        /// their lowercased Tag.
        /// </summary>
        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null)
                return;
            this.DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }
        /// <summary>
        /// The case labels are the item Tags in lowercase. For example, Tag "ViewEqui" becomes
        /// "viewequi", which calls ViewEqui. A code with no matching case does nothing.
        /// </summary>
        private void DoOperation(string operCode)
        {
            switch (operCode)
            {
                case "impdata":
                    this.ImportCheckAsset();
                    break;
                case "selectasset":
                    this.SelectAsset();
                    break;
                case "selectequi":
                    this.SelectEqui();
                    break;
                case "viewequi":
                    this.ViewEqui();
                    break;
                case "selectscrapjour":
                    this.SelectFlittingJour();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Fills the applicant, creator and modifier fields from the logged-on user and today's
        /// date in yyyy-MM-dd form, and sets status to "1". The defaultValues nodes are applied
        /// afterwards, so a node named "status" overrides that "1". Each child node must carry name
        /// and value attributes; a node without them throws.
        /// </summary>
        private void panRelGradeDict1_AfterInsert()
        {
            //填充登陆默认值
            panRelGradeDict1.SetValueByName("app_dept-OID", AppGlobalVariable.g_UserDeptID);
            panRelGradeDict1.SetValueByName("app_dept-No", AppGlobalVariable.g_UserDeptNo);
            panRelGradeDict1.SetValueByName("app_dept-Name", AppGlobalVariable.g_UserDeptName);
            panRelGradeDict1.SetValueByName("applicant", AppGlobalVariable.g_UserName);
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

            //按照设定的新开单据的默认值填充内容
            if (defaultValues != null)
            {
                XmlNode child = defaultValues.FirstChild;
                while (child != null)
                {
                    panRelGradeDict1.SetValueByName(child.Attributes["name"].Value, child.Attributes["value"].Value);
                    child = child.NextSibling;
                }
            }

            // Clears links kept from the previous document, so they are not saved against the new
            // header.
            this.linkEquiGrid = null;
        }

        /// <summary>
        /// Refuses to save an empty grid. It then compares every pair of rows by asset_OID text and
        /// stops at the first duplicate, naming the asset. For example, rows with 10, 11 and 10 are
        /// stopped at row 0, which matches row 2. The modifier fields are stamped only once both
        /// checks pass.
        /// </summary>
        private bool panRelGradeDict1_BeforeSave()
        {
            if (this.ItemGrid.Rows.Count == 0)
            {
                MessageBox.Show("至少要选择一个资产！", "提示信息");
                return false;
            }
            //保存前检查是否有重复的资产记录
            foreach (DataGridViewRow row in this.ItemGrid.Rows)
            {
                DataRowView rv = this.ItemGrid.Data.DefaultView[row.Index];
                string assetName = rv["asset_Name"].ToString();
                string assetId = rv["asset_OID"].ToString();
                foreach (DataGridViewRow otherRow in this.ItemGrid.Rows)
                {
                    if (otherRow.Index == row.Index)
                        continue;
                    if (assetId == this.ItemGrid.Data.DefaultView[otherRow.Index]["asset_OID"].ToString())
                    {
                        MessageBox.Show("单据行中存在重复的资产["+assetName+"]!", "提示信息");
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

        /// <summary>
        /// Once the header is deleted, the pending links have no document, so they are dropped.
        /// </summary>
        private void panRelGradeDict1_AfterDelete()
        {
            this.linkEquiGrid = null;
        }

        private void panRelGradeDict1_AfterSave()
        {
            this.SaveLinkEqui();
        }

        /// <summary>
        /// Runs after the header save. It writes the header OID into doc_id on every link row, then
        /// saves with validation and re-retrieval turned off. linkEquiGrid is cleared afterwards,
        /// so a later save does not write the same links again; if SaveRow throws, the field is not
        /// cleared.
        /// </summary>
        private void SaveLinkEqui()
        {
            if (this.linkEquiGrid != null)
            {
                //保存关联设备
                this.linkEquiGrid.ValidateBeforeSave = false;
                this.linkEquiGrid.RetrieveAfterSave = false;
                foreach (DataRow r in this.linkEquiGrid.Data.Rows)
                {
                    r["doc_id"] = this.panRelGradeDict1.GetValueByName("OID");
                    r.EndEdit();
                }
                this.linkEquiGrid.SaveRow();
                this.linkEquiGrid = null;
            }

        }

        /// <summary>
        /// The Tag is trimmed before it is lowercased, so a padded Tag such as " ImpData " still
        /// matches its case.
        /// </summary>
        private void mainMenu_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == null || e.ClickedItem.Tag == null)
                return;
            this.DoOperation(e.ClickedItem.Tag.ToString().Trim().ToLower());
        }

        /// <summary>
        /// This handler and the three below share one body: each dispatches the clicked item's
        /// lowercased Tag and ignores an item without a Tag.
        /// </summary>
        private void menuItem_SelectAsset_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem curItem = sender as ToolStripMenuItem;
            if (curItem.Tag == null)
                return;
            this.DoOperation(curItem.Tag.ToString().ToLower());
        }

        private void menuItem_ImpData_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem curItem = sender as ToolStripMenuItem;
            if (curItem.Tag == null)
                return;
            this.DoOperation(curItem.Tag.ToString().ToLower());
        }


        private void menuItem_SelectEqui_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem curItem = sender as ToolStripMenuItem;
            if (curItem.Tag == null)
                return;
            this.DoOperation(curItem.Tag.ToString().ToLower());
        }

        private void menuItem_ViewEqui_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem curItem = sender as ToolStripMenuItem;
            if (curItem.Tag == null)
                return;
            this.DoOperation(curItem.Tag.ToString().ToLower());
        }

    }
}
