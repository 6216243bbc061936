/*
 * Lets a user maintain the equipment-to-asset link rows of one document in two grids: gridAsset
 * holds the link rows themselves, and gridEqui shows one row per distinct equi-OID taken from
 * them. The Load handler reads the public fields docId, assetId, InitData, InitSelectedDatas,
 * DataSource and DisposalType, so they must be set before the form is shown. Clicking an equipment
 * row goes through QueryLinkAsset, which records SelectedEquiId and filters gridAsset down to that
 * equipment's rows. Adding assets, deleting an equipment and spreading equi_bfjz then act on that
 * filtered view. Only gridAsset is saved, through SaveLinkEqui.
 */
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Sylelin.UI;
using Sylelin.UI.Controls;


namespace BeldaNia.UI.Disposal
{
    public partial class FrmLinkEqui : Form
    {
        public FrmLinkEqui()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Written into doc_id of every new row, and sent as the load condition of gridAsset.
        /// </summary>
        public string docId = "";
        /// <summary>
        /// When non-empty, narrows the asset rows to this asset-OID and hides the equipment
        /// buttons, the asset panel and the OK button; if it parses as a long, it also limits the
        /// equipment selection to that asset.
        /// </summary>
        public string assetId = "";
        /// <summary>
        /// equi-OID of the equipment whose assets gridAsset currently shows. QueryLinkAsset
        /// compares against it to skip refiltering, and SelectAsset writes it into new asset rows.
        /// </summary>
        private string SelectedEquiId = "";
        /// <summary>
        /// Selection passed in before the form is shown; SelectEqui compares its argument with this
        /// field by reference to decide how to read each result's Tag.
        /// </summary>
        public DataSelectionResultCollection InitSelectedDatas = null;
        /// <summary>
        /// Preloaded link rows; when null, gridAsset loads its own rows with BindData instead.
        /// </summary>
        public DataTable InitData = null;
        /// <summary>
        /// Together with InitSelectedDatas, decides the Tag shape: "check_plan" means a DataRowView
        /// with equi_id, ANLN1 and ASSET_ID columns, and "data_collect" means an XmlNode.
        /// </summary>
        public string DataSource = null;
        /// <summary>
        /// Compared with "9504" and "9505" to hide or show the bfjz columns and to turn the value
        /// split on or off.
        /// </summary>
        public string DisposalType = "";

        private void FrmLinkEqui_Load(object sender, System.EventArgs e)
        {
            gridAsset.UiType = "AmScrapDocLinkEqui";
            gridAsset.Entity = "AmScrapDocLinkEqui";
            gridAsset.BuildStyle();
            gridAsset.Condition = "<doc_id>" + docId + "</doc_id>";

            if (InitData == null)
            {
                this.gridAsset.BindData();
            }
            else
            {
                // DataSource is bound to the same DefaultView object that Data.DefaultView
                // returns, so later RowFilter changes made through Data show in the grid.
                this.gridAsset.Data = InitData;
                this.gridAsset.DataSource = InitData.DefaultView;
            }

            // Starts from the base filter, which hides rows whose RowState is Delete or Deleted;
            // the assetId clause below is appended to it.
            this.gridAsset.Data.DefaultView.RowFilter = this.gridAsset.InitRowFilter;

            if (!string.IsNullOrEmpty(assetId))
            {
                DataView dv = this.gridAsset.Data.DefaultView;
                // assetId is appended without quotes, so it must be numeric text for the filter
                // expression to parse.
                dv.RowFilter = dv.RowFilter + " and [asset-OID] = " + assetId;
            }

            gridEqui.UiType = "AmScrapDocLinkEquiList";
            gridEqui.Entity = "AmScrapDocLinkEqui";
            gridEqui.BuildStyle();
            // Builds the equipment list from the visible asset rows: ToTable copies the filtered
            // view, Clone gives an empty table with the same columns, and the loop keeps only the
            // first row of each equi-OID. For example, rows with equi-OID 5, 5 and 7 give two
            // equipment rows, 5 and 7.
            DataTable sourceTable=this.gridAsset.Data.DefaultView.ToTable().Copy();
            DataTable resultTable=sourceTable.Clone();
            string equiID;
            foreach(DataRow row in sourceTable.Rows)
            {
                 equiID = row["equi-OID"].ToString();
                 // Filtering resultTable's own view serves as a lookup of the equi-OIDs already
                 // imported.
                 resultTable.DefaultView.RowFilter = " [equi-OID] = '" + equiID + "'";
                 if(resultTable.DefaultView.Count >0) continue;
                 resultTable.ImportRow(row);
            }
            // Replacing the lookup filter is needed before binding; otherwise the grid would show
            // only rows of the last equi-OID seen.
            resultTable.DefaultView.RowFilter = gridEqui.InitRowFilter;
            this.gridEqui.Data = resultTable;
            this.gridEqui.DataSource = resultTable.DefaultView;
            SelectEqui(this.InitSelectedDatas);
            // SelectEqui returns early when InitSelectedDatas is null, so this call makes sure
            // gridAsset is filtered to the current equipment in that case too.
            QueryLinkAsset();

            if (DisposalType == "9504")
            {
                // The same "9504" value also turns off the split in gridEqui_CellValueChanged.
                gridEqui.Columns[gridEqui.ColumnNamePrefix + "equi_bfjz"].Visible = false;
                gridAsset.Columns[gridAsset.ColumnNamePrefix + "asset_bfjz"].Visible = false;
            }

            //界面调整
            InitUi();
        }

