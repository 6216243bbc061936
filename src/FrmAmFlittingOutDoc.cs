/*
 * Runs a document form made of a header panel and an item grid whose lines come from two picker
 * dialogs: assets not yet in the transfer ledger, or transfer ledger entries. Toolbar clicks reach
 * DoOperation through each item's lowercased Tag. Both pickers first call CheckDoc so that a
 * header row exists and names a department, wrap their inserts in
 * BeforeBatchInsert/AfterBatchInsert, and skip lines already present, matched by asset id or by
 * ledger id. AfterInsert prefills a new header from the logged-in user's globals, and BeforeSave
 * refuses to save an empty or duplicated item list and stamps the modifier.
 */
using System;
using System.Windows.Forms;
using Sylelin.UI.Base;
namespace BeldaNia.UI.Disposal
{
    /// <summary>
    /// 外部调拨出库单
    /// </summary>
    public partial class FrmAmFlittingOutDoc : DocBase
    {
        public FrmAmFlittingOutDoc()
        {
            InitializeComponent();
            // The import menu item and both asset selectors are registered with the base class,
            // but the ledger selectors are not.
            this.RegisterSubmitMenu(this.menuItem_ImpData);
            this.RegisterSubmitMenu(this.menuItem_SelectAsset);
            this.RegisterSubmitToolBar(this.toolBarButton_SelectAsset);
            this.SelfToolBar = this.toolBar_DisposalDoc;
            this.CreateMenuTemplate(this.mainMenu_DisposalDoc);
        }

        private void FrmAmFlittingOutDoc_load(object sender, EventArgs e)
        {
            // The form's own menu items carry MergeIndex 401–405 and Insert actions, so merging
            // places them under the base menu's matching "操作" entry.
            Sylelin.UI.PanMenuStripManager.Merge(this.mainMenu_DocBase, this.mainMenu_DisposalDoc, false);
            // One chained assignment gives all five items the same flag, which is true only for
            // AddNew or Modify, so view-only documents hide both pickers and the separator.
            this.menuItem_SelectAsset.Visible = this.toolBarButton_SelectAsset.Visible = this.menuItem_SelectJour.Visible = this.toolBarButton_SelectJour.Visible = this.toolStripSeparator4.Visible = this.FunctionCate == FuncCate.AddNew || this.FunctionCate == FuncCate.Modify;
            this.RefishSelfToolBar();
        }

        #region 私有成员---工具栏

        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The separator has no Tag, so clicks on it end here.
            if (e.ClickedItem.Tag == null) return;
            // Tags are lowercased before dispatch, so "SelectFlittingOutJour" and "SelectAsset"
            // match the lowercase cases below.
            this.DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        private void DoOperation(string operCode)
        {
            switch (operCode)
            {
                case "selectasset":
                    this.SelectAsset();
                    break;
                case "selectflittingoutjour":
                    this.SelectFlittingOutJour();
                    break;
                // Unknown codes are ignored rather than reported.
                default:
                    break;
            }
        }
        #endregion 私有成员---工具栏

        #region 私有成员---面板事件

