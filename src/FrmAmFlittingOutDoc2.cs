/*
 * Scrap-disposal document form: the inherited panel holds a card and a detail grid, and a hidden
 * toolbar handed to SelfToolBar fills the current record from a chosen reported record. Load sets
 * toolbar visibility from FunctionCate, saves the asset-number lookup tags and adds default field
 * values taken from the global user, company and date. When the department changes on the card or
 * in the grid, the asset lookup's Helper WhereList is rebuilt from a copy of the saved tag with a
 * department filter. Before either selection fills fields, CheckDoc puts the panel into insert or
 * modify state and requires an applying department.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using Sylelin;
using Sylelin.UI;
using Sylelin.UI.Controls;
using Sylelin.UI.Base;
namespace BeldaNia.UI.Disposal
{
    /// <summary>
    /// 报废处置
    /// </summary>
    public class FrmAmFlittingOutDoc2 : Sylelin.UI.Base.DocBase
    {
        /// <summary>
        /// Created hidden and undocked. The constructor takes the asset button off it and hands it
        /// to SelfToolBar, which leaves the separator and the reported-data button on it.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolBar_DisposalDoc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolBarButton_SelectJour;
        private System.Windows.Forms.ToolStripButton toolBarButton_SelectAsset;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides building the toolbar, this configures the inherited panRelGradeDict1 and
        /// imageList1 and wires the panel's AfterGridInsert, BeforeSave and AfterInsert events and
        /// the form's Load. Each button's Tag is the operation code that ItemClicked lowercases and
        /// passes to DoOperation.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmFlittingOutDoc2));
            this.toolBar_DisposalDoc = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButton_SelectJour = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_SelectAsset = new System.Windows.Forms.ToolStripButton();
            this.toolBar_DisposalDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 24);
            this.panRelGradeDict1.Size = new System.Drawing.Size(931, 618);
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
            this.toolBar_DisposalDoc.TabIndex = 8;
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
            this.toolBarButton_SelectJour.Tag = "SelectFlittingOutJour";
            this.toolBarButton_SelectJour.Text = "汇总数据";
            this.toolBarButton_SelectJour.ToolTipText = "从下级单位上报数据选择";
            // 
            // toolBarButton_SelectAsset
            // 
            this.toolBarButton_SelectAsset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectAsset.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_SelectAsset.Image")));
            this.toolBarButton_SelectAsset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectAsset.Name = "toolBarButton_SelectAsset";
            this.toolBarButton_SelectAsset.Size = new System.Drawing.Size(28, 28);
            this.toolBarButton_SelectAsset.Tag = "SelectAsset";
            this.toolBarButton_SelectAsset.Text = "资产台账";
            this.toolBarButton_SelectAsset.ToolTipText = "选择资产台帐数据";
            // 
            // FrmAmFlittingOutDoc2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 642);
            this.Controls.Add(this.toolBar_DisposalDoc);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmAmFlittingOutDoc2";
            this.Text = "FrmAmFlittingOutDoc2";
            this.Load += new System.EventHandler(this.FrmAmFlittingOutDoc2_Load);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.Controls.SetChildIndex(this.toolBar_DisposalDoc, 0);
            this.toolBar_DisposalDoc.ResumeLayout(false);
            this.toolBar_DisposalDoc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Unfiltered lookup tag of the grid's asset_No column, saved in Load. The grid handler
        /// clones it on every department change, so filters never pile up, and puts it back when
        /// the department is empty or not all digits.
        /// </summary>
        public XmlNode assetTag = null;
        /// <summary>
        /// Tags of the card's asset_No text box and its Helpasset_No button, saved in Load before
        /// dept1Changed first runs. dept1Changed restores them when no usable department is set.
        /// </summary>
        public XmlNode cardAssetTag = null;
        public XmlNode assetButtonTag = null;
        /// <summary>
        /// InitializeComponent must run first because the following lines use the toolbar items it
        /// creates.
        /// </summary>
        public FrmAmFlittingOutDoc2()
        {
            InitializeComponent();
            this.RegisterSubmitToolBar(this.toolBarButton_SelectJour);
            this.toolBar_DisposalDoc.Items.Remove(this.toolBarButton_SelectAsset);
            this.SelfToolBar = this.toolBar_DisposalDoc;
        }
        /// <summary>
        /// The three tags are read before dept1Changed is hooked and called. dept1Changed clones
        /// cardAssetTag and would meet null otherwise, and reading the tags first also keeps the
        /// saved copies unfiltered.
        /// </summary>
        private void FrmAmFlittingOutDoc2_Load(object sender, EventArgs e)
        {
            // The chained assignment gives all three items one value, which is true only for the
            // Apply or BillCollection function categories.
            this.toolBarButton_SelectAsset.Visible = this.toolBarButton_SelectJour.Visible = this.toolStripSeparator4.Visible = this.FunctionCate == Sylelin.UI.Base.FuncCate.Apply || this.FunctionCate == Sylelin.UI.Base.FuncCate.BillCollection;
            this.RefishSelfToolBar();
            this.assetTag = this.panRelGradeDict1.panGridlRelGradeDict.Columns["asset_No"].Tag as XmlNode;
            this.panRelGradeDict1.panGridlRelGradeDict.CellValueChanged += new DataGridViewCellEventHandler(panGridlRelGradeDict_CellValueChanged);
            TextBox deptOIDBox = Sylelin.UI.PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "dept1-OID") as TextBox;
            TextBox assetNoBox = Sylelin.UI.PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "asset_No") as TextBox;
            Button assetBtn = Sylelin.UI.PubClass.FindControl(this.panRelGradeDict1.panDictCard, "Helpasset_No") as Button;
            assetButtonTag = assetBtn.Tag as XmlNode;
            cardAssetTag = assetNoBox.Tag as XmlNode;
            deptOIDBox.TextChanged += new EventHandler(dept1Changed);
            // A direct call, so a department already on the card filters the lookup at once.
            dept1Changed(sender, e);
            this.panRelGradeDict1.AddDefaultValue("bukrs-OID", AppGlobalVariable.g_UserCorpID.ToString());
            this.panRelGradeDict1.AddDefaultValue("bukrs-No", AppGlobalVariable.g_UserCorpNo.ToString());
            this.panRelGradeDict1.AddDefaultValue("bukrs-Name", AppGlobalVariable.g_UserCorpName.ToString());
            // Without this, app_dept has to come from defaultValues or the user, and CheckDoc
            // refuses selections while app_dept-No is empty.
            if (this.UserDeptIsDetail)
            {
                this.panRelGradeDict1.AddDefaultValue("app_dept-OID", AppGlobalVariable.g_UserDeptID);
                this.panRelGradeDict1.AddDefaultValue("app_dept-No", AppGlobalVariable.g_UserDeptNo);
                this.panRelGradeDict1.AddDefaultValue("app_dept-Name", AppGlobalVariable.g_UserDeptName);
            }
            this.panRelGradeDict1.AddDefaultValue("applicant-OID", AppGlobalVariable.g_UserID);
            this.panRelGradeDict1.AddDefaultValue("applicant-No", AppGlobalVariable.g_UserNo);
            this.panRelGradeDict1.AddDefaultValue("applicant-Name", AppGlobalVariable.g_UserName);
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
            // Extra defaults come from the child nodes of defaultValues, and each node needs name
            // and value attributes. They are added after the built-in defaults, in document order.
            if (this.defaultValues != null)
            {
                XmlNode node = this.defaultValues.FirstChild;
                while (node != null)
                {
                    this.panRelGradeDict1.AddDefaultValue(node.Attributes["name"].Value, node.Attributes["value"].Value);
                    node = node.NextSibling;
                }
            }
   
        }

        /// <summary>
        /// Items without a Tag are ignored. The lowercasing lets a Tag of "SelectFlittingOutJour"
        /// match the case "selectflittingoutjour".
        /// </summary>
        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null) return;
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        private void DoOperation(string operCode)
        {
            switch (operCode)
            {
                case "selectasset":
                    SelectAsset();
                    break;
                case "selectflittingoutjour":
                    SelectFlittingOutJour();
                    break;
          
            }

        }

        /// <summary>
        /// Returns true only if every character is an ASCII digit: "123" gives true, while "12a"
        /// and "-1" give false. An empty string also gives true, so the callers check IsNullOrEmpty
        /// first.
        /// </summary>
        private static bool IsPlainId(string value)
        {
            foreach (char ch in value)
            {
                if (ch < '0' || ch > '9')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 资产网格单元格的值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panGridlRelGradeDict_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            PanEntityDataGridView gridTable = this.panRelGradeDict1.panGridlRelGradeDict;
            if (gridTable.Rows[e.RowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "dept1_OID")
            {
                string deptID = gridTable.Rows[e.RowIndex].Cells["dept1_OID"].Value.ToString();
                // XmlNode.Clone copies deeply, so assetTag stays untouched and each run starts
                // from the unfiltered text. For example, WhereList "A" with department "12"
                // becomes "A and USEDEPT_id = 12".
                XmlNode newAssetNode = this.assetTag.Clone();
                if (!string.IsNullOrEmpty(deptID) && IsPlainId(deptID))
                {
                    foreach (XmlNode node in newAssetNode.ChildNodes)
                    {
                        if (node.Name == "Helper")
                        {
                            string whereList = node.Attributes["WhereList"].Value;
                            node.Attributes["WhereList"].Value = whereList + " and USEDEPT_id = " + deptID;
                        }
                    }
                    this.panRelGradeDict1.panGridlRelGradeDict.Columns["asset_No"].Tag = newAssetNode;
                }
                else
                    this.panRelGradeDict1.panGridlRelGradeDict.Columns["asset_No"].Tag = this.assetTag;
            }
        }

        /// <summary>
        /// 卡片资产部门变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dept1Changed(object sender, EventArgs e)
        {
            // Runs on every text change of the card's dept1-OID box and once from Load, looking
            // the box and the button up again each time. A department of "7" appends " and
            // USEDEPT_id =7" to a copy, and both controls share that copy; otherwise each control
            // gets back its own saved tag.
            TextBox assetNoBox = Sylelin.UI.PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "asset_No") as TextBox;
            Button assetBtn = Sylelin.UI.PubClass.FindControl(this.panRelGradeDict1.panDictCard, "Helpasset_No") as Button;

            PanRefGradeDictCard panCard = panRelGradeDict1.panDictCard;
            string deptOID = panCard.GetTextByName("dept1-OID");

            XmlNode newAssetNode = cardAssetTag.Clone();
            if (!string.IsNullOrEmpty(deptOID) && IsPlainId(deptOID))
            {
                foreach (XmlNode node in newAssetNode.ChildNodes)
                {
                    if (node.Name == "Helper")
                    {
                        string whereList = node.Attributes["WhereList"].Value;
                        node.Attributes["WhereList"].Value = whereList + " and USEDEPT_id =" + deptOID;
                    }
                }
                assetNoBox.Tag = newAssetNode;
                assetBtn.Tag = newAssetNode;
            }
            else
            {
                assetNoBox.Tag = this.cardAssetTag;
                assetBtn.Tag = this.assetButtonTag;
            }
        }

        /// <summary>
        /// 新增数据后执行操作
        /// </summary>
        private void panRelGradeDict1_AfterInsert()
        {

        }

        /// <summary>
        /// 保存之前 设置更新字段
        /// </summary>
        /// <returns></returns>
        private bool panRelGradeDict1_BeforeSave()
        {
            // Stamps the current user and date as the last modifier before each save. It always
            // returns true.
            this.panRelGradeDict1.SetGridValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
            this.panRelGradeDict1.SetGridValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
            this.panRelGradeDict1.SetGridValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
            this.panRelGradeDict1.SetGridValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            return true;
        }

        /// <summary>
        /// 判断是否可以进行处置单明细新增操作
        /// </summary>
        /// <returns></returns>
        private bool CheckDoc()
        {
            // An empty grid gets a new record through Insert, and a card in View state is switched
            // to Modify. This happens before the department check, so a false result still leaves
            // the panel in insert or modify state.
            if (this.panRelGradeDict1.panGridlRelGradeDict.Rows.Count <= 0)
                this.panRelGradeDict1.Insert();
            else
            {
                if (this.panRelGradeDict1.panDictCard.CardState == Sylelin.UI.Controls.State.View)
                    this.panRelGradeDict1.Modify();
            }
            ///申请单位为空
            if (this.panRelGradeDict1.GetValueByName("app_dept-No") == "")
            {
                MessageBox.Show("请指定申请单位!", "提示信息");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 选择资产数据
        /// </summary>
        private void SelectAsset()
        {
            if (!this.CheckDoc())
                return;

            // Offers only assets whose manage_status is one of two codes and that no
            // am_flitting_out_jour row with data_status 1 points to.
            string whereList = "[manage_status] in ('5101','5110') and not exists (select asset_id from am_flitting_out_jour where data_status = 1 and asset_id= [OID]) ";
            DataSelectionResultCollection results = DataSelectionHelper.GetDataSelectionResult("资产", whereList, false);
            if (results == null)
                return;
            // Only the first result is used. The source columns reach the panel under other names,
            // for example used_years to ysynx, JZ to zcjz and ZCJZ to ytjzzb.
            DataRowView drowView = (DataRowView)results[0].Tag;
            this.panRelGradeDict1.SetValueByName("asset_OID", drowView["OID"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_No", drowView["No"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_No2", drowView["ANLN2"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_Name", drowView["Name"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_cost_center_No", drowView["KOSTL-No"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_cost_center_Name", drowView["KOSTL-Name"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_TXA50", drowView["TXA50"].ToString());
            this.panRelGradeDict1.SetValueByName("sl", drowView["MENGE"].ToString());
            this.panRelGradeDict1.SetValueByName("mu-OID", drowView["MEINS-OID"].ToString());
            this.panRelGradeDict1.SetValueByName("mu-No", drowView["MEINS-No"].ToString());
            this.panRelGradeDict1.SetValueByName("mu-Name", drowView["MEINS-Name"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_HERST", drowView["HERST"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_NDJAR", drowView["NDJAR"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_AKTIV", drowView["AKTIV"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_GSBER_OID", drowView["GSBER-OID"].ToString());
            this.panRelGradeDict1.SetValueByName("ysynx", drowView["used_years"].ToString());
            this.panRelGradeDict1.SetValueByName("zcyz", drowView["ZCYZ"].ToString());
            this.panRelGradeDict1.SetValueByName("zcjz", drowView["JZ"].ToString());
            this.panRelGradeDict1.SetValueByName("zcljzj", drowView["ZCLJZJ"].ToString());
            this.panRelGradeDict1.SetValueByName("ytjzzb", drowView["ZCJZ"].ToString());
            this.panRelGradeDict1.SetValueByName("zmje", drowView["ZCJE"].ToString());
            this.panRelGradeDict1.SetValueByName("zcyzj", drowView["ZCYZJ"].ToString());
            
        }

        /// <summary>
        /// Returns false if any ItemGrid row's prefixed jour_id cell equals jourID, and true
        /// otherwise, including when the grid is empty. A null cell counts as an empty string. For
        /// example, with rows "7" and "9", jourID "9" gives false and "8" gives true.
        /// </summary>
        private bool AllowInsertJour(string jourID)
        {
            if (this.ItemGrid.Rows.Count <= 0)
                return true;
            string id = string.Empty;
            string colName = this.ItemGrid.ColumnNamePrefix + "jour_id";
            foreach (DataGridViewRow gridRow in this.ItemGrid.Rows)
            {
                id = string.Empty;
                if (gridRow.Cells[colName].Value != null)
                    id = gridRow.Cells[colName].Value.ToString();
                if (string.Compare(jourID, id) == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 新增报废处置单资产明细
        /// </summary>
        private void SelectFlittingOutJour()
        {
            if (!this.CheckDoc())
                return;
            // Offers reported records with data_status 1, finished 0 and status 100. The text goes
            // through XmlUtil.FormatXmlText before the lookup.
            string whereList = "[data_status]=1 and (([finished]=0 and [status]=100))";
            DataSelectionResultCollection results = DataSelectionHelper.GetDataSelectionResult("SelectFlittingOutJour", XmlUtil.FormatXmlText(whereList));
            if (results == null)
                return;
            // Only the first result is used. Here the source columns carry the panel's own field
            // names, and the evaluate_ and dispose_ fields are copied too.
            DataRowView drowView = (DataRowView)results[0].Tag;
            this.panRelGradeDict1.SetValueByName("asset_OID", drowView["asset_OID"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_No", drowView["asset_No"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_No2", drowView["asset_No2"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_Name", drowView["asset_Name"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_cost_center_No", drowView["asset_cost_center_No"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_cost_center_Name", drowView["asset_cost_center_Name"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_TXA50", drowView["asset_TXA50"].ToString());
            this.panRelGradeDict1.SetValueByName("sl", drowView["sl"].ToString());
            this.panRelGradeDict1.SetValueByName("evaluate_value", drowView["evaluate_value"].ToString());
            this.panRelGradeDict1.SetValueByName("evaluate_org", drowView["evaluate_org"].ToString());
            this.panRelGradeDict1.SetValueByName("evaluate_date", drowView["evaluate_date"].ToString());
            this.panRelGradeDict1.SetValueByName("dispose_earn", drowView["dispose_earn"].ToString());
            this.panRelGradeDict1.SetValueByName("dispose_charge", drowView["dispose_charge"].ToString());
            this.panRelGradeDict1.SetValueByName("mu-OID", drowView["mu-OID"].ToString());
            this.panRelGradeDict1.SetValueByName("mu-No", drowView["mu-No"].ToString());
            this.panRelGradeDict1.SetValueByName("mu-Name", drowView["mu-Name"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_HERST", drowView["asset_HERST"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_NDJAR", drowView["asset_NDJAR"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_AKTIV", drowView["asset_AKTIV"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_GSBER_OID", drowView["asset_GSBER_OID"].ToString());
            this.panRelGradeDict1.SetValueByName("ysynx", drowView["ysynx"].ToString());
            this.panRelGradeDict1.SetValueByName("zcyz", drowView["zcyz"].ToString());
            this.panRelGradeDict1.SetValueByName("zcjz", drowView["zcjz"].ToString());
            this.panRelGradeDict1.SetValueByName("zcljzj", drowView["zcljzj"].ToString());
            
            this.panRelGradeDict1.SetValueByName("ytjzzb", drowView["ytjzzb"].ToString());
            this.panRelGradeDict1.SetValueByName("zmje", drowView["zmje"].ToString());
            this.panRelGradeDict1.SetValueByName("zcyzj", drowView["zcyzj"].ToString());

            // Links the detail row to the reported record's OID. AllowInsertJour
            // compares against this column.
            this.panRelGradeDict1.SetValueByName("jour_id", drowView ["OID"].ToString());

        }

        private void panRelGradeDict1_AfterGridInsert()
        {
            
        }
    }
}
