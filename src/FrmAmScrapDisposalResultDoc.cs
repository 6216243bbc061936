/*
 * Edits a scrap-disposal result document, which has a header card in panRelGradeDict1 and an item
 * grid of scrapped assets. When a header record is inserted, the dates, the creator and modifier,
 * the company and the status are filled in, and any XML defaults are applied after them. Before
 * each save, an empty item grid is refused and the modifier stamp is refreshed. Menu and toolbar
 * clicks both reach DoOperation through their lower-cased Tag, and "impdata" runs SelectScrapJour.
 * SelectScrapJour copies each chosen scrap journal record that is not already in the grid into a
 * new item row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

using Sylelin.UI;
using Sylelin.UI.Base;
using Sylelin.UI.Controls;
using Sylelin;

using BeldaNia.UI.Dict;

namespace BeldaNia.UI.Disposal
{
    public partial class FrmAmScrapDisposalResultDoc : Sylelin.UI.Base.DocBase
    {
        /* 是否批示 */
        private bool isApproveForHq = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmAmScrapDisposalResultDoc()
        {
            InitializeComponent();
            // The import menu item and toolbar button are registered with the base document as
            // submit items, right after the designer has created them.
            this.RegisterSubmitMenu(menuItem_ImpData);
            this.RegisterSubmitToolBar(toolBarButton_ImpData);

            // The base class refreshes this toolbar through RefishSelfToolBar when the form loads.
            this.SelfToolBar = this.toolBar_Doc;
            this.CreateMenuTemplate(this.mainMenu_DisposalDoc);
        }

        private bool isHq
        {
            get
            {
                // This is true only when the config text equals "1" exactly, and it is read again
                // on every access.
                return PubClass.GetConfig("IsHQ") == "1";
            }
        }

        /// <summary>
        /// 窗体装载时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormAssetDisposalResultSummaryDoc_load(object sender, EventArgs e)
        {
            try
            {
                PanMenuStripManager.Merge(this.panRelGradeDict1.mainMenu_dict, this.mainMenu_DisposalDoc, false);
               // The handler is attached at load rather than in the designer, so clicks on the
               // appraisal number column open the appraisal book card.
               this.ItemGrid.CellClick += new DataGridViewCellEventHandler(grid1_CellClick);
                this.RefishSelfToolBar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override void RefreshDocByFuncCate(Sylelin.UI.Base.FuncCate cate)
        {
            base.RefreshDocByFuncCate(cate);
            // This is recomputed on every call, so the flag is true only for the approve category
            // on an HQ installation.
            isApproveForHq = cate == Sylelin.UI.Base.FuncCate.fcApprove && isHq;

            // Buttons are hidden by position 0 and 2, so this depends on the order of the controls
            // in the card's button panel.
            Control cardButtons = PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_1_ButtonPanel");
            cardButtons.Controls[0].Visible = false;
            cardButtons.Controls[2].Visible = false;

            // The chained assignment gives the separator, the menu item and the button the same
            // value, so import shows only in Add or Modify.
            toolStripSeparator4.Visible = menuItem_ImpData.Visible = toolBarButton_ImpData.Visible = cate == FuncCate.fcAdd || cate == FuncCate.fcModi;

            // In HQ approve mode, Return is hidden and Pass is relabelled, so the only action left
            // to the user is the approval remark.
            if (isApproveForHq) /* 只允许批示 */
            {
                menuItem_Return.Visible = toolBarButton_Return.Visible = false;

                menuItem_Pass.Text = toolBarButton_Pass.Text = "批示";
            }
        }

        /// <summary>
        /// 单元格单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report an index of -1, so clicks on headers are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            /* 技术鉴定单号 */
            if (this.ItemGrid.Columns[e.ColumnIndex].Name == this.ItemGrid.ColumnNamePrefix + "appraisal_book_No")
            {
                // The number is read from CurrentRow, which after a cell click is normally the row
                // that was clicked; an empty number opens nothing.
                string _appraisal_book_No = this.ItemGrid.CurrentRow.Cells[this.ItemGrid.ColumnNamePrefix + "appraisal_book_No"].Value.ToString();
                if (string.IsNullOrEmpty(_appraisal_book_No)) return;

                FormNormalCard _normalCard = new FormNormalCard();
                // Single quotes are doubled before the number goes inside the quoted condition, so
                // O'1 becomes O''1.
                _normalCard.Tag = "<condition>[No]= '" + _appraisal_book_No.Replace("'", "''") + "'</condition>" + 
                    "<build ui_type='AssetAppraisalBook' entity='AssetAppraisalBook' card_title='技术鉴定书' />";

                // The card is shown modally, so the document form waits until it is closed.
                _normalCard.ShowDialog();
            }
        }

        private void panRelGradeDict1_AfterInsert()
        {
            // This runs as the panel's AfterInsert handler and stamps both creation and
            // modification with the current user and date, formatted yyyy-MM-dd.
            this.panRelGradeDict1.SetValueByName("app_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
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
            // A new document starts with status "1".
            panRelGradeDict1.SetValueByName("status", "1");

            // Each child node of defaultValues needs "name" and "value" attributes. Because they
            // are applied after the fixed values above, an entry can override one of them, for
            // example status.
            if (defaultValues != null)
            {
                XmlNode xmlNode = defaultValues.FirstChild;
                while (xmlNode != null)
                {
                    panRelGradeDict1.SetValueByName(xmlNode.Attributes["name"].Value, xmlNode.Attributes["value"].Value);
                    xmlNode = xmlNode.NextSibling;
                }
            }
        }

        private bool panRelGradeDict1_BeforeSave()
        {
            // A document with no item rows is rejected with a warning, and false is returned to
            // the panel's BeforeSave event.
            if (this.ItemGrid.Rows.Count == 0)
            {
                MessageBox.Show("至少要选择一个资产！", "提示信息");
                return false;
            }

            // Only the modifier fields are refreshed on save; the creator fields keep their values
            // from insert.
            panRelGradeDict1.SetValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            return true;
        }

        /// <summary>
        /// 判断此凭证是否已经存在
        /// </summary>
        /// <returns>
        /// true:不存在 - 插入
        /// false:存在
        /// </returns>
        private bool IsInsert(string jourID)
        {
            // With an empty grid, any journal ID counts as new.
            if (this.ItemGrid.Rows.Count <= 0)
                return true;

            string _oid = string.Empty;
            string _columnName = this.ItemGrid.ColumnNamePrefix + "jour_id";

            foreach (DataGridViewRow row in ItemGrid.Rows)
            {
                // The value is reset for each row, so a row with a null jour_id cell compares as
                // an empty string.
                _oid = string.Empty;
                if (row.Cells[_columnName].Value != null)
                    _oid = row.Cells[_columnName].Value.ToString();
                // This is a culture-sensitive, case-sensitive match on the ID text.
                if (string.Compare(jourID, _oid) == 0)
                    return false;
            }

            // No row carries this ID, so the caller may add it.
            return true;
        }

        /// <summary>
        /// 选择报废结果
        /// </summary>
        private void SelectScrapJour()
        {
            #region 切换明细卡片

            // If the header grid is empty, a header record is inserted first, which triggers the
            // AfterInsert defaults. A card in Browse state is then switched to Modify so that item
            // rows can be added.
            if (this.panRelGradeDict1.panGridlRelGradeDict.Rows.Count <= 0)
                this.panRelGradeDict1.Insert();

            if (this.panRelGradeDict1.panDictCard.CardState == Sylelin.UI.Controls.State.Browse)
                this.panRelGradeDict1.Modify();

            #endregion

            // The query selects records with data_status 1 and is_disposal 1 that are either
            // finished, self-approved, status 100 and biz_status 0, or have a biz_status of 2 or
            // 6.
            string _condition = "[data_status]=1 and [is_disposal] = 1 and ( ([finished]=1 and [status]=100 " +
                " and [self_approve] = 1 and  [biz_status]  = 0) or [biz_status] in (2,6) )";//是自审 结果上报通过的

            DataSelectionResultCollection _datas = DataSelectionHelper.GetDataSelectionResult("AmScrapJourView", XmlUtil.FormatXmlText(_condition));
            // A null selection result leaves the grid untouched.
            if (_datas == null) return;

            /* 凭证记录ID */
            string _jourID = string.Empty;
            // Every InsertRow call in the loop sits between BeforeBatchInsert and
            // AfterBatchInsert.
            this.ItemGrid.BatchInsert = true;
            base.ItemGrid.BeforeBatchInsert();
            foreach (DataSelectionResult dataResult in _datas)
            {
                DataRowView _row = (DataRowView)dataResult.Tag;
                // The journal's OID is both the duplicate key checked by IsInsert and the value
                // stored in jour_id below.
                _jourID = _row["OID"].ToString();

                /* 判断此记录是否已经添加 - 防止重复 */
                if (IsInsert(_jourID))
                {
                    /* 增加一行 */
                    DataRow dr = this.ItemGrid.InsertRow();

                    /* 为每个字段赋值 */
                    dr["OID"] = 0;

                    // Values are copied as text from source columns with different names, for
                    // example ANLN1 into asset_No.
                    dr["asset_OID"] = _row["ASSET_ID"].ToString();
                    dr["asset_No"] = _row["ANLN1"].ToString();            //资产卡片号
                    dr["asset_No2"] = _row["ANLN2"].ToString();           //资产子卡片号
                    dr["asset_Name"] = _row["TXT50"].ToString();          //资产名称
                    dr["asset_cost_center_No"] = _row["kostl-No"].ToString();
                    dr["asset_cost_center_Name"] = _row["kostl-Name"].ToString();

                    dr["asset_TXA50"] = _row["TXA50"].ToString();         //资产类别
                    dr["asset_HERST"] = _row["HERST"].ToString();         //制造商
                    dr["asset_AKTIV"] = _row["AKTIV"].ToString();         //资产日期
                    dr["asset_NDJAR"] = _row["NDJAR"].ToString();         //折旧年限
                    dr["ysynx"] = _row["ysynx"].ToString();               //已使用年限
                    dr["bxlpse"] = _row["bxlpse"].ToString();             //报废理赔金额
                    dr["zcyz"] = _row["zcyz"].ToString();                 //资产原值
                    dr["zcljzj"] = _row["zcljzj"].ToString();             //资产累计折旧
                    // Three mappings cross names: zcjz takes jz, ytjzzb takes zcjz, and zmje takes
                    // zcje.
                    dr["zcjz"] = _row["jz"].ToString();                   //资产净值
                    dr["ytjzzb"] = _row["zcjz"].ToString();               //原值减值
                    dr["zmje"] = _row["zcje"].ToString();                 //终结金额
                    dr["zcyzj"] = _row["zcyzj"].ToString();               //资产原值及相当于原值的价值

                    dr["jour_id"] = _jourID;

                    dr["customer"] = _row["customer"].ToString();
                    dr["revenue"] = _row["revenue"].ToString();

                    // Date fields are assigned only when the source text is non-empty, so an empty
                    // source date leaves the new row's default instead of assigning "".
                    if (_row["disposal_date"].ToString() != "")
                        dr["disposal_date"] = _row["disposal_date"].ToString();

                    dr["transact_init"] = _row["transact_init"].ToString();

                    dr["hq_scrap_doc_no"] = _row["hq_scrap_doc_no"].ToString();

                    if (_row["hq_scrap_date"].ToString() != "")
                        dr["hq_scrap_doc_date"] = _row["hq_scrap_date"].ToString();

                    dr["hq_scrap_archives_no"] = _row["hq_scrap_archives_no"].ToString();
                    dr["hq_scrap_archives_name"] = _row["hq_scrap_archives_name"].ToString();
                    dr["hq_scrap_approve_archives_no"] = _row["hq_scrap_approve_archives_no"].ToString();
                    dr["hq_scrap_approve_archives_name"] = _row["hq_scrap_approve_archives_name"].ToString();

                    if (_row["approve_date"].ToString() != "")
                        dr["scrap_approve_date"] = _row["approve_date"].ToString();

                    dr["self_approve"] = _row["self_approve"].ToString();
                    dr["bf_part"] = _row["bf_part"].ToString();
                    dr["appraisal_book-No"] = _row["appraisal_book-No"].ToString();
                    dr["appraisal_book-OID"] = _row["appraisal_book-OID"].ToString();
                    dr["sl"] = _row["sl"].ToString();
                    dr["fee"] = _row["fee"].ToString();
                    // Gain or loss is proceeds minus the terminal amount minus fees, e.g. revenue
                    // 5000, zcje 3200, fee 300 gives 1500. An empty one of these three counts as
                    // 0, and zcje is read from the source row rather than the zmje value copied
                    // above.
                    dr["pl"] = (_row["revenue"].ToString() == "" ? 0 : decimal.Parse(_row["revenue"].ToString()))
                        - (_row["zcje"].ToString() == "" ? 0 : decimal.Parse(_row["zcje"].ToString()))
                        - (_row["fee"].ToString() == "" ? 0 : decimal.Parse(_row["fee"].ToString()));
                }
            }
            // This closes the batch that BeforeBatchInsert opened above.
            base.ItemGrid.AfterBatchInsert();
        }

        /// <summary>
        /// 工具条点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolBar_Doc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items without a Tag, such as the separator, do nothing.
            if (e.ClickedItem.Tag == null) return;
            // The Tag is lower-cased, so "ImpData" matches the "impdata" case.
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        /// <summary>
        /// 菜单项点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Click(object sender, EventArgs e)
        {
            // Menu items are cast and their Tag is read directly, so each item wired to this
            // handler needs a non-null Tag.
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="operCode"></param>
        private void DoOperation(string operCode)
        {
            // Only "impdata" has an action; any other code is ignored.
            switch (operCode)
            {
                case "impdata": /* 选择资产 */
                    SelectScrapJour();
                    break;
                default: break;
            }
        }
    }
}
