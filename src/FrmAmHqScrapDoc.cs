/*
 * Implements a scrap-approval document form on top of DocBase, with a header card and an item
 * grid. RefreshDocByFuncCate sets which buttons show for the current function category, and it
 * switches to a head-office approval mode when the category is BatchApprove and the IsHQ setting
 * is "1". The import menu item and the toolbar button both carry the tag "ImpData". That tag is
 * lowercased and routed through DoOperation to SelectScrapJour, which copies the chosen scrap
 * journal rows into the item grid. AfterInsert fills default header values, and BeforeSave refuses
 * to save when the item grid has no rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Sylelin;
using Sylelin.UI;
using Sylelin.UI.Base;
using Sylelin.UI.Controls;
using BeldaNia.UI.Dict;

namespace BeldaNia.UI.Disposal
{
    /// <summary>
    /// 总部批准报废单
    /// </summary>
    public partial class FrmAmHqScrapDoc : DocBase
    {
        /// <summary>
        /// 是否是批示操作
        /// </summary>
        bool isApproveForHq = false;
        /// <summary>
        /// 判断总部财务批准或退回
        /// </summary>
        private bool isHq
        {
            get
            {
                // Read again from configuration on every access; only the exact string "1" yields
                // true, so "0", an empty value or "true" all count as false.
                return PubClass.GetConfig("IsHQ") == "1";
            }
        }


        /// <summary>
        /// 汇总单
        /// </summary>
        public FrmAmHqScrapDoc()
        {
            InitializeComponent();

            // The import menu item and button are registered with the base class here, and
            // toolBar_Doc is assigned as SelfToolBar before CreateMenuTemplate runs and before the
            // load handler calls RefishSelfToolBar.
            this.RegisterSubmitMenu(this.menuItem_ImpData);
            this.RegisterSubmitToolBar(this.toolBarButton_ImpData);
            this.SelfToolBar = this.toolBar_Doc;

            this.CreateMenuTemplate(this.mainMenu_DisposalDoc);
        }

        /// <summary>
        /// 汇总单打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormAssetDisposalDocSummation_load(object sender, EventArgs e)
        {
            try
            {
                //添加明细点击按钮查看事件
                ItemGrid.CellClick += new DataGridViewCellEventHandler(grid1_CellClick);

                base.RefishSelfToolBar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override void RefreshDocByFuncCate(FuncCate cate)
        {
            base.RefreshDocByFuncCate(cate);

            // True only in batch approval with IsHQ set to "1"; BatchApprove with IsHQ "0" leaves
            // it false, so the return controls stay as the base left them.
            this.isApproveForHq = cate == FuncCate.BatchApprove && isHq;

            // The buttons at positions 0 and 2 are hidden by index, so this relies on the card's
            // button panel having at least three children in this order.
            Control buttonPanel = PubClass.FindControl(this.panRelGradeDict1.panDictCard, "grid_1_ButtonPanel");
            buttonPanel.Controls[0].Visible = false;
            buttonPanel.Controls[2].Visible = false;
            // Import controls and their separator show only in New or Edit; any other category,
            // such as batch approval, hides them.
            toolBarButton_ImpData.Visible = menuItem_ImpData.Visible = this.toolStripSeparator4.Visible = cate == FuncCate.New || cate == FuncCate.Edit;

            if (this.isApproveForHq)
            {
                // In head-office approval, return is hidden and the pass action is relabelled
                // "批示".
                toolBarButton_Return.Visible = this.menuItem_Return.Visible = false;
                menuItem_Pass.Text = this.toolBarButton_Pass.Text = "批示";
            }
        }

        /// <summary>
        /// 表格点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header (row -1) or the row header (column -1) are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (ItemGrid.Columns[e.ColumnIndex].Name == ItemGrid.ColumnNamePrefix + "appraisal_book_No")
            {
                // The number is taken from CurrentRow, which a cell click has already moved to the
                // clicked row.
                string no = ItemGrid.CurrentRow.Cells[ItemGrid.ColumnNamePrefix+"appraisal_book_No"].Value.ToString();
                if (string.IsNullOrEmpty(no)) return;
                FormNormalCard frm = new FormNormalCard();
                // Single quotes are doubled before the number is embedded, so A'1 becomes [No]=
                // 'A''1'; the Tag passes the condition and build descriptor to the card form,
                // which is shown modally.
                frm.Tag = "<condition>[No]= '" + no.Replace("'", "''") + "'</condition><build ui_type='AssetAppraisalBook' entity='AssetAppraisalBook' card_title='技术鉴定书' />";
                frm.ShowDialog();
            }
        }

        #region 单据添加
        /// <summary>
        /// 单据增加后事件
        /// </summary>
        /// <returns></returns>
        private void panRelGradeDict1_AfterInsert()
        {
            #region 设置默认值

            // Department defaults are filled only when UserDeptIsDetail holds.
            if (UserDeptIsDetail)
            {
                panRelGradeDict1.SetValueByName("app_dept-OID", AppGlobalVariable.g_UserDeptID);
                panRelGradeDict1.SetValueByName("app_dept-No", AppGlobalVariable.g_UserDeptNo);
                panRelGradeDict1.SetValueByName("app_dept-Name", AppGlobalVariable.g_UserDeptName);
            }

            // Only the scope id is checked for null; the No and Name variables are then read and
            // converted without a check.
            if (AppGlobalVariable.GetVariableValue("CurrUserBizScopeId") != null)
            {
                this.panRelGradeDict1.SetValueByName("GSBER-OID", AppGlobalVariable.GetVariableValue("CurrUserBizScopeId").ToString());
                this.panRelGradeDict1.SetValueByName("GSBER-No", AppGlobalVariable.GetVariableValue("CurrUserBizScopeNo").ToString());
                this.panRelGradeDict1.SetValueByName("GSBER-Name", AppGlobalVariable.GetVariableValue("CurrUserBizScopeName").ToString());
            }

            // Dates use the yyyy-MM-dd format, and on insert the creator and modifier are both the
            // current user.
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
            panRelGradeDict1.SetValueByName("status", "1");//单据状态赋值为新增的状态

            //添加默认值
            XmlNode defaultNode;
            // Each child node must have name and value attributes. They are applied after the
            // fixed defaults, so a node with name="status" and value="2" overrides the "1" set
            // above.
            if( defaultValues != null )
            {
                defaultNode = this.defaultValues.FirstChild;

                while (defaultNode != null)
                {
                    panRelGradeDict1.SetValueByName(defaultNode.Attributes["name"].Value, defaultNode.Attributes["value"].Value);
                    defaultNode = defaultNode.NextSibling;
                }
            }

            #endregion
        }
        #endregion

        /// <summary>
        /// 保存前是否满足要求
        /// </summary>
        /// <returns></returns>
        private bool panRelGradeDict1_BeforeSave()
        {
            // An empty item grid blocks the save; otherwise the modifier fields are refreshed to
            // the current user and date on every save.
            if (this.ItemGrid.Rows.Count == 0)
            {
                MessageBox.Show("至少要选择一个资产！", "提示信息");
                return false;
            }
            else
            {
                panRelGradeDict1.SetValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
                panRelGradeDict1.SetValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
                panRelGradeDict1.SetValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
                panRelGradeDict1.SetValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));

                return true;
            }
        }

        /// <summary>
        /// 判断是否已经添加
        /// </summary>
        /// <param name="jourID"></param>
        /// <returns></returns>
        private bool IsInsert( string jourID)
        {
            // Returns true when the id may be added: with an empty grid it is always true, and it
            // is false as soon as one row's jour_id matches.
            if (ItemGrid.Rows.Count <= 0) return true;

            string jour_id = string.Empty;
            string field = ItemGrid.ColumnNamePrefix + "jour_id";
            foreach (DataGridViewRow dr in ItemGrid.Rows)
            {
                jour_id = string.Empty;
                if (dr.Cells[field].Value != null)
                    jour_id = dr.Cells[field].Value.ToString();

                // Culture-sensitive comparison of the journal id against each row; a row with a null jour_id
                // compares as an empty string.
                if (string.Compare(jourID, jour_id) == 0)
                {
                    return false;
                }
            }

            return true;

        }


        /// <summary>
        /// Always returns true. When the header grid has no rows it starts a new document; when the
        /// card is in Browse it switches to modify; in any other state it leaves the document as it
        /// is.
        /// </summary>
        private bool CheckDoc()
        {
            if (panRelGradeDict1.panGridlRelGradeDict.Rows.Count <= 0)
                panRelGradeDict1.Insert();
            else if (panRelGradeDict1.panDictCard.CardState == State.Browse)
                panRelGradeDict1.Modify();
            return true;
        }

        /// <summary>
        /// 选择报废资产
        /// </summary>
        private void SelectScrapJour()
        {
            if (!CheckDoc()) return;

            // Journal filter sent to the selection named "SelectScrapJour" after XML formatting;
            // its status values are passed as literal conditions.
            string condition = "[data_status]=1 and [finished]=1 and [status]=100  and [biz_status] in (0,3) and [self_approve] = 0";

            DataSelectionResultCollection dresults = DataSelectionHelper.GetDataSelectionResult("SelectScrapJour", XmlUtil.FormatXmlText(condition));
            // A null selection result ends the method without changing the grid.
            if (dresults == null) return;

            if (this.ItemGrid == null || dresults == null) return;

            string jourId = string.Empty;
            // The batch flag and BeforeBatchInsert open the bulk insert, which AfterBatchInsert
            // closes after the loop.
            ItemGrid.BatchInsert = true;
            ItemGrid.BeforeBatchInsert();

            foreach (DataSelectionResult result in dresults)
            {
                DataRowView drv = (DataRowView)result.Tag;
                // The journal row's OID becomes the item's jour_id, and selected rows whose id is
                // already in the grid are skipped.
                jourId = drv["OID"].ToString();

                if (!IsInsert(jourId)) continue;

                DataRow dr = ItemGrid.InsertRow();
                // OID 0 marks a new item. Source columns are copied with some renames: jz goes to
                // zcjz, zcjz to ytjzzb, and zcje to zmje.
                dr["OID"] = 0;
                dr["asset_OID"] = drv["ASSET_ID"].ToString();
                dr["asset_No"] = drv["ANLN1"].ToString();
                dr["asset_No2"] = drv["ANLN2"].ToString();
                dr["asset_Name"] = drv["TXT50"].ToString();
                dr["asset_cost_center_No"] = drv["kostl-No"].ToString();
                dr["asset_cost_center_Name"] = drv["kostl-Name"].ToString();
                dr["asset_TXA50"] = drv["TXA50"].ToString();
                dr["asset_HERST"] = drv["HERST"].ToString();
                dr["asset_AKTIV"] = drv["AKTIV"].ToString();
                dr["asset_NDJAR"] = drv["NDJAR"].ToString();
                dr["ysynx"] = drv["ysynx"].ToString();
                dr["zcyz"] = drv["zcyz"].ToString();
                dr["zcljzj"] = drv["zcljzj"].ToString();
                dr["zcjz"] = drv["jz"].ToString();
                dr["ytjzzb"] = drv["zcjz"].ToString();
                dr["zmje"] = drv["zcje"].ToString();
                dr["zcyzj"] = drv["zcyzj"].ToString();
                dr["bfyy"] = drv["bfyy"].ToString();
                dr["bxlpse"] = drv["bxlpse"].ToString();
                dr["asset_USEDEPT_OID"] = drv["USEDEPT-OID"].ToString();
                dr["asset_GSBER_OID"] = drv["GSBER-OID"].ToString();
                dr["jour_id"] = jourId;

                dr["bf_part"] = drv["bf_part"].ToString();

                dr["appraisal_book-No"] = drv["appraisal_book-No"].ToString();
                dr["appraisal_book-OID"] = drv["appraisal_book-OID"].ToString();

                dr["sl"] = drv["sl"].ToString();

            }

            ItemGrid.AfterBatchInsert();
        }

        private void toolBar_Doc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items with no tag, such as the separator, are ignored; the tag is lowercased, so
            // "ImpData" matches "impdata".
            if (e.ClickedItem.Tag == null) return;
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            // Assumes the sender is a ToolStripMenuItem with a non-null Tag.
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }

        private void DoOperation(string operCode)
        {
            // Only "impdata" is handled; any other code does nothing.
            switch (operCode)
            {
                case "impdata":
                    this.SelectScrapJour(); //选择报废资产
                    break;
            }
        }
    }
}
