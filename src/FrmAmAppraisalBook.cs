/*
 * Edits an asset disposal summary document made of a header card in panRelGradeDict1 and an item
 * grid, ItemGrid, that lists the assets. The toolbar and the menu both pass the lower-cased Tag of
 * the clicked item to DoOperation. Its "impdata" case first puts the header into an editable
 * state, then opens an asset selection and appends each chosen asset as an item row, skipping
 * assets already listed. A new header is filled from the current user, department, company and
 * date, then from optional XML defaults. Before saving, at least one item is required, and item
 * values are rolled up into the header.
 */
using System;
using System.Collections;
using Sylelin.UI.Base;
using System.Windows.Forms;
using System.Data;
using Sylelin.UI;
using Sylelin.UI.Controls;
using Sylelin;
using System.Xml;

namespace BeldaNia.UI.Disposal
{
    public partial class FrmAmAppraisalBook : DictBase
    {
        public FrmAmAppraisalBook()
        {
            // InitializeComponent must run first so that toolBar_Doc and mainMenu_DisposalDoc
            // exist before they are handed to the base class as this form's own toolbar and menu
            // template.
            InitializeComponent();
            this.SelfToolBar = toolBar_Doc;
            CreateMenuTemplate(mainMenu_DisposalDoc);
        }