        //界面调整
        private void InitUi()
        {
            //如果指定了资产ID，则显示报废净值
            bool isLinkSplit = !string.IsNullOrEmpty(assetId) && DisposalType == "9505";

            //设备列表只读
            this.gridEqui.AllowEdit = false;

            //如果指定了资产ID，则隐藏设备列表部分
            panelEqui.Visible = this.panel2.Visible = this.btnOk.Visible = string.IsNullOrEmpty(assetId);

            //设置设备报废净值的编辑状态
            gridEqui.Columns[gridEqui.ColumnNamePrefix + "equi_bfjz"].ReadOnly = !string.IsNullOrEmpty(assetId);

            // InitUi runs after the hiding in Load and overwrites this column's visibility; for
            // "9504" it stays hidden because isLinkSplit needs "9505".
            gridEqui.Columns[gridEqui.ColumnNamePrefix + "asset_bfjz"].Visible = isLinkSplit;
            //设置资产报废净值编辑状态，比较特殊，只允许查看
            gridEqui.Columns[gridEqui.ColumnNamePrefix + "asset_bfjz"].ReadOnly = true;
        }

        /// <summary>
        /// A null result from the selection means nothing was chosen. An empty or non-numeric
        /// assetId leaves the selection unrestricted.
        /// </summary>
        private void SelectEqui()
        {
            string postfixSql = "";
            long assetOid;
            if (long.TryParse(assetId, out assetOid)) postfixSql = " and [ASSET] = " + assetOid;
            DataSelectionResultCollection res = DataSelectionHelper.GetDataSelectionResult("PMSAP_EQUI", postfixSql);
            if (res == null) return;
            SelectEqui(res);
        }