        /// <summary>
        /// Fills a newly inserted header with the current user's company, department, applicant,
        /// creator and modifier triples (OID, No, Name), and with today's date as yyyy-MM-dd.
        /// </summary>
        private void panRelGradeDict1_AfterInsert()
        {
            panRelGradeDict1.SetValueByName("bukrs_id-OID", Sylelin.UI.AppGlobalVariable.g_UserCorpID.ToString());
            panRelGradeDict1.SetValueByName("bukrs_id-No", Sylelin.UI.AppGlobalVariable.g_UserCorpNo.ToString());
            panRelGradeDict1.SetValueByName("bukrs_id-Name", Sylelin.UI.AppGlobalVariable.g_UserCorpName.ToString());

            panRelGradeDict1.SetValueByName("dept-OID", Sylelin.UI.AppGlobalVariable.g_UserDeptID);
            panRelGradeDict1.SetValueByName("dept-No", Sylelin.UI.AppGlobalVariable.g_UserDeptNo);
            panRelGradeDict1.SetValueByName("dept-Name", Sylelin.UI.AppGlobalVariable.g_UserDeptName);

            panRelGradeDict1.SetValueByName("applicant-OID", Sylelin.UI.AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("applicant-No", Sylelin.UI.AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("applicant-Name", Sylelin.UI.AppGlobalVariable.g_UserName);

            panRelGradeDict1.SetValueByName("app_date", Sylelin.UI.AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));

            panRelGradeDict1.SetValueByName("creation_init-OID", Sylelin.UI.AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("creation_init-No", Sylelin.UI.AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("creation_init-Name", Sylelin.UI.AppGlobalVariable.g_UserName);

            panRelGradeDict1.SetValueByName("creation_date", Sylelin.UI.AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));

            panRelGradeDict1.SetValueByName("modi_init-OID", Sylelin.UI.AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("modi_init-No", Sylelin.UI.AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("modi_init-Name", Sylelin.UI.AppGlobalVariable.g_UserName);

            panRelGradeDict1.SetValueByName("modi_date", Sylelin.UI.AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            panRelGradeDict1.SetValueByName("status", "1");//1	保存
            // defaultValues is applied last, so any field it names overrides the user-based values
            // set above.
            if (this.defaultValues != null)
            {
                System.Xml.XmlNode node = this.defaultValues.FirstChild;
                while (node != null)
                {
                    // Each sibling node must carry both "name" and "value" attributes, because a
                    // missing attribute makes .Value throw.
                    panRelGradeDict1.SetValueByName(node.Attributes["name"].Value, node.Attributes["value"].Value);
                    node = node.NextSibling;
                }
            }
        }

        /// <summary>
        /// 保存资产调拨出库单
        /// </summary>
        /// <returns></returns>
        private bool panRelGradeDict1_BeforeSave()
        {
            // Returning false cancels the save, so a document needs at least one item line.
            if (this.ItemGrid.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("至少要选择一个资产！", "提示信息");
                return false;
            }
            System.Data.DataRowView dr;
            string assetName, assetId;
            // Pairwise check of every row against every other row. For asset_OID values 5, 7, 5,
            // row 0 matches row 2 and the message names row 0's asset. Only the first duplicate
            // found is reported.
            foreach (System.Windows.Forms.DataGridViewRow row in this.ItemGrid.Rows)
            {
                // Grid row indexes are used as positions in DefaultView, which assumes both list
                // the rows in the same order.
                dr = this.ItemGrid.Data.DefaultView[row.Index];
                assetName = dr["asset_Name"].ToString();
                assetId = dr["asset_OID"].ToString();
                foreach (System.Windows.Forms.DataGridViewRow otherRow in this.ItemGrid.Rows)
                {
                    if (otherRow.Index == row.Index)
                        continue;
                    if (assetId == this.ItemGrid.Data.DefaultView[otherRow.Index]["asset_OID"].ToString())
                    {
                        System.Windows.Forms.MessageBox.Show("单据行中存在重复的资产[" + assetName + "]!", "提示信息");
                        return false;
                    }
                }
            }
            // The modifier and date are restamped only after validation passes, so a rejected save
            // leaves them unchanged.
            panRelGradeDict1.SetValueByName("modi_init-OID", Sylelin.UI.AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("modi_init-No", Sylelin.UI.AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("modi_init-Name", Sylelin.UI.AppGlobalVariable.g_UserName);

            panRelGradeDict1.SetValueByName("modi_date", Sylelin.UI.AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            return true;
        }
        #endregion 私有成员---面板事件

        #region 私有成员
        private bool CheckDoc()
        {
            // An empty header grid gets a new header row, and with it the defaults from
            // AfterInsert. A card still being edited is committed through Modify before lines are
            // added.
            if (this.panRelGradeDict1.panGridlRelGradeDict.Rows.Count == 0)
                this.panRelGradeDict1.Insert();
            else
            {
                //面板是否处于修改状态，如果是则要先保存
                if (this.panRelGradeDict1.panDictCard.CardState == Sylelin.UI.Controls.State.Modifing)
                    this.panRelGradeDict1.Modify();
            }
            // dept-No is normally filled by AfterInsert, so this fails only when the user has no
            // department or the field was cleared.
            if (panRelGradeDict1.GetValueByName("dept-No") == "")
            {
                System.Windows.Forms.MessageBox.Show("请指定申请单位!", "提示信息");
                return false;
            }
            return true;
        }

        //判断资产是否能插入.
        private bool AllowInsertAsset(string assetId)
        {
            // ToTable copies the rows into a new table, so setting RowFilter on that copy leaves
            // the grid's own view unfiltered.
            System.Data.DataView vw = this.ItemGrid.Data.DefaultView.ToTable().DefaultView;
            // The id is put straight into the filter expression and compared as a quoted string,
            // so any existing line with the same asset_OID makes the count 1 or more.
            vw.RowFilter = "[asset_OID] ='" + assetId + "'";
            if (vw.Count >= 1)
                return false;
            return true;
        }

        //选择资产
        private void SelectAsset()
        {
            if ((this.ItemGrid == null) || !CheckDoc()) return;
            // SQL condition passed to the picker that hides any asset which has an
            // am_flitting_out_jour record with data_status = 1. [OID] refers to the picked asset's
            // key.
            string dataFilter = " not exists (select asset_id from am_flitting_out_jour where data_status = 1 and asset_id= [OID]) ";
            Sylelin.UI.Controls.DataSelectionResultCollection oRCollection = Sylelin.UI.Controls.DataSelectionHelper.GetDataSelectionResult("资产", dataFilter);
            // A null result means the dialog produced no selection, so nothing is inserted.
            if (oRCollection == null)
                return;
            // Each new line is linked to the current header's OID, and the line's own OID is set
            // to 0.
            string headId = panRelGradeDict1.GetValueByName("OID");
            // BatchInsert and the Before/After calls bracket the loop, so every InsertRow below
            // belongs to one batch.
            this.ItemGrid.BatchInsert = true;
            this.ItemGrid.BeforeBatchInsert();
            System.Data.DataRowView dr;
            System.Data.DataRow drd;
            foreach (Sylelin.UI.Controls.DataSelectionResult oR in oRCollection)
            {
                // Each picked result carries its source row in Tag. Assets already on the document
                // are skipped silently.
                dr = oR.Tag as System.Data.DataRowView;
                if (!AllowInsertAsset(dr["OID"].ToString()))
                    continue;
                drd = this.ItemGrid.InsertRow();
                drd["doc-OID"] = headId;
                drd["OID"] = 0;
                // Source columns are not mapped name for name: for example JZ goes to zcjz, ZCJZ
                // to ytjzzb, ZCJE to zmje and used_years to ysynx. Keep this mapping in step with
                // the picker's column set.
                drd["asset_OID"] = dr["OID"].ToString();
                drd["asset_No"] = dr["No"].ToString();
                drd["asset_No2"] = dr["ANLN2"].ToString();
                drd["asset_Name"] = dr["Name"].ToString();
                drd["asset_cost_center_No"] = dr["KOSTL-No"].ToString();
                drd["asset_cost_center_Name"] = dr["KOSTL-Name"].ToString();
                drd["asset_TXA50"] = dr["TXA50"].ToString();
                drd["sl"] = dr["MENGE"].ToString();
                drd["mu-OID"] = dr["MEINS-OID"].ToString();
                drd["mu-No"] = dr["MEINS-No"].ToString();
                drd["mu-Name"] = dr["MEINS-Name"].ToString();
                drd["asset_HERST"] = dr["HERST"].ToString();
                drd["asset_NDJAR"] = dr["NDJAR"].ToString();
                drd["asset_AKTIV"] = dr["AKTIV"].ToString();
                drd["asset_GSBER_OID"] = dr["GSBER-OID"].ToString();
                drd["asset_USEDEPT_OID-OID"] = dr["USEDEPT-OID"].ToString();
                drd["asset_USEDEPT_OID-No"] = dr["USEDEPT-No"].ToString();
                drd["asset_USEDEPT_OID-Name"] = dr["USEDEPT-Name"].ToString();
                drd["ysynx"] = dr["used_years"].ToString();
                drd["zcyz"] = dr["ZCYZ"].ToString();
                drd["zcjz"] = dr["JZ"].ToString();
                drd["zcljzj"] = dr["ZCLJZJ"].ToString();
                drd["ytjzzb"] = dr["ZCJZ"].ToString();
                drd["zmje"] = dr["ZCJE"].ToString();
                drd["zcyzj"] = dr["ZCYZJ"].ToString();
            }
            this.ItemGrid.AfterBatchInsert();
        }

        //判断选择的调拨台帐是否已插入过，以防重复插入
        private bool AllowInsertJour(string jourID)
        {
            // An empty grid cannot hold the entry, so the scan is skipped.
            if (this.ItemGrid.Rows.Count == 0)
                return true;
            string jourIdTmp = string.Empty;
            // Grid cells are looked up by the data column name with the grid's ColumnNamePrefix
            // added in front.
            string columnName = this.ItemGrid.ColumnNamePrefix + "jour_id";
            foreach (System.Windows.Forms.DataGridViewRow oRow in this.ItemGrid.Rows)
            {
                jourIdTmp = string.Empty;
                // A null cell counts as an empty string, so lines added through SelectAsset, which
                // have no jour_id, never match a real ledger id.
                if (oRow.Cells[columnName].Value != null)
                    jourIdTmp = oRow.Cells[columnName].Value.ToString();
                // string.Compare returns 0 on equality, and the first matching line rejects the
                // entry.
                if (string.Compare(jourID, jourIdTmp) == 0)
                    return false;
            }
            return true;
        }

        //选择调拨台帐数据
        private void SelectFlittingOutJour()
        {
            if (!CheckDoc())
                return;         
            // Offers only active ledger entries (data_status = 1) that are either status 100 and
            // not finished, or status 101. The expression goes through FormatXmlText before being
            // handed to the picker.
            string dataFilter = "[data_status]=1 and (([finished]=0 and [status]=100) or [status] =101 )";
            Sylelin.UI.Controls.DataSelectionResultCollection oRCollection = Sylelin.UI.Controls.DataSelectionHelper.GetDataSelectionResult("SelectFlittingOutJour", Sylelin.XmlUtil.FormatXmlText(dataFilter));
            if (oRCollection == null)
                return;

            string jourIDtemp = string.Empty;
            this.ItemGrid.BatchInsert = true;
            this.ItemGrid.BeforeBatchInsert();
            System.Data.DataRowView dr;
            System.Data.DataRow drd;
            foreach (Sylelin.UI.Controls.DataSelectionResult oR in oRCollection)
            {
                dr = oR.Tag as System.Data.DataRowView;
                // The ledger entry's OID is both the duplicate key and the value stored in jour_id
                // below, so reselecting the same entry is skipped. Two different entries for the
                // same asset are not caught here; BeforeSave rejects them at save time.
                jourIDtemp = dr["OID"].ToString();
                if (!AllowInsertJour(jourIDtemp))
                    continue;
                drd = this.ItemGrid.InsertRow();
                // The ledger's asset_id feeds asset_OID, the field BeforeSave and AllowInsertAsset
                // use to find duplicates.
                drd["asset_OID"] = dr["asset_id"].ToString();
                drd["asset_No"] = dr["asset_No"].ToString();
                drd["asset_No2"] = dr["asset_No2"].ToString();
                drd["asset_Name"] = dr["asset_Name"].ToString();
                drd["asset_cost_center_No"] = dr["asset_cost_center_No"].ToString();
                drd["asset_cost_center_Name"] = dr["asset_cost_center_Name"].ToString();
                drd["asset_TXA50"] = dr["asset_TXA50"].ToString();
                drd["sl"] = dr["sl"].ToString();
                // Unlike lines added through SelectAsset, these lines also take the evaluation and
                // disposal values (value, organisation, date, earnings, charge) from the ledger
                // entry.
                drd["evaluate_value"] = dr["evaluate_value"].ToString();
                drd["evaluate_org"] = dr["evaluate_org"].ToString();
                drd["evaluate_date"] = dr["evaluate_date"].ToString();
                drd["dispose_earn"] = dr["dispose_earn"].ToString();
                drd["dispose_charge"] = dr["dispose_charge"].ToString();
                drd["mu-OID"] = dr["mu-OID"].ToString();
                drd["mu-No"] = dr["mu-No"].ToString();
                drd["mu-Name"] = dr["mu-Name"].ToString();
                drd["asset_HERST"] = dr["asset_HERST"].ToString();
                drd["asset_NDJAR"] = dr["asset_NDJAR"].ToString();
                drd["asset_AKTIV"] = dr["asset_AKTIV"].ToString();
                drd["asset_GSBER_OID"] = dr["asset_GSBER_OID"].ToString();
                drd["asset_USEDEPT_OID-OID"] = dr["asset_USEDEPT_OID-OID"].ToString();
                drd["asset_USEDEPT_OID-No"] = dr["asset_USEDEPT_OID-No"].ToString();
                drd["asset_USEDEPT_OID-Name"] = dr["asset_USEDEPT_OID-Name"].ToString();
                drd["ysynx"] = dr["ysynx"].ToString();
                drd["zcyz"] = dr["zcyz"].ToString();
                drd["zcjz"] = dr["zcjz"].ToString();
                drd["zcljzj"] = dr["zcljzj"].ToString();
                drd["ytjzzb"] = dr["ytjzzb"].ToString();
                drd["zmje"] = dr["zmje"].ToString();
                drd["zcyzj"] = dr["zcyzj"].ToString();
                drd["jour_id"] = jourIDtemp;
            }
            this.ItemGrid.AfterBatchInsert();
        }
        #endregion 私有成员
    }
}
