/*
 * Implements a data-entry form, built on DocBase, for filling in a scrap application card held in
 * panRelGradeDict1. Menu items and toolbar buttons carry tag strings; both click handlers
 * lower-case the tag and pass it to DoOperation. DoOperation fills the current card in one of
 * three ways: from the asset ledger, from the scrap journal, or through the FrmAssetDisposalImport
 * dialog. On load the form merges its hidden menu into the base menu and caches the user's
 * business scope in AppGlobalVariable if it is missing. It also registers default field values for
 * new records, and BeforeSave stamps the modifier fields before each save.
 */
using System;
using System.Data;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sylelin.UI;
using Sylelin.UI.Controls;
using Sylelin.UI.Base;
using Sylelin;
using System.Xml.XPath;

namespace BeldaNia.UI.Disposal
{
    /// <summary>
    /// 报损申请单填报.
    /// </summary>
    public class FrmAmScrapDoc2 : Sylelin.UI.Base.DocBase
    {
        /// <summary>
        /// Hidden menu whose items are merged into mainMenu_DocBase by the load handler. MatchOnly
        /// top-level items merge into the base item with the same text. The Insert children are
        /// placed by their MergeIndex values, 401 to 405.
        /// </summary>
        private Sylelin.UI.PanMenuStrip mainMenu_DisposalDoc;
        /// <summary>
        /// Holds the five operation items. Their MergeIndex order (401 import, 402 journal, 403
        /// asset, 404, 405) sets where each lands in the base menu's matching item, not the order
        /// they are listed here.
        /// </summary>
        private ToolStripMenuItem 操作ToolStripMenuItem;
        private ToolStripMenuItem menuItem_ImpData;
        private ToolStripMenuItem menuItem_SelectAsset;
        private ToolStripMenuItem menuItem_ViewEqui;
        private ToolStripMenuItem menuItem_SelectEqui;
        /// <summary>
        /// Hidden toolbar that the constructor assigns to SelfToolBar. Its ItemClicked event routes
        /// each item's Tag to DoOperation.
        /// </summary>
        private ToolStrip toolBar_DisposalDoc;
        private ToolStripButton toolBarButton_ImpData;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem menuItem_SelectJour;
        private ToolStripMenuItem ToolStripMenuItem_File;
        private ToolStripMenuItem ToolStripMenuItem_view;
        private ToolStripButton toolBarButton_SelectAsset;
        private ToolStripButton toolBarButton_SelectJour;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose; base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmScrapDoc2));
            this.mainMenu_DisposalDoc = new Sylelin.UI.PanMenuStrip();
            this.ToolStripMenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectJour = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ImpData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectAsset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectEqui = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ViewEqui = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_view = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBar_DisposalDoc = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButton_SelectJour = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_SelectAsset = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_ImpData = new System.Windows.Forms.ToolStripButton();
            this.mainMenu_DisposalDoc.SuspendLayout();
            this.toolBar_DisposalDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 24);
            this.panRelGradeDict1.Size = new System.Drawing.Size(1028, 655);
            this.panRelGradeDict1.AfterGridInsert += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterGridInsert);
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
            this.imageList1.Images.SetKeyName(10, "Tree.ico");
            // 
            // mainMenu_DisposalDoc
            // 
            this.mainMenu_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_File,
            this.操作ToolStripMenuItem,
            this.ToolStripMenuItem_view});
            this.mainMenu_DisposalDoc.Location = new System.Drawing.Point(0, 24);
            this.mainMenu_DisposalDoc.Name = "mainMenu_DisposalDoc";
            this.mainMenu_DisposalDoc.Size = new System.Drawing.Size(1028, 24);
            this.mainMenu_DisposalDoc.TabIndex = 0;
            this.mainMenu_DisposalDoc.Visible = false;
            // 
            // ToolStripMenuItem_File
            // 
            this.ToolStripMenuItem_File.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.ToolStripMenuItem_File.Name = "ToolStripMenuItem_File";
            this.ToolStripMenuItem_File.Size = new System.Drawing.Size(57, 20);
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
            this.操作ToolStripMenuItem.Name = "操作ToolStripMenuItem";
            this.操作ToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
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
            this.menuItem_SelectJour.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_ImpData
            // 
            this.menuItem_ImpData.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_ImpData.MergeIndex = 401;
            this.menuItem_ImpData.Name = "menuItem_ImpData";
            this.menuItem_ImpData.Size = new System.Drawing.Size(184, 22);
            this.menuItem_ImpData.Tag = "ImpData";
            this.menuItem_ImpData.Text = "导入处置资产(&I)";
            this.menuItem_ImpData.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_SelectAsset
            // 
            this.menuItem_SelectAsset.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_SelectAsset.MergeIndex = 403;
            this.menuItem_SelectAsset.Name = "menuItem_SelectAsset";
            this.menuItem_SelectAsset.Size = new System.Drawing.Size(184, 22);
            this.menuItem_SelectAsset.Tag = "SelectAsset";
            this.menuItem_SelectAsset.Text = "选择资产台帐数据(&B)";
            this.menuItem_SelectAsset.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_SelectEqui
            // 
            this.menuItem_SelectEqui.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_SelectEqui.MergeIndex = 404;
            this.menuItem_SelectEqui.Name = "menuItem_SelectEqui";
            this.menuItem_SelectEqui.Size = new System.Drawing.Size(184, 22);
            this.menuItem_SelectEqui.Tag = "SelectEqui";
            this.menuItem_SelectEqui.Text = "选择设备(&E)";
            this.menuItem_SelectEqui.Visible = false;
            this.menuItem_SelectEqui.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_ViewEqui
            // 
            this.menuItem_ViewEqui.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_ViewEqui.MergeIndex = 405;
            this.menuItem_ViewEqui.Name = "menuItem_ViewEqui";
            this.menuItem_ViewEqui.Size = new System.Drawing.Size(184, 22);
            this.menuItem_ViewEqui.Tag = "ViewEqui";
            this.menuItem_ViewEqui.Text = "查看处置设备(&V)";
            this.menuItem_ViewEqui.Visible = false;
            this.menuItem_ViewEqui.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // ToolStripMenuItem_view
            // 
            this.ToolStripMenuItem_view.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.ToolStripMenuItem_view.Name = "ToolStripMenuItem_view";
            this.ToolStripMenuItem_view.Size = new System.Drawing.Size(57, 20);
            this.ToolStripMenuItem_view.Text = "视图(&V)";
            // 
            // toolBar_DisposalDoc
            // 
            this.toolBar_DisposalDoc.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar_DisposalDoc.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4,
            this.toolBarButton_SelectJour,
            this.toolBarButton_SelectAsset,
            this.toolBarButton_ImpData});
            this.toolBar_DisposalDoc.Location = new System.Drawing.Point(84, 79);
            this.toolBar_DisposalDoc.Name = "toolBar_DisposalDoc";
            this.toolBar_DisposalDoc.Size = new System.Drawing.Size(78, 25);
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
            // toolBarButton_SelectJour
            // 
            this.toolBarButton_SelectJour.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectJour.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_SelectJour.Image")));
            this.toolBarButton_SelectJour.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectJour.Name = "toolBarButton_SelectJour";
            this.toolBarButton_SelectJour.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_SelectJour.Tag = "SelectScrapJour";
            this.toolBarButton_SelectJour.Text = "汇总数据";
            this.toolBarButton_SelectJour.ToolTipText = "从下级单位上报数据选择";
            // 
            // toolBarButton_SelectAsset
            // 
            this.toolBarButton_SelectAsset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectAsset.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_SelectAsset.Image")));
            this.toolBarButton_SelectAsset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectAsset.Name = "toolBarButton_SelectAsset";
            this.toolBarButton_SelectAsset.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_SelectAsset.Tag = "SelectAsset";
            this.toolBarButton_SelectAsset.Text = "资产台账";
            this.toolBarButton_SelectAsset.ToolTipText = "选择资产台账数据";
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
            // FrmAmScrapDoc2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 679);
            this.Controls.Add(this.toolBar_DisposalDoc);
            this.Controls.Add(this.mainMenu_DisposalDoc);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip = this.mainMenu_DisposalDoc;
            this.Name = "FrmAmScrapDoc2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "报废申请";
            this.Load += new System.EventHandler(this.FormAssetDisposalDoc_load);
            this.Controls.SetChildIndex(this.mainMenu_DisposalDoc, 0);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.Controls.SetChildIndex(this.toolBar_DisposalDoc, 0);
            this.mainMenu_DisposalDoc.ResumeLayout(false);
            this.mainMenu_DisposalDoc.PerformLayout();
            this.toolBar_DisposalDoc.ResumeLayout(false);
            this.toolBar_DisposalDoc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        #region 构造函数

        /// <summary>
        /// 构造函数.
        /// </summary>
        public FrmAmScrapDoc2()
        {
            // Must run first, because every following call uses menu items and toolbar buttons
            // that InitializeComponent creates.
            InitializeComponent();
            // Only the asset and journal selection menu items are passed to RegisterSubmitMenu;
            // the import, equipment-selection and view items are not.
            RegisterSubmitMenu(this.menuItem_SelectAsset);
            RegisterSubmitMenu(this.menuItem_SelectJour);            
            // Removes the asset-selection button, leaving the separator, the journal button and
            // the import button. Asset selection stays reachable through menuItem_SelectAsset.
            this.toolBar_DisposalDoc.Items.Remove( this.toolBarButton_SelectAsset); 
            this.RegisterSubmitToolBar(this.toolBarButton_SelectJour);
            // The load handler calls RefishSelfToolBar, so this assignment has to happen before
            // the form loads.
            this.SelfToolBar = this.toolBar_DisposalDoc;
            CreateMenuTemplate(this.mainMenu_DisposalDoc);
        }
        #endregion

        /// <summary>
        /// Document-type code, used both as the IMPORTEDNOTEID-OID query condition and as
        /// DisposalID when ImportCheckAsset opens the import dialog.
        /// </summary>
        string disposalType = "9505";//固定资产处置单.
        #region 事件处理
        /// <summary>
        /// 窗口加载时.
        /// </summary>
        private void FormAssetDisposalDoc_load(object sender, System.EventArgs e)
        {
            try
            {
                // Hides the import button on every load, so importing is reachable only through
                // the ImpData menu item.
                this.toolBarButton_ImpData.Visible = false;
                // Merges this form's hidden menu into the base document menu so its Insert items
                // appear inside the matching base menu entries.
                ToolStripManager.Merge(this.mainMenu_DisposalDoc, this.mainMenu_DocBase);
                RefishSelfToolBar();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            //获取默认值.
            XmlNode userDeptNode;
            // The business-scope lookup runs only while CurrUserBizScopeId is unset. Once the
            // three values are stored in AppGlobalVariable, later loads skip the request.
            if (AppGlobalVariable.GetVariableValue("CurrUserBizScopeId") == null)
            {
                //如果为空,则到数据库中去获取.
                userDeptNode = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>DeptExtInfo</EntityID><Condition><DEPT>" + AppGlobalVariable.g_UserDeptID + "</DEPT></Condition>");
                // If the reply is null or has no children, nothing is stored, and the next load
                // repeats the request. Otherwise the first child supplies the biz_scope ID, number
                // and name.
                if ((userDeptNode != null) && (userDeptNode.ChildNodes.Count != 0))
                {
                    AppGlobalVariable.SetVariableValue("CurrUserBizScopeId", userDeptNode.ChildNodes[0].SelectSingleNode("biz_scope-OID").InnerText);
                    AppGlobalVariable.SetVariableValue("CurrUserBizScopeNo", userDeptNode.ChildNodes[0].SelectSingleNode("biz_scope-No").InnerText);
                    AppGlobalVariable.SetVariableValue("CurrUserBizScopeName", userDeptNode.ChildNodes[0].SelectSingleNode("biz_scope-Name").InnerText);
                }
            }

            // The applicant-department defaults are added only when UserDeptIsDetail is true;
            // otherwise those three fields get no default here.
            if (this.UserDeptIsDetail)
            {
                this.panRelGradeDict1.AddDefaultValue("app_dept-OID", AppGlobalVariable.g_UserDeptID);
                this.panRelGradeDict1.AddDefaultValue("app_dept-No", AppGlobalVariable.g_UserDeptNo);
                this.panRelGradeDict1.AddDefaultValue("app_dept-Name", AppGlobalVariable.g_UserDeptName);
            }


            // Applicant, creator and modifier default to the current user, with dates formatted as
            // year-month-day text. The record status defaults to "1".
            this.panRelGradeDict1.AddDefaultValue("applicant", AppGlobalVariable.g_UserName);
            this.panRelGradeDict1.AddDefaultValue("app_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            this.panRelGradeDict1.AddDefaultValue("creation_init-OID", AppGlobalVariable.g_UserID);
            this.panRelGradeDict1.AddDefaultValue("creation_init-No", AppGlobalVariable.g_UserNo);
            this.panRelGradeDict1.AddDefaultValue("creation_init-Name", AppGlobalVariable.g_UserName);
            this.panRelGradeDict1.AddDefaultValue("creation_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            this.panRelGradeDict1.AddDefaultValue("modi_init-OID", AppGlobalVariable.g_UserID);
            this.panRelGradeDict1.AddDefaultValue("modi_init-No", AppGlobalVariable.g_UserNo);
            this.panRelGradeDict1.AddDefaultValue("modi_init-Name", AppGlobalVariable.g_UserName);
            this.panRelGradeDict1.AddDefaultValue("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            this.panRelGradeDict1.AddDefaultValue("status", "1");

            //添加其它内置的传值.
            if (this.defaultValues != null)
            {
                XmlNode defaultNode = this.defaultValues.FirstChild;
                while (defaultNode != null)
                {
                    this.panRelGradeDict1.AddDefaultValue(defaultNode.Attributes["name"].Value, defaultNode.Attributes["value"].Value);
                    defaultNode = defaultNode.NextSibling;
                }
            }
        }

        /// <summary>
        /// 检查单据.
        /// </summary>
        /// <returns></returns>
        private bool CheckDoc()
        {
            //如果没有单据,则需要新增一个.
            if (this.panRelGradeDict1.panGridlRelGradeDict.Rows.Count <= 0)
            {
                // With no rows in the grid, a new record is inserted so that the selection or
                // import that follows has a card to write into.
                this.panRelGradeDict1.Insert();
            }
            else
            {
                //如果是修改状态,则变成汇总状态.
                if (this.panRelGradeDict1.panDictCard.CardState == State.Card_Modi)
                    this.panRelGradeDict1.Modify();
            }

            // Always returns true, so the "if (!CheckDoc()) return;" guards in the callers never
            // stop early.
            return true;
        }

        /// <summary>
        /// 根据选择的资产卡片数据，记录报废/报损台账.
        /// </summary>
        private void SelectAsset()
        {

            // Limits the asset picker to assets with manage_status 5101 and a non-zero ZCYZ.
            // Assets that already have a journal row with data_status 1 are excluded.
            string strCondition = "[manage_status]='5101' and [ZCYZ] <> 0 and not exists (select asset_id from am_scrap_jour  where data_status = 1 and asset_id= [OID]) ";
            DataSelectionResultCollection infos = DataSelectionHelper.GetDataSelectionResult("资产", strCondition, false);
            // A null selection result leaves the card unchanged.
            if (infos == null) return;

            // Only the first selected result is used; its Tag holds the DataRowView of the chosen
            // row.
            DataRowView Source = ((DataRowView)infos[0].Tag);
            // Copies ledger columns into card fields, and some names change on the way. For
            // example, ledger JZ goes to zcjz, ZCJZ goes to ytjzzb and used_years goes to ysynx.
            this.panRelGradeDict1.SetValueByName("asset_OID", Source["OID"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_No", Source["No"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_No2", Source["ANLN2"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_Name", Source["Name"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_cost_center_No", Source["KOSTL-No"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_cost_center_Name", Source["KOSTL-Name"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_kostlv_center_No", Source["KOSTLV-No"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_kostlv_center_Name", Source["KOSTLV-Name"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_TXA50", Source["TXA50"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_HERST", Source["HERST"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_AKTIV", Source["AKTIV"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_NDJAR", Source["NDJAR"].ToString());
            this.panRelGradeDict1.SetValueByName("ysynx", Source["used_years"].ToString());
            this.panRelGradeDict1.SetValueByName("zcyz", Source["ZCYZ"].ToString());
            this.panRelGradeDict1.SetValueByName("zcljzj", Source["ZCLJZJ"].ToString());
            this.panRelGradeDict1.SetValueByName("zcjz", Source["JZ"].ToString());
            this.panRelGradeDict1.SetValueByName("ytjzzb", Source["ZCJZ"].ToString());
            this.panRelGradeDict1.SetValueByName("zmje", Source["ZCJE"].ToString());
            this.panRelGradeDict1.SetValueByName("zcyzj", Source["ZCYZJ"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_USEDEPT_OID", Source["UseDept-OID"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_GSBER_OID", Source["GSBER-OID"].ToString());

            // Quantity comes from MENGE. The card's dept fields are filled from the asset's using
            // department (USEDEPT).
            this.panRelGradeDict1.SetValueByName("sl", Source["MENGE"].ToString());
            this.panRelGradeDict1.SetValueByName("dept-OID", Source["USEDEPT-OID"].ToString());
            this.panRelGradeDict1.SetValueByName("dept-No", Source["USEDEPT-No"].ToString());
            this.panRelGradeDict1.SetValueByName("dept-Name", Source["USEDEPT-Name"].ToString());
        }
        /// <summary>
        /// 选择报废/报损资产汇总数据.
        /// </summary>
        private void SelectScrapJour()
        {
            if (!CheckDoc()) return;

            //为保证下级单位上报数据，排除重复的，必须状态为未确认.
            string strCondition = "[data_status]=1 and (([finished]=0 and [status]=100) or [status] =101 )";
            // Unlike the condition in SelectAsset, this one is passed through
            // XmlUtil.FormatXmlText before the lookup.
            DataSelectionResultCollection infos = DataSelectionHelper.GetDataSelectionResult("SelectScrapJour", Sylelin.XmlUtil.FormatXmlText(strCondition));
            if (infos == null) return;

            DataRowView Source = ((DataRowView)infos[0].Tag);
            // The journal row's own OID is stored in bf_jour_id, linking the application card back
            // to the chosen journal entry.
            string bf_jour_id =  Source["OID"].ToString();

            // Journal column names differ from the ledger's. ASSET_ID, ANLN1 and TXT50 supply the
            // asset ID, number and name here.
            this.panRelGradeDict1.SetValueByName("asset_OID", Source["ASSET_ID"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_No", Source["ANLN1"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_No2", Source["ANLN2"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_Name", Source["TXT50"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_cost_center_No", Source["kostl-No"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_cost_center_Name", Source["kostl-Name"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_TXA50", Source["TXA50"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_HERST", Source["HERST"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_AKTIV", Source["AKTIV"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_NDJAR", Source["NDJAR"].ToString());
            this.panRelGradeDict1.SetValueByName("ysynx", Source["ysynx"].ToString());
            this.panRelGradeDict1.SetValueByName("zcyz", Source["zcyz"].ToString());
            this.panRelGradeDict1.SetValueByName("zcljzj", Source["zcljzj"].ToString());
            this.panRelGradeDict1.SetValueByName("zcjz", Source["jz"].ToString());
            this.panRelGradeDict1.SetValueByName("ytjzzb", Source["zcjz"].ToString());
            this.panRelGradeDict1.SetValueByName("zmje", Source["zcje"].ToString());
            this.panRelGradeDict1.SetValueByName("zcyzj", Source["zcyzj"].ToString());

            this.panRelGradeDict1.SetValueByName("sl", Source["sl"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_GSBER_OID", Source["GSBER-OID"].ToString());

            // The reason fields bfyy and bxlpse are filled only on this path; the other paths
            // leave them untouched.
            this.panRelGradeDict1.SetValueByName("bfyy", Source["bfyy"].ToString());
            this.panRelGradeDict1.SetValueByName("bxlpse", Source["bxlpse"].ToString());
            this.panRelGradeDict1.SetValueByName("bf_jour_id", bf_jour_id);

            this.panRelGradeDict1.SetValueByName("dept-OID", Source["USEDEPT-OID"].ToString());
            this.panRelGradeDict1.SetValueByName("dept-No", Source["USEDEPT-No"].ToString());
            this.panRelGradeDict1.SetValueByName("dept-Name", Source["USEDEPT-Name"].ToString());
        }
        #region 导入数据
        /// <summary>
        /// 导入数据
        /// </summary>
        private void ImportCheckAsset()
        {

            if (!CheckDoc()) return;

            // The import dialog can return data two ways. Through RefreshADData it pushes XML to
            // InsertDisDocData. On OK, its CheckResultDataBySelect goes to InsertAssetDisData.
            FrmAssetDisposalImport frmad = new FrmAssetDisposalImport();

            // Query condition fragment keyed by this form's document-type code.
            frmad.queryConn = "<IMPORTEDNOTEID-OID>" + this.disposalType + "</IMPORTEDNOTEID-OID>";
            frmad.RefreshADData = new FrmAssetDisposalImport.RefreshAssetDisposalData(InsertDisDocData);//处理用户选择的结果集.

            #region 传导入的条件.
            frmad.DisposalID = this.disposalType;//根据单据类型控制条件集.
            // Business area and using department are passed as empty strings.
            frmad.GsberID = "";
            frmad.UseDept = "";
            #endregion

            if (frmad.ShowDialog() == DialogResult.OK)
            {
                InsertAssetDisData(frmad.CheckResultDataBySelect);
            }
        }

        /// <summary>
        /// 以完整的资产属性集数据插入.
        /// </summary>
        private void InsertAssetDisData(DataSelectionResultCollection checkDataRows)
        {
            // A null result collection means nothing is written.
            if (checkDataRows == null) return;

            // As in the selection methods, only the first result row is copied onto the card.
            DataRowView Source = ((DataRowView)checkDataRows[0].Tag);
            this.panRelGradeDict1.SetValueByName("asset_OID", Source["ASSET_ID"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_No", Source["ANLN1"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_No2", Source["ANLN2"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_Name", Source["TXT50"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_cost_center_No", Source["KOSTL-No"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_cost_center_Name", Source["KOSTL-Name"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_TXA50", Source["TXA50"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_HERST", Source["HERST"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_AKTIV", Source["AKTIV"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_NDJAR", Source["NDJAR"].ToString());
            this.panRelGradeDict1.SetValueByName("ysynx", Source["YSYNX"].ToString());
            this.panRelGradeDict1.SetValueByName("zcyz", Source["ZCYZ"].ToString());
            this.panRelGradeDict1.SetValueByName("zcljzj", Source["ZCLJZJ"].ToString());
            this.panRelGradeDict1.SetValueByName("zcjz", Source["JZ"].ToString());
            this.panRelGradeDict1.SetValueByName("ytjzzb", Source["ZCJZ"].ToString());
            this.panRelGradeDict1.SetValueByName("zmje", Source["ZCJE"].ToString());
            // The import result uses YZJ for zcyzj and YSYNX for ysynx. The row's own OID goes to
            // jour_id, not bf_jour_id.
            this.panRelGradeDict1.SetValueByName("zcyzj", Source["YZJ"].ToString());

            this.panRelGradeDict1.SetValueByName("jour_id", Source["OID"].ToString());
            // The using department here comes from CurrUseDept-OID. Unlike the two selection
            // paths, the card's dept-* fields are not set.
            this.panRelGradeDict1.SetValueByName("asset_USEDEPT_OID", Source["CurrUseDept-OID"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_GSBER_OID", Source["GSBER-OID"].ToString());
            this.panRelGradeDict1.SetValueByName("sl", Source["sl"].ToString());
        }
        //得到单元格的值
        private string GetGridViewRowValue(DataGridViewRow curRow, string colName)
        {
            // A null cell gives an empty string, and a DBNull value also becomes empty through
            // ToString. An unknown column name makes the Cells indexer throw ArgumentException.
            if (curRow.Cells[colName].Value != null)
                return curRow.Cells[colName].Value.ToString();
            else
                return string.Empty;
        }

        #region 导入xml数据.
        /// <summary>
        /// Receives XML pushed by the import dialog through the RefreshADData delegate. Each child
        /// node is one candidate asset.
        /// </summary>
        private void InsertDisDocData(XmlNode docData)
        {
            // A null document leaves the card unchanged.
            if (docData == null) return;

            XmlNode node = docData.FirstChild;
            while (node != null)
            {
                // Nodes with a non-empty equi-OID are skipped, as the existing comment notes, and
                // the loop moves on to the next sibling.
                if (!(String.IsNullOrEmpty(FrmAmScrapDoc2.GetXmlNodeInnerText(node, "equi-OID"))))//excel导入数据有设备OID则不能报废
                {
                    node = node.NextSibling;
                }
                else
                {
                    // Every eligible node writes the same card field names, and nothing is
                    // inserted between nodes. Each node therefore calls SetValueByName on the same
                    // fields as the one before it.
                    this.panRelGradeDict1.SetValueByName("asset_OID", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "asset-OID"));
                    this.panRelGradeDict1.SetValueByName("asset_No", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "asset-No"));
                    this.panRelGradeDict1.SetValueByName("asset_Name", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "asset-Name"));
                    this.panRelGradeDict1.SetValueByName("asset_No2", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "asset-No2"));
                    this.panRelGradeDict1.SetValueByName("asset_cost_center_No", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "kostl-No"));
                    this.panRelGradeDict1.SetValueByName("asset_cost_center_Name", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "kostl-Name"));
                    this.panRelGradeDict1.SetValueByName("asset_TXA50", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "asset-TXA50"));
                    this.panRelGradeDict1.SetValueByName("asset_HERST", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "asset-HERST"));
                    this.panRelGradeDict1.SetValueByName("asset_AKTIV", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "asset-AKTIV"));
                    this.panRelGradeDict1.SetValueByName("asset_NDJAR", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "asset-NDJAR"));
                    this.panRelGradeDict1.SetValueByName("ysynx", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "ysynx"));
                    this.panRelGradeDict1.SetValueByName("zcyz", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "zcyz"));
                    this.panRelGradeDict1.SetValueByName("zcljzj", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "zcljzj"));
                    this.panRelGradeDict1.SetValueByName("zcjz", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "zcjz"));
                    this.panRelGradeDict1.SetValueByName("ytjzzb", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "ytjzzb"));
                    this.panRelGradeDict1.SetValueByName("zmje", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "zmje"));
                    this.panRelGradeDict1.SetValueByName("zcyzj", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "zcyzj"));

                    this.panRelGradeDict1.SetValueByName("asset_USEDEPT_OID", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "UseDept-OID"));
                    this.panRelGradeDict1.SetValueByName("asset_GSBER_OID", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "GSBER-OID"));
                    this.panRelGradeDict1.SetValueByName("sl", FrmAmScrapDoc2.GetXmlNodeInnerText(node, "sl"));
                    // The sibling is advanced in both branches; without this the while loop would
                    // never end.
                    node = node.NextSibling;

                }
            }
        }
        /// <summary>
        /// Evaluates xnName as an XPath relative to xn. For example, a node holding
        /// &lt;sl&gt;3&lt;/sl&gt; gives "3" for "sl", and a node without an sl child gives an empty
        /// string.
        /// </summary>
        public static string GetXmlNodeInnerText(XmlNode xn, string xnName)
        {
            if (xn.SelectSingleNode(xnName) == null)
                return "";
            else
                return xn.SelectSingleNode(xnName).InnerText;

        }

        #endregion

        #endregion
        //查看技术鉴定书.
        private void grid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes come from header cells, so those clicks are ignored.
            if ((e.ColumnIndex < 0) || (e.RowIndex < 0)) return;

            //技术鉴定书编号单元格，显示技术鉴定书
            if (this.panRelGradeDict1.panGridlRelGradeDict.Columns[e.ColumnIndex].Name == "appraisal_book_No")
            {
                // The value is read from CurrentRow, not from e.RowIndex. An empty book number
                // opens nothing.
                string bookNo = Convert.ToString(this.panRelGradeDict1.panGridlRelGradeDict.CurrentRow.Cells["appraisal_book_No"].Value);
                if (string.IsNullOrEmpty(bookNo)) return;
                BeldaNia.UI.Dict.FormNormalCard fm = new BeldaNia.UI.Dict.FormNormalCard();
                // Single quotes are doubled before the number is embedded in the condition, so O'B
                // becomes O''B. The build element selects the AssetAppraisalBook UI and entity.
                fm.Tag = "<condition>[No]= '" + bookNo.Replace("'", "''") + "'</condition><build ui_type='AssetAppraisalBook' entity='AssetAppraisalBook' card_title='技术鉴定书' />";
                fm.ShowDialog();
            }
        }
        #endregion
        #region 菜单工具条事件
        /// <summary>
        /// 菜单响应入口
        /// </summary>
        private void menuItem_Click(object sender, System.EventArgs e)
        {
            // Lower-casing the tag lets "SelectScrapJour" match the "selectscrapjour" case. The
            // cast assumes the sender is a ToolStripMenuItem.
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }
        /// <summary>
        /// 工具栏响应入口
        /// </summary>
        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The separator has no Tag, so clicks on it stop here.
            if (e.ClickedItem.Tag == null) return;

            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        /// <summary>
        /// 菜单/工具栏操作入口.
        /// </summary>
        /// <param name="operCode"></param>
        private void DoOperation(string operCode)
        {
            // Codes with no case, such as "selectequi" and "viewequi" from the hidden items, do
            // nothing.
            switch (operCode)
            {
                case "impdata"://导入资产
                    ImportCheckAsset();
                    break;
                case "selectasset"://选择资产.
                    SelectAsset();
                    break;
                case "selectscrapjour"://选择报废台帐.
                    SelectScrapJour();
                    break;
            }
        }
        #endregion

        #region 卡片选择事件

        private void panRelGradeDict1_AfterInsert()
        {
        }
        /// <summary>
        /// 保存之前.
        /// </summary>
        private bool panRelGradeDict1_BeforeSave()
        {
            // Stamps the current user and date into the modifier fields through
            // SetGridValueByName, then returns true in every case.
            this.panRelGradeDict1.SetGridValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
            this.panRelGradeDict1.SetGridValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
            this.panRelGradeDict1.SetGridValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
            this.panRelGradeDict1.SetGridValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            return true;
        }
        /// <summary>
        /// 卡片新增后，批量赋值.
        /// </summary>
        private void panRelGradeDict1_AfterGridInsert()
        {
        }
        #endregion

    }
}