        /// <summary>
        /// For each selected equipment not yet in gridEqui, inserts an equipment row, then asks a
        /// service for the assets tied to its asset number and inserts one gridAsset row per child
        /// node of the reply. Null datas does nothing.
        /// </summary>
        public void SelectEqui(DataSelectionResultCollection datas)
        {
            if (datas == null) return;

            // ToTable takes a snapshot of gridEqui's visible rows before the loop; the duplicate
            // checks compare only against that snapshot.
            DataView equiAssetDV = this.gridEqui.Data.DefaultView.ToTable().DefaultView;//以已选设备为过滤条件的数据视图
            string curEquiId = "";
            string curAssetNo = "";
            DataRowView drv = null;
            DataRow row = null;
            XmlNode retNode = null;
            XmlNode curNode = null;
            DataRow assetRow = null;

            foreach (DataSelectionResult res in datas)
            {
                curEquiId = "";
                curAssetNo = "";
                drv = null;
                row = null;
                // The first two branches apply only when datas is the very object held in
                // InitSelectedDatas. A selection made with the button always takes the last
                // branch, where Tag is a DataRowView with OID, No, Name, ASSET-OID and ASSET-No
                // columns.
                if (this.DataSource == "check_plan" && datas == this.InitSelectedDatas)
                {
                    drv = (DataRowView)res.Tag;
                    curEquiId = drv["equi_id"].ToString();
                    equiAssetDV.RowFilter = "[equi-OID] = " + curEquiId;
                    if (equiAssetDV.Count >= 1) continue;//检查是否重复选入设备列表
                    curAssetNo = drv["ANLN1"].ToString();//取得关联的资产编号
                    row = this.gridEqui.InsertRow();
                    row["OID"] = 0;
                    row["doc_id"] = this.docId;
                    row["equi-OID"] = curEquiId;
                    row["equi-No"] = drv["equi_no"].ToString();
                    row["equi-Name"] = drv["equi_name"].ToString();
                    row["asset-OID"] = drv["ASSET_ID"].ToString();
              
                    row["asset-No"] = curAssetNo;
                }
                else if (this.DataSource == "data_collect" && datas == this.InitSelectedDatas)
                {
                    curEquiId = res.OID.ToString();
                    equiAssetDV.RowFilter = "[equi-OID] = " + curEquiId;
                    if (equiAssetDV.Count >= 1) continue;//检查是否重复选入设备列表
                    curNode = (XmlNode)res.Tag;
                    curAssetNo = BaseControlPubClass.GetChildNodeInnerText(curNode, "asset-No");//取得关联的资产编号
                    row = this.gridEqui.InsertRow();
                    row["OID"] = 0;
                    row["doc_id"] = this.docId;
                    row["equi-OID"] = curEquiId;
                    row["equi-No"] = BaseControlPubClass.GetChildNodeInnerText(curNode, "equi-No");
                    row["equi-Name"] = BaseControlPubClass.GetChildNodeInnerText(curNode, "equi-Name");
                    row["asset-OID"] = BaseControlPubClass.GetChildNodeInnerText(curNode, "asset-OID");
              
                    row["asset-No"] = curAssetNo;
                }
                else
                {
                    drv = (DataRowView)res.Tag;
                    curEquiId = res.OID.ToString();
                    equiAssetDV.RowFilter = "[equi-OID] = " + curEquiId;
                    if (equiAssetDV.Count >= 1) continue;//检查是否重复选入设备列表
                    curAssetNo = drv["ASSET-No"].ToString();//取得关联的资产编号
                    row = this.gridEqui.InsertRow();
                    row["OID"] = 0;
                    row["doc_id"] = this.docId;
                    row["equi-OID"] = drv["OID"].ToString();
                    row["equi-No"] = drv["No"].ToString();
                    row["equi-Name"] = drv["Name"].ToString();
                    row["asset-OID"] = drv["ASSET-OID"].ToString();
                    row["asset-No"] = curAssetNo;
                }

                row.EndEdit();

                // Each child node of the reply is read as one asset. A null reply skips to the
                // next selection and leaves this equipment row without assets.
                retNode = PubClass.sendInfo("资产处置业务.根据资产编号取关联资产", "<assetNo>" + curAssetNo + "</assetNo>");
                if (retNode == null) continue;
                curNode = retNode.FirstChild;
                while (curNode != null)
                {
                    // Every field is read as SelectSingleNode(...).InnerText, so a child node that
                    // lacks any of these elements throws a NullReferenceException.
                    assetRow = this.gridAsset.InsertRow();
                    assetRow["OID"] = 0;
                    assetRow["doc_id"] = this.docId;
                    assetRow["equi-OID"] = row["equi-OID"].ToString();
                    assetRow["equi-No"] = row["equi-No"].ToString();
                    assetRow["equi-Name"] = row["equi-Name"].ToString();

                    assetRow["asset-OID"] = curNode.SelectSingleNode("OID").InnerText;
                    assetRow["asset-No"] = curNode.SelectSingleNode("No").InnerText;
                    assetRow["asset-Name"] = curNode.SelectSingleNode("Name").InnerText;
                    assetRow["asset-ANLN2"] = curNode.SelectSingleNode("ANLN2").InnerText;
                    assetRow["asset-cost_center-No"] = curNode.SelectSingleNode("cost_center-No").InnerText;
                    assetRow["asset-cost_center-Name"] = curNode.SelectSingleNode("cost_center-Name").InnerText;
                    assetRow["asset-TXA50"] = curNode.SelectSingleNode("TXA50").InnerText;
                    assetRow["asset-HERST"] = curNode.SelectSingleNode("HERST").InnerText;
                    assetRow["asset-AKTIV"] = curNode.SelectSingleNode("AKTIV").InnerText;
                    assetRow["asset-NDJAR"] = curNode.SelectSingleNode("NDJAR").InnerText;
                    assetRow["asset-YSYNX"] = curNode.SelectSingleNode("YSYNX").InnerText;
                    assetRow["asset-ZCYZ"] = curNode.SelectSingleNode("ZCYZ").InnerText;
                    assetRow["asset-ZCLJZJ"] = curNode.SelectSingleNode("ZCLJZJ").InnerText;
                    assetRow["asset-JZ"] = curNode.SelectSingleNode("JZ").InnerText;
                    assetRow["asset-ZCJZ"] = curNode.SelectSingleNode("ZCJZ").InnerText;
                    assetRow["asset-ZCJE"] = curNode.SelectSingleNode("ZCJE").InnerText;
                    assetRow["asset-ZCYZJ"] = curNode.SelectSingleNode("ZCYZJ").InnerText;
                    assetRow["asset-USEDEPT-OID"] = curNode.SelectSingleNode("USEDEPT-OID").InnerText;
                    assetRow["asset-GSBER-OID"] = curNode.SelectSingleNode("GSBER-OID").InnerText;
                    // asset-SL is filled from the MENGE element, the one field whose name differs
                    // from its source.
                    assetRow["asset-SL"] = curNode.SelectSingleNode("MENGE").InnerText;

                    curNode = curNode.NextSibling;
                }
            }

            // Refilters gridAsset to the current equipment once all rows are in.
            this.QueryLinkAsset();

        }