        private void FrmAmAppraisalBook_Load(object sender, EventArgs e)
        {
            // Finds the card's grid button panel by name and hides its first and third buttons;
            // this throws if the panel is not found or has fewer than three child controls.
            Control buttonPanel = PubClass.FindControl(this.panRelGradeDict1.panDictCard, "grid_1_ButtonPanel");
            buttonPanel.Controls[0].Visible = false;
            buttonPanel.Controls[2].Visible = false;
            menuItem_Submit.Visible = toolBarButton_Submit.Visible = toolStripSeparator_flow.Visible = false;
            // The asset import entries are shown only while the form is opened for Insert or
            // Modify; in any other mode they stay hidden.
            menuItem_ImpData.Visible = toolBarButton_ImpData.Visible = toolStripSeparator4.Visible = FunctionCate == FuncCate.Insert || FunctionCate == FuncCate.Modify;
            PanMenuStripManager.Merge(this.mainMenu_DocBase, this.mainMenu_DisposalDoc, false);
            this.RefishSelfToolBar();
        }
        private void panRelGradeDict1_AfterInsert()
        {
            // Each reference field is set as an OID/No/Name triple, and every date is written as
            // text in yyyy-MM-dd form from the global current date.
            panRelGradeDict1.SetValueByName("app_dept-OID", AppGlobalVariable.g_UserDeptID);
            panRelGradeDict1.SetValueByName("app_dept-No", AppGlobalVariable.g_UserDeptNo);
            panRelGradeDict1.SetValueByName("app_dept-Name", AppGlobalVariable.g_UserDeptName);
            panRelGradeDict1.SetValueByName("app_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            panRelGradeDict1.SetValueByName("creation_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("creation_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("creation_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetValueByName("creation_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            panRelGradeDict1.SetValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            panRelGradeDict1.SetValueByName("bukrs-OID", AppGlobalVariable.g_UserCorpID.ToString());
            panRelGradeDict1.SetValueByName("bukrs-No", AppGlobalVariable.g_UserCorpNo);
            panRelGradeDict1.SetValueByName("bukrs-Name", AppGlobalVariable.g_UserCorpName);

            panRelGradeDict1.SetValueByName("status", "1");

            //默认值
            if (defaultValues != null)
            {
                // Defaults are applied after the fixed fields, so a default with the same name
                // overrides them; each child node must carry both a name and a value attribute.
                XmlNode child = defaultValues.FirstChild;
                while (child != null)
                {
                    panRelGradeDict1.SetValueByName(child.Attributes["name"].Value, child.Attributes["value"].Value);
                    child = child.NextSibling;
                }
            }
        }

        private bool panRelGradeDict1_BeforeSave()
        {
            // An empty item grid stops the save with a message and returns false before any header
            // field is touched.
            if (ItemGrid.Rows.Count == 0)
            {
                MessageBox.Show("至少要选择一个资产！", "提示信息");
                return false;
            }

            // The modifier fields are refreshed on every save, not only when the document is
            // created.
            panRelGradeDict1.SetValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));

            UpdateDocHeader();

            return true;
        }

        private void UpdateDocHeader()
        {
            string asset_Name = "";
            string asset_TXA50 = "";
            string bfyy = "";
            string NDJAR = "";
            decimal zcyz = 0;
            decimal zcjz = 0;

            // The text fields are overwritten on each row, so only the last row's values survive;
            // they are used only when there is exactly one row. The two amounts are summed across
            // all rows, with empty cells counted as 0, so rows of "100", "" and "50.5" give 150.5.
            // A null cell or non-numeric text throws.
            foreach (DataGridViewRow row in ItemGrid.Rows)
            {
                asset_Name = row.Cells[ItemGrid.ColumnNamePrefix + "asset_Name"].Value.ToString();
                asset_TXA50 = row.Cells[ItemGrid.ColumnNamePrefix + "asset_TXA50"].Value.ToString();
                bfyy = row.Cells[ItemGrid.ColumnNamePrefix + "bfyy"].Value.ToString();
                NDJAR = row.Cells[ItemGrid.ColumnNamePrefix + "asset_NDJAR"].Value.ToString();
                zcyz += string.IsNullOrEmpty(row.Cells[ItemGrid.ColumnNamePrefix + "zcyz"].Value.ToString()) ? 0 : decimal.Parse(row.Cells[ItemGrid.ColumnNamePrefix + "zcyz"].Value.ToString());
                zcjz += string.IsNullOrEmpty(row.Cells[ItemGrid.ColumnNamePrefix + "zcjz"].Value.ToString()) ? 0 : decimal.Parse(row.Cells[ItemGrid.ColumnNamePrefix + "zcjz"].Value.ToString());
            }

            // With exactly one asset, the header takes that asset's name, specification and
            // service life. The disposal reason is copied only if the header's reason is still
            // empty, which keeps any reason the user typed. With several rows, these header fields
            // are left unchanged.
            if (ItemGrid.Rows.Count == 1)
            {
                panRelGradeDict1.SetValueByName("asset_name", asset_Name);
                panRelGradeDict1.SetValueByName("ggxh", asset_TXA50);
                if (string.IsNullOrEmpty(panRelGradeDict1.GetValueByName("bfyy")))
                    panRelGradeDict1.SetValueByName("bfyy", bfyy);

                panRelGradeDict1.SetValueByName("zjnx", NDJAR);
            }

            panRelGradeDict1.SetValueByName("zcyz", zcyz.ToString());
            panRelGradeDict1.SetValueByName("zcjz", zcjz.ToString());
        }

        private bool IsInsert(string jourID)
        {
            // Returns true when no item row's bf_item_id equals jourID, so an empty grid always
            // allows the insert.
            if (ItemGrid.Rows.Count <= 0)
            {
                return true;
            }
            else
            {
                string jourID_Dtl = string.Empty;
                string colID = ItemGrid.ColumnNamePrefix + "bf_item_id";

                foreach (DataGridViewRow row in ItemGrid.Rows)
                {
                    jourID_Dtl = string.Empty;
                    if (row.Cells[colID].Value != null)
                        jourID_Dtl = row.Cells[colID].Value.ToString();

                    // string.Compare compares by the current culture; an item row with a
                    // null id compares as the empty string, so an empty jourID would match it.
                    if (string.Compare(jourID, jourID_Dtl) == 0) return false;
                }
            }
            return true;
        }

        private bool CheckDoc()
        {
            // Before items are added, a document that already has rows is switched from Display to
            // Modify. When there are no rows, a new header is inserted, which triggers the
            // AfterInsert defaults. The method always returns true.
            if (panRelGradeDict1.panGridlRelGradeDict.Rows.Count > 0)
            {
                if (panRelGradeDict1.panDictCard.CardState == State.Display) panRelGradeDict1.Modify();
            }
            else
            { panRelGradeDict1.Insert(); }
            return true;
        }

        private void SelectAsset()
        {
            if (!this.CheckDoc()) return;

            string strXml = "";
            // The selection is named "SelectAsset_appraisal_book" and gets an empty condition
            // string. A null result means nothing was chosen, and no row is added.
            DataSelectionResultCollection rts = DataSelectionHelper.GetDataSelectionResult("SelectAsset_appraisal_book", XmlUtil.FormatXmlText(strXml));

            if (rts == null)
                return;

            this.InsertItem(rts);
        }

        private void InsertItem(DataSelectionResultCollection datas)
        {
            if (this.ItemGrid == null || datas == null)
                return;

            string jourID = string.Empty;
            // Row insertion is wrapped in the grid's batch mode, bracketed by BeforeBatchInsert
            // and AfterBatchInsert.
            ItemGrid.BatchInsert = true;
            this.ItemGrid.BeforeBatchInsert();
            foreach (DataSelectionResult rt in datas)
            {
                DataRowView rowv = (DataRowView)rt.Tag;
                // The selected record's OID is the duplicate key and is stored as bf_item_id. Rows
                // added earlier in this same loop are checked too, so a repeated selection adds
                // only one row.
                jourID = rowv["OID"].ToString();

                //已经存在不需要再插入
                if (!IsInsert(jourID))
                { continue; }

                DataRow dr = this.ItemGrid.InsertRow();
                // OID 0 marks a new item row. Several grid columns take source fields with
                // different names: zcjz comes from jz, ytjzzb from zcjz, zmje from zcje and zcyzj
                // from yzj.
                dr["OID"] = 0;
                dr["asset_OID"] = rowv["ASSET_ID"].ToString();
                dr["asset_No"] = rowv["ANLN1"].ToString();
                dr["asset_No2"] = rowv["ANLN2"].ToString();
                dr["asset_Name"] = rowv["TXT50"].ToString();
                dr["asset_cost_center_No"] = rowv["kostl-No"].ToString();
                dr["asset_cost_center_Name"] = rowv["kostl-Name"].ToString();
                dr["asset_TXA50"] = rowv["TXA50"].ToString();//规格型
                dr["asset_HERST"] = rowv["HERST"].ToString();//制造厂家
                dr["asset_AKTIV"] = rowv["AKTIV"].ToString();
                dr["asset_NDJAR"] = rowv["NDJAR"].ToString();//规定寿命
                dr["ysynx"] = rowv["ysynx"].ToString();//已使用年限(月)
                dr["zcyz"] = rowv["zcyz"].ToString();//资产原值 zcyz
                dr["bfjz"] = rowv["bfjz"].ToString();//残值率 bfjz
                dr["zcljzj"] = rowv["zcljzj"].ToString();//累计折旧 zcljzj
                dr["zcjz"] = rowv["jz"].ToString();//资产净值 zcjz
                dr["ytjzzb"] = rowv["zcjz"].ToString();
                dr["zmje"] = rowv["zcje"].ToString();
                dr["zcyzj"] = rowv["yzj"].ToString();
                dr["bfyy"] = rowv["bfyy"].ToString();
                dr["bxlpse"] = rowv["bxlpse"].ToString();
                dr["sl"] = rowv["sl"].ToString();
                dr["bf_item_id"] = jourID;
            }
            this.ItemGrid.AfterBatchInsert();
        }

        private void toolBar_Doc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items without a Tag, such as the separator, are ignored.
            if (e.ClickedItem.Tag == null)
                return;

            // The Tag is lower-cased so that "ImpData" matches the "impdata" case in DoOperation.
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            // Assumes the sender is a ToolStripItem whose Tag is set; a missing Tag throws here.
            DoOperation(((ToolStripItem)sender).Tag.ToString().ToLower());
        }

        private void DoOperation(string operCode)
        {
            // Any operation code other than "impdata" is ignored.
            switch (operCode)
            {
                case "impdata":
                    SelectAsset();
                    break;
                default:
                    return;
            }
        }
    }
}
