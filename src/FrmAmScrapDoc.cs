/*
 * A scrap application document form fills its item grid with asset rows from five sources: the
 * asset ledger, the scrap ledger, inventory check results, data-collection XML and device
 * selection. Every source maps its own column names onto the same item columns and skips assets
 * already in the grid. Rows that carry a device go through FrmLinkEqui instead; its grid is kept
 * in linkEquiGrid, folded into asset rows by AddAssetByLinkEqui, and written back after the header
 * saves. The bf_* amounts follow the ratio bfjz / zcyz, both when device links are folded in and
 * when the user edits bfjz. The self-approval limits are checked before pass and before return,
 * and duplicate assets are rejected before save.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using Sylelin.UI.Controls;
using Sylelin.UI;
using Sylelin;
using BeldaNia.UI.Dict;

namespace BeldaNia.UI.Disposal
{
    public partial class FrmAmScrapDoc : Sylelin.UI.Base.DocBase
    {
        private PanMenuStrip mainMenu_DisposalDoc;
        /// <summary>
        /// Passed to the import form's query condition and to every FrmLinkEqui as DisposalType, so
        /// all paths in this form use the same disposal type value.
        /// </summary>
        private string disposalType = "9505";
        private System.Windows.Forms.ToolStripMenuItem 操作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ImpData;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SelectAsset;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ViewEqui;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SelectEqui;
        private System.Windows.Forms.ToolStrip toolBar_DisposalDoc;
        private System.Windows.Forms.ToolStripButton toolBarButton_ImpData;
        private System.Windows.Forms.ToolStripButton toolBarButton_SelectEqui;
        private System.Windows.Forms.ToolStripButton toolBarButton_ViewEqui;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SelectJour;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_File;
        private System.Windows.Forms.ToolStripButton toolBarButton_SelectAsset;
        private System.Windows.Forms.ToolStripButton toolBarButton_SelectJour;
        /// <summary>
        /// Device-to-asset link rows that FrmLinkEqui returned on OK. Null means no link data is
        /// held for the current document. When set, it is handed back to the dialog as InitData so
        /// earlier picks carry over. itemGrid_AfterDelete loads it from the database when it is
        /// still null, and SaveLinkEqui writes it and clears it. Insert and delete of the header
        /// also reset it to null.
        /// </summary>
        private PanEntityDataGridView linkEquiGrid = null;
        /// <summary>
        /// Carries the asset_OID of the row being deleted from itemGrid_BeforeDelete to
        /// itemGrid_AfterDelete. The empty value means there is nothing to cascade.
        /// </summary>
        private string deletedAssetId = "";

        public FrmAmScrapDoc()
        {
            // The menu and toolbar items must exist before they can be registered, so
            // InitializeComponent runs first.
            InitializeComponent();

            // The same three menu items and three buttons are the ones RefreshDocByFuncCate shows
            // or hides. The device items are not registered here.
            RegisterSubmitMenu(menuItem_ImpData);
            RegisterSubmitMenu(menuItem_SelectAsset);
            RegisterSubmitMenu(menuItem_SelectJour);
            RegisterSubmitToolBar(toolBarButton_ImpData);
            RegisterSubmitToolBar(toolBarButton_SelectAsset);
            RegisterSubmitToolBar(toolBarButton_SelectJour);
            // Set here so that RefishSelfToolBar, called in the load handler, works on this form's
            // own toolbar.
            SelfToolBar = toolBar_DisposalDoc;


            // Runs after InitializeComponent, so the menu strip it receives is already filled with
            // its items.
            CreateMenuTemplate(this.mainMenu_DisposalDoc);

        }

        private void FormAssetDisposalDoc_load(object sender, EventArgs e)
        {
            try
            {
                // Each designer item uses MergeAction.Insert with MergeIndex 401 to 405 under a
                // MatchOnly "操作(&A)" item. The merge therefore places them inside the base form's
                // matching menu instead of adding a second top-level menu.
                ToolStripManager.Merge(this.mainMenu_DisposalDoc, this.mainMenu_DocBase); //合并菜单  
                // ItemGrid is used here, so the base form must have created it by the time Load
                // fires. The two handlers drive the appraisal-book popup and the bf_*
                // recalculation.
                ItemGrid.CellClick += new DataGridViewCellEventHandler(grid1_CellClick);
                ItemGrid.CellValueChanged += new DataGridViewCellEventHandler(grid1_CellValueChanged);
                RefishSelfToolBar();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override void RefreshDocByFuncCate(Sylelin.UI.Base.FuncCate cate)
        {
            // The base runs first, so the visibility set below is applied after whatever the base
            // form sets for this category.
            base.RefreshDocByFuncCate(cate);
            if (cate == Sylelin.UI.Base.FuncCate.approve || cate == Sylelin.UI.Base.FuncCate.check)
            {
                // Deleting an item row should also mark its device links as deleted. The handlers
                // are attached only in the approve and check categories, where rows can be added.
                if (ItemGrid != null)
                {
                    ItemGrid.BeforeDelete += new BeforeHandle(itemGrid_BeforeDelete);
                    ItemGrid.AfterDelete += new AfterHandel(itemGrid_AfterDelete);
                }
            }

            // The add-data commands appear only in the check and approve categories. In every
            // other category all six items and the separator are hidden.
            bool isVisible = cate == Sylelin.UI.Base.FuncCate.check || cate == Sylelin.UI.Base.FuncCate.approve;
            menuItem_ImpData.Visible = toolBarButton_ImpData.Visible = menuItem_SelectAsset.Visible
            = toolBarButton_SelectAsset.Visible = menuItem_SelectJour.Visible
            = toolBarButton_SelectJour.Visible = toolStripSeparator4.Visible = isVisible;
        }

        /// <summary>
        /// 检查单据表单的填写完整性
        /// </summary>
        private bool CheckDoc()
        {
            // Each data-adding command calls this first, so the header card is put into an
            // editable state before any item rows are created. If the header grid already has a
            // row and the card is browsing, it switches to Modify. If the header grid is empty, it
            // calls Insert, which fires panRelGradeDict1_AfterInsert and fills the applicant
            // department. After that, an empty app_dept-No stops the command with a message.
            if (this.panRelGradeDict1.panGridlRelGradeDict.Rows.Count > 0)
            {
                if (this.panRelGradeDict1.panDictCard.CardState == State.Browse)
                    this.panRelGradeDict1.Modify();
            }
            else
                this.panRelGradeDict1.Insert();

            if (this.panRelGradeDict1.GetValueByName("app_dept-No") == "")
            {
                MessageBox.Show("请指定申请单位!", "提示信息");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断是否能插入资产数据
        /// </summary>
        /// <param name="assetId"></param>
        private bool AllowInsertAsset(string assetId)
        {
            // DefaultView.ToTable() copies only the rows that the grid's current view shows.
            // Filtering that copy leaves ItemGrid's own RowFilter untouched. Rows hidden by the
            // current view are not seen by this check.
            DataView dv = this.ItemGrid.Data.DefaultView.ToTable().DefaultView;
            // This is an exact string match on asset_OID. One visible match is enough to refuse
            // the asset.
            dv.RowFilter = "[asset_OID] ='" + assetId + "'";
            if (dv.Count >= 1)
                return false;
            return true;
        }

        /// <summary>
        /// 选择资产
        /// </summary>
        private void SelectAsset()
        {
            // Nothing is added without a grid or with an incomplete header.
            if (this.ItemGrid == null || !CheckDoc())
                return;
            DataSelectionResultCollection listResult = DataSelectionHelper.GetDataSelectionResult("SelectAssetForDisposal", null);
            // A null result leaves the grid unchanged.
            if (listResult == null)
                return;

            string docId = this.panRelGradeDict1.GetValueByName("OID");
            // The rows are added between BeforeBatchInsert and AfterBatchInsert (at the end of the
            // method), so the grid treats them as one batch.
            ItemGrid.BatchInsert = true;
            ItemGrid.BeforeBatchInsert();

            DataRowView drv;
            DataRow newRow;
            foreach (DataSelectionResult result in listResult)
            {
                drv = (DataRowView)result.Tag;
                // Assets already in the grid are skipped silently, so selecting the same asset
                // twice adds it once.
                if (!AllowInsertAsset(drv["OID"].ToString()))
                    continue;
                newRow = this.ItemGrid.InsertRow();

                newRow["doc-OID"] = docId;
                // OID 0 marks the item row as new; docId ties it to the header row.
                newRow["OID"] = 0;
                newRow["asset_OID"] = drv["OID"].ToString();
                newRow["asset_No"] = drv["No"].ToString();
                newRow["asset_No2"] = drv["ANLN2"].ToString();
                newRow["asset_Name"] = drv["Name"].ToString();
                newRow["asset_cost_center_No"] = drv["KOSTL-No"].ToString();
                newRow["asset_cost_center_Name"] = drv["KOSTL-Name"].ToString();
                newRow["asset_TXA50"] = drv["TXA50"].ToString();
                newRow["asset_HERST"] = drv["HERST"].ToString();
                newRow["asset_AKTIV"] = drv["AKTIV"].ToString();
                newRow["asset_NDJAR"] = drv["NDJAR"].ToString();

                // The book-value columns are copied from the ledger fields under different names:
                // used_years goes to ysynx, JZ to zcjz, ZCJZ to ytjzzb, and ZCJE to zmje.
                newRow["ysynx"] = drv["used_years"].ToString();
                newRow["zcyz"] = drv["ZCYZ"].ToString();
                newRow["zcljzj"] = drv["ZCLJZJ"].ToString();
                newRow["zcjz"] = drv["JZ"].ToString();
                newRow["ytjzzb"] = drv["ZCJZ"].ToString();
                newRow["zmje"] = drv["ZCJE"].ToString();
                newRow["zcyzj"] = drv["ZCYZJ"].ToString();
                newRow["asset_USEDEPT_OID"] = drv["UseDept-OID"].ToString();
                newRow["asset_GSBER_OID"] = drv["GSBER-OID"].ToString();

                //处置金额默认为资产账面余额
                newRow["bfjz"] = drv["ZCYZ"].ToString();
                // With bfjz equal to zcyz, the ratio used elsewhere is 1. Each bf_* value
                // therefore equals its book counterpart, just as grid1_CellValueChanged would
                // compute it.
                newRow["bf_zcljzj"] = drv["ZCLJZJ"].ToString();
                newRow["bf_zcjz"] = drv["JZ"].ToString();
                newRow["bf_ytjzzb"] = drv["ZCJZ"].ToString();
                newRow["bf_zmje"] = drv["ZCJE"].ToString();
                newRow["bf_zcyzj"] = drv["ZCYZJ"].ToString();

                // The quantity comes from the ledger's MENGE field.
                newRow["sl"] = drv["MENGE"].ToString();
            }
            ItemGrid.AfterBatchInsert();
        }

        /// <summary>
        /// 判断是否能插入资产数据
        /// </summary>
        /// <param name="jourID"></param>
        private bool AllowInsertJour(string jourID)
        {
            // This check removes duplicates by scrap-ledger id (bf_jour_id), not by asset. The
            // same asset can still arrive by another path, and panRelGradeDict1_BeforeSave catches
            // that.
            if (this.ItemGrid.Rows.Count <= 0)
                return true;
            string curJourId = string.Empty;
            // Grid columns carry ColumnNamePrefix in front of the data field name, so the cell is
            // looked up by the prefixed name.
            string columnName = this.ItemGrid.ColumnNamePrefix + "bf_jour_id";
            foreach (DataGridViewRow row in this.ItemGrid.Rows)
            {
                curJourId = string.Empty;
                // A null cell counts as an empty id. Ledger ids from the selection are never empty
                // strings, so such rows never match.
                if (row.Cells[columnName].Value != null)
                    curJourId = row.Cells[columnName].Value.ToString();
                if (string.Compare(jourID, curJourId) == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 选择报废台账数据
        /// </summary>
        private void SelectScrapJour()
        {
            if (!CheckDoc())
                return;
            // Only scrap-ledger records matching this status filter are offered. The filter text
            // is XML-escaped because it is sent inside an XML condition.
            string jourCondition = "[data_status]=1 and (([finished]=0 and [status]=100) or [status] =101 )";//报废台账的Finished状态；
            DataSelectionResultCollection listResult = DataSelectionHelper.GetDataSelectionResult("SelectScrapJour", XmlUtil.FormatXmlText(jourCondition));
            if (listResult == null)
                return;
            string jourID = string.Empty;
            ItemGrid.BatchInsert = true;
            ItemGrid.BeforeBatchInsert();

            DataRowView drv;
            DataRow newRow;
            foreach (DataSelectionResult result in listResult)
            {
                drv = (DataRowView)result.Tag;
                jourID = drv["OID"].ToString();
                if (!AllowInsertJour(jourID))
                    continue;
                newRow = this.ItemGrid.InsertRow();

                // Unlike the other paths, the row is linked to DocHandle rather than to the OID
                // read from the header card.
                newRow["doc-OID"] = DocHandle;
                newRow["OID"] = 0;
                newRow["asset_OID"] = drv["ASSET_ID"].ToString();
                newRow["asset_No"] = drv["ANLN1"].ToString();
                newRow["asset_No2"] = drv["ANLN2"].ToString();
                newRow["asset_Name"] = drv["TXT50"].ToString();
                newRow["asset_cost_center_No"] = drv["kostl-No"].ToString();
                newRow["asset_cost_center_Name"] = drv["kostl-Name"].ToString();
                newRow["asset_TXA50"] = drv["TXA50"].ToString();
                newRow["asset_HERST"] = drv["HERST"].ToString();
                newRow["asset_AKTIV"] = drv["AKTIV"].ToString();
                newRow["asset_NDJAR"] = drv["NDJAR"].ToString();

                newRow["ysynx"] = drv["ysynx"].ToString();
                newRow["zcyz"] = drv["zcyz"].ToString();
                newRow["zcljzj"] = drv["zcljzj"].ToString();
                newRow["zcjz"] = drv["jz"].ToString();
                newRow["ytjzzb"] = drv["zcjz"].ToString();
                newRow["zmje"] = drv["zcje"].ToString();
                newRow["zcyzj"] = drv["zcyzj"].ToString();

                // Here the disposal amounts come from the ledger's own bf_* fields, not from the
                // book values as in the other paths. The scrap reason, claim amount, part, and
                // appraisal book are also carried over.
                newRow["bfjz"] = drv["bfjz"].ToString();
                newRow["bf_zcljzj"] = drv["bf_zcljzj"].ToString();
                newRow["bf_zcjz"] = drv["bf_jz"].ToString();
                newRow["bf_ytjzzb"] = drv["bf_zcjz"].ToString();
                newRow["bf_zmje"] = drv["bf_zcje"].ToString();
                newRow["bf_zcyzj"] = drv["bf_yzj"].ToString();
                newRow["sl"] = drv["sl"].ToString();
                newRow["asset_USEDEPT_OID"] = drv["USEDEPT-OID"].ToString();
                newRow["asset_GSBER_OID"] = drv["GSBER-OID"].ToString();

                //处置依据
                newRow["bfyy"] = drv["bfyy"].ToString();
                //报废理赔金额
                newRow["bxlpse"] = drv["bxlpse"].ToString();

                newRow["bf_part"] = drv["bf_part"].ToString();
                newRow["appraisal_book-No"] = drv["appraisal_book-No"].ToString();
                newRow["appraisal_book-OID"] = drv["appraisal_book-OID"].ToString();
                // This is the value that AllowInsertJour compares against on later selections.
                newRow["bf_jour_id"] = jourID;

            }
            ItemGrid.AfterBatchInsert();
        }

        /// <summary>
        /// 导入盘点结果资产
        /// </summary>
        private void ImportCheckAsset()
        {
            if (!CheckDoc())
                return;
            // The import form takes two routes back. RefreshADData is the callback used for
            // data-collection XML, which lands in InsertDisDocData. An OK result hands over the
            // selected check results to InsertAssetDisData.
            FrmAssetDisposalImport frm = new FrmAssetDisposalImport();
            //条件拼写
            // 城维处置判断
            frm.queryConn = "<IMPORTEDNOTEID-OID>" + disposalType + "</IMPORTEDNOTEID-OID>";
            frm.RefreshADData = new FrmAssetDisposalImport.RefreshAssetDisposalData(InsertDisDocData);
            frm.DisposalID = disposalType;
            // Empty business-area and use-department values put no restriction on the import.
            frm.GsberID = "";
            frm.UseDept = "";

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // A null selection is tolerated, because InsertAssetDisData returns at once in
                // that case.
                InsertAssetDisData(frm.CheckResultDataBySelect);
            }
        }

        /// <summary>
        /// 导入盘点盘点资产
        /// </summary>
        private void InsertAssetDisData(DataSelectionResultCollection checkDataRows)
        {
            if (checkDataRows == null)
                return;
            string docId = this.panRelGradeDict1.GetValueByName("OID");
            if (ItemGrid == null)
                return;
            DataSelectionResultCollection linkEquiResultData = new DataSelectionResultCollection();
            foreach (DataSelectionResult result in checkDataRows)
            {
                // Each result's Tag holds the source DataRowView. The column names read from it
                // are those of the check-result data, such as ASSET_ID, ANLN1 and TXT50.
                DataRowView drv = (DataRowView)result.Tag;
                //台帐包含设备 需要建立关系 所以另外弹出框设备台帐
                if (!string.IsNullOrEmpty(drv["equi_no"].ToString().Trim()))
                {
                    DataSelectionResult linkResult = new DataSelectionResult();
                    linkResult.OID = result.OID;
                    linkResult.No = result.No;
                    linkResult.Name = result.Name;
                    linkResult.Tag = result.Tag;
                    linkEquiResultData.Add(linkResult);
                }
                else
                {
                    // The duplicate check applies only to records without a device; device records
                    // are checked later in AddAssetByLinkEqui.
                    if (!AllowInsertAsset(drv["ASSET_ID"].ToString()))
                        continue;
                    DataRow newRow = ItemGrid.InsertRow();

                    newRow["doc-OID"] = docId;
                    newRow["OID"] = 0;
                    newRow["asset_OID"] = drv["ASSET_ID"].ToString();
                    newRow["asset_No"] = drv["ANLN1"].ToString();
                    newRow["asset_No2"] = drv["ANLN2"].ToString();
                    newRow["asset_Name"] = drv["TXT50"].ToString();
                    newRow["asset_cost_center_No"] = drv["KOSTL-No"].ToString();
                    newRow["asset_cost_center_Name"] = drv["KOSTL-Name"].ToString();
                    newRow["asset_TXA50"] = drv["TXA50"].ToString();
                    newRow["asset_HERST"] = drv["HERST"].ToString();
                    newRow["asset_AKTIV"] = drv["AKTIV"].ToString();
                    newRow["asset_NDJAR"] = drv["NDJAR"].ToString();

                    newRow["ysynx"] = drv["YSYNX"].ToString();
                    newRow["zcyz"] = drv["ZCYZ"].ToString();
                    newRow["zcljzj"] = drv["ZCLJZJ"].ToString();
                    newRow["zcjz"] = drv["JZ"].ToString();
                    newRow["ytjzzb"] = drv["ZCJZ"].ToString();
                    newRow["zmje"] = drv["ZCJE"].ToString();
                    newRow["zcyzj"] = drv["YZJ"].ToString();
                    // Only this path records the source record id in jour_id.
                    newRow["jour_id"] = drv["OID"].ToString();
                    newRow["asset_USEDEPT_OID"] = drv["CurrUseDept-OID"].ToString();
                    newRow["asset_GSBER_OID"] = drv["GSBER-OID"].ToString();

                    //处置金额默认为资产账面余额
                    newRow["bfjz"] = drv["ZCYZ"].ToString();
                    newRow["bf_zcljzj"] = drv["ZCLJZJ"].ToString();
                    newRow["bf_zcjz"] = drv["JZ"].ToString();
                    newRow["bf_ytjzzb"] = drv["ZCJZ"].ToString();
                    newRow["bf_zmje"] = drv["ZCJE"].ToString();
                    newRow["bf_zcyzj"] = drv["YZJ"].ToString();

                    newRow["sl"] = drv["sl"].ToString();
                }
            }

            // The dialog opens only when at least one record had a device. Cancelling it drops
            // those records and keeps the earlier linkEquiGrid.
            if (linkEquiResultData.Count > 0)
            {
                FrmLinkEqui fr = new FrmLinkEqui();
                fr.DisposalType = disposalType;
                fr.docId = docId;
                if (this.linkEquiGrid != null)
                    fr.InitData = this.linkEquiGrid.Data;
                // DataSource tells FrmLinkEqui where the preselected records came from: here the
                // check plan, and "data_collect" in InsertDisDocData.
                fr.DataSource = "check_plan";//盘点计划
                fr.InitSelectedDatas = linkEquiResultData;
                if (fr.ShowDialog() == DialogResult.OK)
                {
                    // The dialog's grid replaces the held link data, and the asset rows are then
                    // rebuilt from it.
                    this.linkEquiGrid = fr.gridAsset;
                    this.AddAssetByLinkEqui();
                }
            }

        }

        /// <summary>
        /// 根据DataGridView的某行、某列获取值
        /// </summary>
        /// <param name="curRow"></param>
        /// <param name="colName"></param>
        private string GetGridViewRowValue(DataGridViewRow curRow, string colName)
        {
            // A null cell value is returned as an empty string instead of throwing.
            if (curRow.Cells[colName].Value != null)
                return curRow.Cells[colName].Value.ToString();
            return string.Empty;
        }

        /// <summary>
        /// 从数据收集中把数据导入进来
        /// </summary>
        /// <param name="docData"></param>
        private void InsertDisDocData(XmlNode docData)
        {
            // Each child of docData is one asset record. Field values are read from its child
            // elements by name through GetXmlNodeInnerText.
            if (docData == null)
                return;

            string docId = this.panRelGradeDict1.GetValueByName("OID");

            if (ItemGrid == null)
                return;

            DataSelectionResultCollection linkEquiResultData = new DataSelectionResultCollection();
            XmlNode assetNode = docData.FirstChild;
            while (assetNode != null)
            {
                // A record with a device is sent to the link dialog. equi-OID must parse as a
                // long, or long.Parse throws.
                if (!string.IsNullOrEmpty(GetXmlNodeInnerText(assetNode, "equi-OID")))
                {
                    DataSelectionResult linkResult = new DataSelectionResult();
                    linkResult.OID = long.Parse(GetXmlNodeInnerText(assetNode, "equi-OID"));
                    linkResult.No = GetXmlNodeInnerText(assetNode, "equi-No");
                    linkResult.Name = GetXmlNodeInnerText(assetNode, "equi-Name");
                    linkResult.Tag = assetNode;
                    linkEquiResultData.Add(linkResult);
                    // Every branch must step to NextSibling before continue; otherwise the while
                    // loop would revisit the same node forever.
                    assetNode = assetNode.NextSibling;
                    continue;
                }
                // An asset already in the grid is skipped. As with the other branch, the loop has
                // to advance before continuing.
                if (!AllowInsertAsset(GetXmlNodeInnerText(assetNode, "asset-OID")))
                {
                    assetNode = assetNode.NextSibling;
                    continue;
                }
                DataRow newRow = ItemGrid.InsertRow();

                newRow["doc-OID"] = docId;
                newRow["OID"] = 0;
                newRow["asset_OID"] = GetXmlNodeInnerText(assetNode, "asset-OID");
                newRow["asset_No"] = GetXmlNodeInnerText(assetNode, "asset-No");
                newRow["asset_Name"] = GetXmlNodeInnerText(assetNode, "asset-Name");
                newRow["asset_No2"] = GetXmlNodeInnerText(assetNode, "asset-No2");
                newRow["asset_cost_center_No"] = GetXmlNodeInnerText(assetNode, "kostl-No");
                newRow["asset_cost_center_Name"] = GetXmlNodeInnerText(assetNode, "kostl-Name");
                newRow["asset_TXA50"] = GetXmlNodeInnerText(assetNode, "asset-TXA50");
                newRow["asset_HERST"] = GetXmlNodeInnerText(assetNode, "asset-HERST");
                newRow["asset_AKTIV"] = GetXmlNodeInnerText(assetNode, "asset-AKTIV");
                newRow["asset_NDJAR"] = GetXmlNodeInnerText(assetNode, "asset-NDJAR");

                newRow["ysynx"] = GetXmlNodeInnerText(assetNode, "ysynx");
                newRow["zcyz"] = GetXmlNodeInnerText(assetNode, "zcyz");
                newRow["zcljzj"] = GetXmlNodeInnerText(assetNode, "zcljzj");
                newRow["zcjz"] = GetXmlNodeInnerText(assetNode, "zcjz");
                newRow["ytjzzb"] = GetXmlNodeInnerText(assetNode, "ytjzzb");
                newRow["zmje"] = GetXmlNodeInnerText(assetNode, "zmje");
                newRow["zcyzj"] = GetXmlNodeInnerText(assetNode, "zcyzj");
                newRow["asset_USEDEPT_OID"] = GetXmlNodeInnerText(assetNode, "UseDept-OID");
                newRow["asset_GSBER_OID"] = GetXmlNodeInnerText(assetNode, "GSBER-OID");

                // The disposal amounts start equal to the book values, so the ratio to zcyz is 1.
                newRow["bfjz"] = GetXmlNodeInnerText(assetNode, "zcyz");
                newRow["bf_zcljzj"] = GetXmlNodeInnerText(assetNode, "zcljzj");
                newRow["bf_zcjz"] = GetXmlNodeInnerText(assetNode, "zcjz");
                newRow["bf_ytjzzb"] = GetXmlNodeInnerText(assetNode, "ytjzzb");
                newRow["bf_zmje"] = GetXmlNodeInnerText(assetNode, "zmje");
                newRow["bf_zcyzj"] = GetXmlNodeInnerText(assetNode, "zcyzj");

                newRow["sl"] = GetXmlNodeInnerText(assetNode, "sl");
                assetNode = assetNode.NextSibling;

            }
            if (linkEquiResultData.Count > 0)
            {
                FrmLinkEqui fr = new FrmLinkEqui();
                fr.DisposalType = disposalType;
                fr.docId = docId;
                if (this.linkEquiGrid != null)
                    fr.InitData = this.linkEquiGrid.Data;
                fr.DataSource = "data_collect";//数据收集
                fr.InitSelectedDatas = linkEquiResultData;

                if (fr.ShowDialog() == DialogResult.OK)
                {
                    linkEquiGrid = fr.gridAsset;
                    AddAssetByLinkEqui();
                }

            }

        }

        /// <summary>
        /// 取XML节点的内容
        /// </summary>
        /// <param name="xn">节点对象</param>
        /// <param name="xnName">节点名</param>
        /// <returns>节点Value值</returns>
        public static string GetXmlNodeInnerText(XmlNode xn, string xnName)
        {
            // xnName is evaluated as an XPath relative to xn, so a plain name selects the first
            // child element with that name. A missing element yields "", which callers treat as
            // absent.
            if (xn.SelectSingleNode(xnName) == null)
                return "";
            return xn.SelectSingleNode(xnName).InnerText;
        }

        /// <summary>
        /// 从设备台帐中选择资产 
        /// </summary>
        private void SelectEqui()
        {
            if (!CheckDoc())
                return;

            // The user picks devices from the PMSAP_EQUI selection with no condition. The whole
            // result becomes the dialog's initial selection.
            DataSelectionResultCollection selectResult = DataSelectionHelper.GetDataSelectionResult("PMSAP_EQUI");

            if (selectResult == null)
                return;
            string docId = this.panRelGradeDict1.GetValueByName("OID");
            FrmLinkEqui fr = new FrmLinkEqui();
            fr.DisposalType = disposalType;
            fr.docId = docId;
            if (this.linkEquiGrid != null)
                fr.InitData = this.linkEquiGrid.Data;
            // No DataSource is set here, unlike the import paths.
            fr.InitSelectedDatas = selectResult;
            if (fr.ShowDialog() == DialogResult.OK)
            {
                this.linkEquiGrid = fr.gridAsset;
                this.AddAssetByLinkEqui();
            }
        }

        /// <summary>
        /// 查看设备时弹出的方式
        /// </summary>
        private void ViewEqui()
        {
            // The dialog opens with only the held link data and no new selection. Confirming it
            // still rebuilds the affected asset rows.
            if (!CheckDoc())
                return;
            string docId = this.panRelGradeDict1.GetValueByName("OID");
            FrmLinkEqui fr = new FrmLinkEqui();
            fr.DisposalType = disposalType;
            fr.docId = docId;
            if (this.linkEquiGrid != null)
                fr.InitData = this.linkEquiGrid.Data;
            if (fr.ShowDialog() == DialogResult.OK)
            {
                this.linkEquiGrid = fr.gridAsset;
                this.AddAssetByLinkEqui();
            }
        }

        /// <summary>
        /// 新台账录入按设备转换
        /// </summary>
        private void AddAssetByLinkEqui()
        {
            // The view is reset to the grid's initial filter, so the copy holds exactly the rows
            // the link grid considers current.
            linkEquiGrid.Data.DefaultView.RowFilter = linkEquiGrid.InitRowFilter;
            DataTable dt = linkEquiGrid.Data.DefaultView.ToTable().Copy();

            // dtTemp has the same schema and ends with one row per asset-OID, with asset_bfjz
            // summed over that asset's devices. For example, two devices on asset 88 with 300 and
            // 200 become one row with 500.
            DataTable dtTemp = dt.Clone();
            foreach (DataRow dr in dt.Rows)
            {
                string assetId = dr["asset-OID"].ToString();
                // The id is compared without quotes, so asset-OID is treated as a numeric column
                // here.
                dtTemp.DefaultView.RowFilter = "[asset-OID] = " + assetId;
                if (dtTemp.DefaultView.Count == 0)
                    dtTemp.ImportRow(dr);
                else
                {
                    // Both values go through decimal.Parse, so an empty asset_bfjz on a duplicate
                    // asset throws here. The first-row path below treats empty values as 0.
                    dtTemp.DefaultView[0]["asset_bfjz"] = decimal.Parse(dtTemp.DefaultView[0]["asset_bfjz"].ToString()) + decimal.Parse(dr["asset_bfjz"].ToString());
                    dtTemp.DefaultView[0].EndEdit();
                }
            }
            string docId = this.panRelGradeDict1.GetValueByName("OID");
            // The grid's current filter is saved so that the update branch can narrow the view and
            // then restore it.
            DataView dvAsset = ItemGrid.Data.DefaultView;
            string rowFilter = dvAsset.RowFilter;
            foreach (DataRow dr in dtTemp.Rows)
            {
                string assetId = dr["asset-OID"].ToString();
                decimal zcyz = 0;
                decimal bfjz = 0;
                decimal zcljzj = 0;
                decimal zcjz = 0;
                decimal ytjzzb = 0;
                decimal zmje = 0;
                decimal zcyzj = 0;
                decimal chRate = 0;//比例 

                zcyz = string.IsNullOrEmpty(dr["asset-ZCYZ"].ToString()) ? 0 : decimal.Parse(dr["asset-ZCYZ"].ToString());
                // Assets with no original value are skipped, which keeps bfjz / zcyz from dividing
                // by zero.
                if (zcyz == 0)
                    continue;
                bfjz = string.IsNullOrEmpty(dr["asset_bfjz"].ToString()) ? 0 : decimal.Parse(dr["asset_bfjz"].ToString());
                zcljzj = string.IsNullOrEmpty(dr["asset-ZCLJZJ"].ToString()) ? 0 : decimal.Parse(dr["asset-ZCLJZJ"].ToString());
                zcjz = string.IsNullOrEmpty(dr["asset-JZ"].ToString()) ? 0 : decimal.Parse(dr["asset-JZ"].ToString());
                ytjzzb = string.IsNullOrEmpty(dr["asset-ZCJZ"].ToString()) ? 0 : decimal.Parse(dr["asset-ZCJZ"].ToString());
                zmje = string.IsNullOrEmpty(dr["asset-ZCJE"].ToString()) ? 0 : decimal.Parse(dr["asset-ZCJE"].ToString());
                zcyzj = string.IsNullOrEmpty(dr["asset-ZCYZJ"].ToString()) ? 0 : decimal.Parse(dr["asset-ZCYZJ"].ToString());
                // Every bf_* amount is scaled by the same ratio. For example, zcyz 10000 and bfjz
                // 2500 give chRate 0.25, so zcljzj 8000 becomes bf_zcljzj 2000.
                chRate = bfjz / zcyz;

                // If the asset is not yet visible in the grid, a new item row is built from the
                // link row's asset-* columns. Otherwise the existing row's disposal amounts are
                // replaced.
                if (AllowInsertAsset(assetId))
                {
                    DataRow newRow = ItemGrid.InsertRow();
                    newRow["doc-OID"] = docId;
                    newRow["OID"] = 0;
                    newRow["asset_OID"] = dr["asset-OID"].ToString();
                    newRow["asset_No"] = dr["asset-No"].ToString();
                    newRow["asset_No2"] = dr["asset-ANLN2"].ToString();
                    newRow["asset_Name"] = dr["asset-Name"].ToString();
                    newRow["asset_cost_center_No"] = dr["asset-cost_center-No"].ToString();
                    newRow["asset_cost_center_Name"] = dr["asset-cost_center-Name"].ToString();
                    newRow["asset_TXA50"] = dr["asset-TXA50"].ToString();
                    newRow["asset_HERST"] = dr["asset-HERST"].ToString();
                    newRow["asset_AKTIV"] = dr["asset-AKTIV"].ToString();
                    newRow["asset_NDJAR"] = dr["asset-NDJAR"].ToString();

                    newRow["ysynx"] = dr["asset-YSYNX"].ToString();
                    newRow["zcyz"] = dr["asset-ZCYZ"].ToString();
                    newRow["zcljzj"] = dr["asset-ZCLJZJ"].ToString();
                    newRow["zcjz"] = dr["asset-JZ"].ToString();
                    newRow["ytjzzb"] = dr["asset-ZCJZ"].ToString();
                    newRow["zmje"] = dr["asset-ZCJE"].ToString();
                    newRow["zcyzj"] = dr["asset-ZCYZJ"].ToString();

                    // bfjz holds the summed device amount, not the book value, so chRate is
                    // usually below 1 on this path.
                    newRow["bfjz"] = bfjz;
                    newRow["bf_zcljzj"] = chRate * zcljzj;
                    newRow["bf_zcjz"] = chRate * zcjz;
                    newRow["bf_ytjzzb"] = chRate * ytjzzb;
                    newRow["bf_zmje"] = chRate * zmje;
                    newRow["bf_zcyzj"] = chRate * zcyzj;

                    newRow["asset_USEDEPT_OID"] = dr["asset-USEDEPT-OID"].ToString();
                    newRow["asset_GSBER_OID"] = dr["asset-GSBER-OID"].ToString();
                    newRow["sl"] = dr["asset-SL"].ToString();

                    newRow.EndEdit();
                }
                else
                {
                    // The grid view is narrowed to the one matching row, which AllowInsertAsset
                    // has just shown to exist. The view is then restored to rowFilter.
                    dvAsset.RowFilter = rowFilter + " and [asset_OID] = " + assetId;
                    DataRowView assetRow = dvAsset[0];
                    assetRow["bfjz"] = bfjz;
                    assetRow["bf_zcljzj"] = chRate * zcljzj;
                    assetRow["bf_zcjz"] = chRate * zcjz;
                    assetRow["bf_ytjzzb"] = chRate * ytjzzb;
                    assetRow["bf_zmje"] = chRate * zmje;
                    assetRow["bf_zcyzj"] = chRate * zcyzj;
                    // A row still marked Insert keeps that state so that it is saved as new. Any
                    // other row is flagged Modify so that the changed amounts are saved.
                    if (assetRow["RowState"].ToString() != State.Insert.ToString())
                        assetRow["RowState"] = State.Modify;

                    assetRow.EndEdit();
                    this.ItemGrid.GridState = State.Modify;
                    dvAsset.RowFilter = rowFilter;
                }
            }
        }

        /// <summary>
        /// 检查是否有审批通过的资产
        /// </summary>
        private bool CheckApproveAsset()
        {
            // Pending cell edits are committed before the status values are read.
            this.ItemGrid.EndEdit();
            DataRowView drv;
            foreach (DataGridViewRow dr in this.ItemGrid.Rows)
            {
                // Grid row index N is read as DefaultView position N, so this relies on the grid
                // rows matching the view order.
                drv = this.ItemGrid.Data.DefaultView[dr.Index];
                if (drv["status"].ToString() == "1")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 资产自行审批检验
        /// </summary>
        public bool CheckApproveLimitation()
        {
            //本年度已审批的自行审批总额度
            decimal approvedSelfAmount = decimal.Parse(PubClass.sendInfo("资产处置业务.获取资产处置审批总额", "").InnerText);
            //单台资产审批限额
            decimal selfApproveSingleAmount = decimal.Parse(PubClass.GetConfig("SelfApproveAmout"));
            //年度自行审批总额度
            decimal selfApproveAllAmount = decimal.Parse(PubClass.GetConfig("YearSelfApproveAmout"));
            DataView dv = (DataView)ItemGrid.DataSource;
            bool overSingleAsset = false;
            string overAssetName = "";
            string overAssetZCYZ = "";
            // Only rows with self_approve "1" count. The first such row whose zcyz exceeds the
            // single-asset limit ends the scan.
            foreach (DataRowView drv in dv)
            {
                string isSelfApproveStatus = drv["self_approve"].ToString();
                if (isSelfApproveStatus == "1")
                {
                    //检测单台限额
                    if (decimal.Parse(drv["zcyz"].ToString()) > selfApproveSingleAmount)
                    {
                        overSingleAsset = true;
                        overAssetName = drv["asset_Name"].ToString();
                        overAssetZCYZ = drv["zcyz"].ToString();
                        break;
                    }
                    // The annual total adds zmje, while the single-asset test above uses zcyz. For
                    // example, a prior total of 80000 plus rows of 15000 and 10000 gives 105000,
                    // which fails against a limit of 100000.
                    approvedSelfAmount += decimal.Parse(drv["zmje"].ToString());
                }
            }
            //单台限额检查失败
            if (overSingleAsset)
            {
                MessageBox.Show("审批失败,原因:资产[" + overAssetName + "]原值[" + overAssetZCYZ + "]超出单项资产审批限额[" + selfApproveSingleAmount + "]!");
                return false;
            }
            //自行年度审批总额检查
            else if (approvedSelfAmount > selfApproveAllAmount)
            {
                MessageBox.Show("审批失败,原因:年度自行审批总额度[" + approvedSelfAmount + "]超出年度审批限额[" + selfApproveAllAmount + "]!");
                return false;
            }
            return true;
        }
        /// <summary>
        /// When NeedSelfApprove is set, passing the document needs the limits to hold; otherwise
        /// this handler does not block.
        /// </summary>
        private bool panRelGradeDict1_BeforePass()
        {
            if (NeedSelfApprove)
                return CheckApproveLimitation();
            return true;
        }
        /// <summary>
        /// The same limit check guards returning the document.
        /// </summary>
        private bool panRelGradeDict1_BeforeReturn()
        {
            if (NeedSelfApprove)
                return CheckApproveLimitation();
            return true;
        }
        private void grid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a header has index -1 for its row or its column, and such clicks are
            // ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            if (this.ItemGrid.Columns[e.ColumnIndex].Name == this.ItemGrid.ColumnNamePrefix + "appraisal_book_No")
            {
                // The value is read from CurrentRow, which a cell click has just moved to the
                // clicked row.
                string bookNo = this.ItemGrid.CurrentRow.Cells[this.ItemGrid.ColumnNamePrefix + "appraisal_book_No"].Value.ToString();
                if (string.IsNullOrEmpty(bookNo))
                    return;
                FormNormalCard frm = new FormNormalCard();
                // Single quotes are doubled so that the book number stays one literal inside the
                // condition. The Tag also tells the card which UI type and entity to build.
                frm.Tag = "<condition>[No]= '" + bookNo.Replace("'", "''") + "'</condition><build ui_type='AssetAppraisalBook' entity='AssetAppraisalBook' card_title='技术鉴定书' />";
                frm.ShowDialog();
            }
        }

        private void grid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // This handler fires for every cell change, including changes made in code, so it runs
            // only when a current data row exists.
            if (e.RowIndex < 0 || this.ItemGrid.Data == null || this.ItemGrid.CurrentDataRow == null)
                return;
            // Only edits to the bfjz column trigger the recalculation.
            if (this.ItemGrid.Columns[e.ColumnIndex].DataPropertyName != "bfjz")
                return;
            String curRowState = this.ItemGrid.CurrentDataRow["RowState"].ToString();
            // Browse-state rows are left alone. Only rows already being inserted or modified get
            // their bf_* amounts rewritten.
            if (curRowState == State.Insert.ToString() || curRowState == State.Modify.ToString())
            {
                //计算比例：处理金额/资产账面余额*（资产各个具体金额）
                decimal bfjz = string.IsNullOrEmpty(this.ItemGrid.CurrentDataRow["bfjz"].ToString()) ? 0 : decimal.Parse(this.ItemGrid.CurrentDataRow["bfjz"].ToString());
                decimal zcyz = string.IsNullOrEmpty(this.ItemGrid.CurrentDataRow["zcyz"].ToString()) ? 0 : decimal.Parse(this.ItemGrid.CurrentDataRow["zcyz"].ToString());
                // A zero original value would divide by zero, so the bf_* amounts are left
                // unchanged.
                if (zcyz == 0)
                    return;
                decimal zcljzj = string.IsNullOrEmpty(this.ItemGrid.CurrentDataRow["zcljzj"].ToString()) ? 0 : decimal.Parse(this.ItemGrid.CurrentDataRow["zcljzj"].ToString());
                decimal zcjz = string.IsNullOrEmpty(this.ItemGrid.CurrentDataRow["zcjz"].ToString()) ? 0 : decimal.Parse(this.ItemGrid.CurrentDataRow["zcjz"].ToString());
                decimal ytjzzb = string.IsNullOrEmpty(this.ItemGrid.CurrentDataRow["ytjzzb"].ToString()) ? 0 : decimal.Parse(this.ItemGrid.CurrentDataRow["ytjzzb"].ToString());
                decimal zmje = string.IsNullOrEmpty(this.ItemGrid.CurrentDataRow["zmje"].ToString()) ? 0 : decimal.Parse(this.ItemGrid.CurrentDataRow["zmje"].ToString());
                decimal zcyzj = string.IsNullOrEmpty(this.ItemGrid.CurrentDataRow["zcyzj"].ToString()) ? 0 : decimal.Parse(this.ItemGrid.CurrentDataRow["zcyzj"].ToString());

                // Each amount is scaled by bfjz / zcyz. For example, zcyz 5000 and bfjz 1000 give
                // 0.2, so zmje 3000 becomes bf_zmje 600.
                this.ItemGrid.CurrentDataRow["bf_zcljzj"] = bfjz / zcyz * zcljzj;
                this.ItemGrid.CurrentDataRow["bf_zcjz"] = bfjz / zcyz * zcjz;
                this.ItemGrid.CurrentDataRow["bf_ytjzzb"] = bfjz / zcyz * ytjzzb;
                this.ItemGrid.CurrentDataRow["bf_zmje"] = bfjz / zcyz * zmje;
                this.ItemGrid.CurrentDataRow["bf_zcyzj"] = bfjz / zcyz * zcyzj;
                this.ItemGrid.CurrentDataRow.EndEdit();
            }
        }

        /// <summary>
        /// 删除资产前的事件。 必须修改为将其关联设备台账也要删除
        /// </summary>
        private bool itemGrid_BeforeDelete()
        {
            //还需要删除设备数据
            deletedAssetId = this.ItemGrid.CurrentDataRow["asset_OID"].ToString();
            return true;
        }

        /// <summary>
        /// 删除资产后的事件。 必须修改为将其关联设备台账也要删除
        /// </summary>
        private void itemGrid_AfterDelete()
        {
            // An empty id means no asset was captured, so there are no links to mark.
            if (deletedAssetId == "")
                return;
            if (this.linkEquiGrid == null)
            {

                // When no link data is held, it is loaded from the AmScrapDocLinkEqui entity for
                // this document, so links saved in earlier sessions can still be marked.
                string docId = this.panRelGradeDict1.GetValueByName("OID");
                this.linkEquiGrid = new PanEntityDataGridView();
                linkEquiGrid.UiType = "AmScrapDocLinkEqui";
                this.linkEquiGrid.Entity = "AmScrapDocLinkEqui";
                linkEquiGrid.BuildStyle();
                linkEquiGrid.Condition = "<doc_id>" + docId + "</doc_id>";
                linkEquiGrid.BindData();
            }
            // The filter narrows the view to the deleted asset's link rows.
            linkEquiGrid.Data.DefaultView.RowFilter = linkEquiGrid.InitRowFilter + " and [asset-OID] = " + deletedAssetId;
            foreach (DataRowView drv in linkEquiGrid.Data.DefaultView)
            {
                // Each matching link row is flagged Deleted rather than removed. The rows are
                // written out by SaveLinkEqui after the header saves.
                drv["RowState"] = State.Deleted;
                drv.EndEdit();
                this.linkEquiGrid.GridState = State.Modify;
            }
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            // Tags are lowercased, so "SelectScrapJour" becomes "selectscrapjour" and matches
            // DoOperation's cases.
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }

        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The separator has no Tag, so clicking it does nothing.
            if (e.ClickedItem.Tag == null)
                return;

            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }
        private void DoOperation(string operCode)
        {
            // A code with no matching case is ignored.
            switch (operCode)
            {
                case "impdata":
                    ImportCheckAsset();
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
                    this.SelectScrapJour();
                    break;
            }
        }
        private void panRelGradeDict1_AfterInsert()
        {
            // The user's business scope is looked up on the server only once per session. After
            // the first call it is cached in AppGlobalVariable, and later inserts skip the
            // request.
            if (AppGlobalVariable.GetVariableValue("CurrUserBizScopeId") == null)
            {
                XmlNode userDeptNode = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>DeptExtInfo</EntityID><Condition><DEPT>" + AppGlobalVariable.g_UserDeptID + "</DEPT></Condition>");
                // If the lookup returns no row, the cache stays empty and the lookup is tried
                // again on the next insert.
                if (userDeptNode != null && userDeptNode.ChildNodes.Count > 0)
                {
                    AppGlobalVariable.SetVariableValue("CurrUserBizScopeId", userDeptNode.ChildNodes[0].SelectSingleNode("biz_scope-OID").InnerText);
                    AppGlobalVariable.SetVariableValue("CurrUserBizScopeNo", userDeptNode.ChildNodes[0].SelectSingleNode("biz_scope-No").InnerText);
                    AppGlobalVariable.SetVariableValue("CurrUserBizScopeName", userDeptNode.ChildNodes[0].SelectSingleNode("biz_scope-Name").InnerText);
                }
            }

            // The applicant department and applicant start as the current user. CheckDoc later
            // needs app_dept-No to be filled.
            panRelGradeDict1.SetValueByName("app_dept-OID", AppGlobalVariable.g_UserDeptID);
            panRelGradeDict1.SetValueByName("app_dept-No", AppGlobalVariable.g_UserDeptNo);
            panRelGradeDict1.SetValueByName("app_dept-Name", AppGlobalVariable.g_UserDeptName);
            panRelGradeDict1.SetValueByName("applicant", AppGlobalVariable.g_UserName);
            //记录申报时间
            panRelGradeDict1.SetValueByName("app_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));

            panRelGradeDict1.SetValueByName("creation_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("creation_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("creation_init-Name", AppGlobalVariable.g_UserName);
            // Creation and modification fields are stamped with the current user and the current
            // date in yyyy-MM-dd format.
            panRelGradeDict1.SetValueByName("creation_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));


            panRelGradeDict1.SetValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            // Status "1" is set before the defaults below, so a default named status overrides it.
            panRelGradeDict1.SetValueByName("status", "1");
            // Each child node of defaultValues sets the field given by its name attribute to its
            // value attribute. Because they are applied last, these defaults win over the values
            // above.
            if (defaultValues != null)
            {
                XmlNode node = defaultValues.FirstChild;
                while (node != null)
                {
                    panRelGradeDict1.SetValueByName(node.Attributes["name"].Value, node.Attributes["value"].Value);
                    node = node.NextSibling;
                }
            }
            // A new document starts with no link data, so links from a previous document cannot be
            // carried over.
            linkEquiGrid = null;
        }

        /// <summary>
        ///保存前必须存在至少一个资产
        /// </summary>
        private bool panRelGradeDict1_BeforeSave()
        {
            // A document with no item rows cannot be saved.
            if (this.ItemGrid.Rows.Count == 0)
            {
                MessageBox.Show("至少要选择一个资产！", "提示信息");
                return false;
            }
            else
            {
                DataRowView drv;
                string assetName;
                string assetId;
                // Every pair of rows is compared by asset_OID, so any asset that appears twice
                // stops the save. For example, with rows A, B, A, the first row finds the third
                // and the message names A.
                foreach (DataGridViewRow dr in this.ItemGrid.Rows)
                {
                    drv = this.ItemGrid.Data.DefaultView[dr.Index];
                    assetName = drv["asset_Name"].ToString();
                    assetId = drv["asset_OID"].ToString();
                    foreach (DataGridViewRow otherRow in this.ItemGrid.Rows)
                    {
                        if (otherRow.Index == dr.Index)
                            continue;
                        if (assetId == this.ItemGrid.Data.DefaultView[otherRow.Index]["asset_OID"].ToString())
                        {
                            MessageBox.Show("单据行中存在重复的资产[" + assetName + "]!", "提示信息");
                            return false;
                        }
                    }

                }
                // The modifier fields are restamped only when the checks pass.
                this.panRelGradeDict1.SetValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
                this.panRelGradeDict1.SetValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
                this.panRelGradeDict1.SetValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
                this.panRelGradeDict1.SetValueByName("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
                return true;
            }
        }

        private void panRelGradeDict1_AfterDelete()
        {
            // Once the document is deleted, the held link data no longer belongs to any document.
            linkEquiGrid = null;
        }

        private void panRelGradeDict1_AfterSave()
        {
            // This runs after the header is saved, so the header's OID can be read and written
            // into the link rows.
            SaveLinkEqui();
        }

        /// <summary>
        /// 保存设备与资产的关联数据
        /// </summary>
        private void SaveLinkEqui()
        {
            // When no link data was touched in this session, nothing is written.
            if (linkEquiGrid != null)
            {
                linkEquiGrid.ValidateBeforeSave = false;
                linkEquiGrid.RetrieveAfterSave = false;
                foreach (DataRow dr in linkEquiGrid.Data.Rows)
                {
                    // Every link row, including those flagged Deleted, is tied to the saved
                    // document's OID.
                    dr["doc_id"] = this.panRelGradeDict1.GetValueByName("OID");
                    dr.EndEdit();
                }
                linkEquiGrid.SaveRow();
                // The grid is dropped after saving, so the next change starts from fresh link
                // data.
                linkEquiGrid = null;
            }

        }
    }
}