        /// <summary>
        /// Adds assets to the equipment in the current gridEqui row. The selection is limited to
        /// assets whose No equals that row's asset-No, with single quotes doubled inside the
        /// literal. Each chosen asset not already listed becomes a new gridAsset row.
        /// </summary>
        private void SelectAsset()
        {
            if (this.gridEqui.CurrentRow == null) return;
            string equiAssetNo = this.gridEqui.CurrentDataRow["asset-No"].ToString(); //关联资产编号

            string postfixSql = " and [No] = '" + equiAssetNo.Replace("'", "''") + "'";
            DataSelectionResultCollection res = DataSelectionHelper.GetDataSelectionResult("SelectAssetForDisposal", postfixSql);
            if (res == null) return;

            // The duplicate check uses gridAsset's current view, which QueryLinkAsset narrows to
            // the selected equipment, so an asset linked only to another equipment is not counted
            // as a duplicate.
            DataView assetDV=this.gridAsset.Data.DefaultView.ToTable().DefaultView;
            foreach (DataSelectionResult result in res)
            {
                //检查是否已经在关联资产列表中
                assetDV.RowFilter="[asset-OID]="+result.OID.ToString();
                if(assetDV.Count >= 1) continue;
                
                DataRowView equiDrv = this.gridEqui.CurrentDataRow;
                DataRowView assetDrv=(DataRowView)result.Tag;
                
                DataRow row = this.gridAsset.InsertRow();
                row["OID"] = 0;
                row["doc_id"] = this.docId;
                // equi-OID comes from SelectedEquiId, set by the last QueryLinkAsset, while
                // equi-No and equi-Name come from gridEqui's current row.
                row["equi-OID"] = this.SelectedEquiId;
                row["equi-No"] = equiDrv["equi-No"];
                row["equi-Name"] = equiDrv["equi-Name"];

                row["asset-OID"] = assetDrv["OID"].ToString();
                row["asset-No"] = assetDrv["No"].ToString();
                row["asset-Name"] = assetDrv["Name"].ToString();
                row["asset-ANLN2"] = assetDrv["ANLN2"].ToString();
                row["asset-cost_center-No"] = assetDrv["KOSTL-No"].ToString();
                row["asset-cost_center-Name"] = assetDrv["KOSTL-Name"].ToString();
                row["asset-TXA50"] = assetDrv["TXA50"].ToString();
                row["asset-HERST"] = assetDrv["HERST"].ToString();
                row["asset-AKTIV"] = assetDrv["AKTIV"].ToString();
                row["asset-NDJAR"] = assetDrv["NDJAR"].ToString();
                // asset-YSYNX comes from used_years, and the cost center fields come from KOSTL-No
                // and KOSTL-Name. Unlike SelectEqui, this method does not set asset-SL.
                row["asset-YSYNX"] = assetDrv["used_years"].ToString();
                row["asset-ZCYZ"] = assetDrv["ZCYZ"].ToString();
                row["asset-ZCLJZJ"] = assetDrv["ZCLJZJ"].ToString();
                row["asset-JZ"] = assetDrv["JZ"].ToString();
                row["asset-ZCJZ"] = assetDrv["ZCJZ"].ToString();
                row["asset-ZCJE"] = assetDrv["ZCJE"].ToString();
                row["asset-ZCYZJ"] = assetDrv["ZCYZJ"].ToString();
                row["asset-USEDEPT-OID"] = assetDrv["USEDEPT-OID"].ToString();
                row["asset-GSBER-OID"] = assetDrv["GSBER-OID"].ToString();
            }
        }

        private void QueryLinkAsset()
        {
            // Does nothing when there is no current row or when that row is the equipment already
            // shown. For example, clicking two cells of the same equipment row filters only once.
            if (this.gridEqui.CurrentRow == null || this.gridEqui.CurrentDataRow["equi-OID"].ToString() == this.SelectedEquiId) return;
            this.SelectedEquiId = this.gridEqui.CurrentDataRow["equi-OID"].ToString();
            this.gridAsset.Data.DefaultView.RowFilter = this.gridAsset.InitRowFilter +" and [equi-OID] = " + this.SelectedEquiId;
        }

        private void btnSelectEqui_Click(object sender, System.EventArgs e)
        {
            SelectEqui();
        }

        public bool SaveLinkEqui()
        {
            // Both flags are turned off before SaveRow and stay off afterwards; the method returns
            // SaveRow's result.
            this.gridAsset.ValidateBeforeSave = false;
            this.gridAsset.RetrieveAfterSave = false;
            return this.gridAsset.SaveRow();
        }

        private void btnAddAsset_Click(object sender, System.EventArgs e)
        {
            this.SelectAsset();
        }

        private void gridEqui_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            QueryLinkAsset();
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a modal dialog; nothing is saved here.
            this.DialogResult = DialogResult.OK;
        }

        private void btnDeleteAsset_Click(object sender, System.EventArgs e)
        {
            this.gridAsset.DeleteSelectedRows();
        }

        private void btnDeleteEqui_Click(object sender, System.EventArgs e)
        {
            // The marking below covers gridAsset's current view, which QueryLinkAsset narrowed to
            // this equipment, so only its asset rows are marked Delete.
            this.gridEqui.DeleteRow();//删除设备

            foreach (DataRowView drv in this.gridAsset.Data.DefaultView)
            {
                drv["RowState"] = State.Delete;
                drv.EndEdit();
                this.gridAsset.GridState = State.Update;
            }//删除对应的资产行

            // SelectedEquiId still holds the deleted equipment's id, so QueryLinkAsset refilters
            // as soon as the current row is a different equipment.
            QueryLinkAsset();
        }

        //设备报废净值变动时分摊计算处理
        private void gridEqui_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The split runs only for a real row of a bound grid and never for "9504". The two
            // checks below also require the changed column to be bound to equi_bfjz, on a row
            // whose RowState is Add or Update.
            if (e.RowIndex < 0 || this.gridEqui.Data == null || DisposalType == "9504") return;
            if (this.gridEqui.Columns[e.ColumnIndex].DataPropertyName != "equi_bfjz") return;
            string rowState = this.gridEqui.CurrentDataRow["RowState"].ToString();
            if (rowState != State.Add.ToString() && rowState != State.Update.ToString()) return;
            // An empty equi_bfjz counts as 0; decimal.Parse throws on any other non-numeric text,
            // and the same holds for asset-ZCYZ below.
            decimal curEquiBfjz = string.IsNullOrEmpty(this.gridEqui.CurrentDataRow["equi_bfjz"].ToString()) ? 0 : decimal.Parse(this.gridEqui.CurrentDataRow["equi_bfjz"].ToString());
            decimal totalAssetZcyz = 0;
            foreach (DataRowView drv in this.gridAsset.Data.DefaultView)
            {
                totalAssetZcyz += string.IsNullOrEmpty(drv["asset-ZCYZ"].ToString()) ? 0 : decimal.Parse(drv["asset-ZCYZ"].ToString());
            }
            // A zero total would throw DivideByZeroException in the division below, so nothing is
            // split in that case.
            if (totalAssetZcyz == 0) return;

            foreach (DataRowView drv in this.gridAsset.Data.DefaultView)
            {
                this.gridAsset.GridState = State.Update;
                drv["RowState"] = State.Update.ToString();
                drv["equi_bfjz"] = curEquiBfjz;
                // Each visible asset row gets the equipment value times its share of the total
                // asset-ZCYZ. With equi_bfjz 300 and ZCYZ values 100 and 200, the total is 300 and
                // the rows get 100 and 200. Dividing before multiplying can leave rounding in the
                // last decimal digits.
                drv["asset_bfjz"] = (string.IsNullOrEmpty(drv["asset-ZCYZ"].ToString()) ? 0 : decimal.Parse(drv["asset-ZCYZ"].ToString())) / totalAssetZcyz * curEquiBfjz;
                drv.EndEdit();
            }
        }

        private void FrmLinkEqui_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
