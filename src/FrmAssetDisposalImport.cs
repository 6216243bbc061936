/*
 * Offers two ways to fill a disposal document, one on each tab; both grids are filled once in
 * OnLoad from the entity service. The first tab lists stock-take results narrowed by queryConn,
 * UseDept and GsberID. The second lists collected-data batches of DisposalID. The caller has to
 * set these fields before showing the dialog. Ticking stock-take rows fills
 * CheckResultDataBySelect and closes with OK. Picking a batch fetches its items, passes them to
 * RefreshADData and also closes with OK, so after OK the caller tells the two paths apart by which
 * of these happened.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Sylelin.UI;
using Sylelin.UI.Controls;

namespace BeldaNia.UI.Disposal
{
    /// <summary>
    /// Imports assets into a disposal document from stock-take results or from data collection. The
    /// stock-take rows meeting queryConn (an XML condition, e.g. &lt;IMPORTEDNOTEID-OID&gt;9505&lt;/IMPORTEDNOTEID-OID&gt;)
    /// are listed; the ticked ones come back in CheckResultDataBySelect when the dialog closes with OK. A
    /// collected-data batch of the disposal type is handed, as records, to RefreshADData.
    /// </summary>
    public class FrmAssetDisposalImport : Form
    {
        /// <summary>
        /// Receives the service's answer for AmDataCollectItem as one node whose children are the
        /// batch's records.
        /// </summary>
        public delegate void RefreshAssetDisposalData(XmlNode docData);

        /// <summary>
        /// Inner XML of the Condition element. It is put into the request unchanged, so any text in
        /// it must already be escaped.
        /// </summary>
        public string queryConn = "";
        public string DisposalID = "";
        public string GsberID = "";
        /// <summary>
        /// Like GsberID, this is appended in OnLoad without escaping. When it is empty, no
        /// condition is added for it.
        /// </summary>
        public string UseDept = "";
        public RefreshAssetDisposalData RefreshADData;
        public DataSelectionResultCollection CheckResultDataBySelect;

        public readonly DataGridView gridCheckResult = new DataGridView();
        public readonly DataGridView gridCollect = new DataGridView();
        /// <summary>
        /// The stock-take table behind gridCheckResult, with an added leading bool tick column.
        /// ImportCheckResults reads the ticks from this table, so OnLoad must have run first.
        /// </summary>
        private DataTable checkResults;

        public FrmAssetDisposalImport()
        {
            Text = "导入处置资产";
            Size = new Size(900, 520);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            TabPage checkPage = new TabPage("盘点结果"), collectPage = new TabPage("数据收集");
            foreach (DataGridView grid in new DataGridView[] { gridCheckResult, gridCollect })
            {
                grid.Dock = DockStyle.Fill;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            // Read-only, single selection: ImportCollectedData only looks at the current row.
            gridCollect.ReadOnly = true;
            gridCollect.MultiSelect = false;
            Button ok = new Button { Text = "导入选中的盘点结果(&O)", Dock = DockStyle.Bottom, Height = 28 };
            // This button has no DialogResult, so the dialog stays open when nothing is ticked.
            ok.Click += delegate { ImportCheckResults(); };
            // The Fill grid is added before the Bottom button so that the button takes its strip
            // first and the grid fills the rest. The same order is used for the other pages and
            // for the form.
            checkPage.Controls.Add(gridCheckResult);
            checkPage.Controls.Add(ok);
            Button collect = new Button { Text = "导入选中的数据收集(&D)", Dock = DockStyle.Bottom, Height = 28 };
            collect.Click += delegate { ImportCollectedData(); };
            collectPage.Controls.Add(gridCollect);
            collectPage.Controls.Add(collect);
            tabs.TabPages.Add(checkPage);
            tabs.TabPages.Add(collectPage);
            Button cancel = new Button { Text = "取消(&C)", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            Controls.Add(tabs);
            Controls.Add(cancel);
            CancelButton = cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Example: with UseDept 12 and GsberID 3, the condition becomes queryConn followed by
            // the CurrUseDept-OID element holding 12 and the GSBER-OID element holding 3.
            string condition = queryConn;
            if (!string.IsNullOrEmpty(UseDept))
                condition += "<CurrUseDept-OID>" + UseDept + "</CurrUseDept-OID>";
            if (!string.IsNullOrEmpty(GsberID))
                condition += "<GSBER-OID>" + GsberID + "</GSBER-OID>";
            // An empty answer gives a table with no data columns and no rows. The grid then shows
            // only the tick column, and importing reports that nothing is ticked.
            checkResults = Records("AmCheckResult", condition);
            // SetOrdinal(0) makes the tick column the first one. The loop below depends on that,
            // because it leaves only column index 0 editable.
            checkResults.Columns.Add("选择", typeof(bool)).SetOrdinal(0);
            // A new column holds DBNull. Setting false makes every tick cell a bool from the
            // start.
            foreach (DataRow r in checkResults.Rows)
                r["选择"] = false;
            gridCheckResult.DataSource = checkResults.DefaultView;
            foreach (DataGridViewColumn c in gridCheckResult.Columns)
                c.ReadOnly = c.Index != 0;
            // DisposalID is escaped here, unlike the stock-take conditions above.
            gridCollect.DataSource = Records("AmDataCollect", "<disposal_type>" + Sylelin.XmlUtil.FormatXmlText(DisposalID) + "</disposal_type>").DefaultView;
            base.OnLoad(e);
        }

        /// <summary>The entity's records that meet the XML condition, as a table for a grid.</summary>
        private static DataTable Records(string entity, string condition)
        {
            // The columns come from the first record's children and are all strings. A later
            // record with an element the first one lacks makes the row assignment throw.
            // XmlConvert.DecodeName turns escapes such as _x0020_ back into characters, so each
            // column gets the name the service encoded.
            XmlNode records = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>" + entity + "</EntityID><Condition>" + condition + "</Condition>");
            DataTable table = new DataTable();
            if (records.FirstChild != null)
                foreach (XmlNode c in records.FirstChild.ChildNodes)
                    table.Columns.Add(XmlConvert.DecodeName(c.Name));
            foreach (XmlNode item in records.ChildNodes)
            {
                DataRow row = table.Rows.Add();
                foreach (XmlNode c in item.ChildNodes)
                    row[XmlConvert.DecodeName(c.Name)] = c.InnerText;
            }
            return table;
        }

        /// <summary>The ticked stock-take rows go back to the caller.</summary>
        public void ImportCheckResults()
        {
            // Commits a tick whose checkbox cell is still in edit. Without this, the last click
            // may not have reached the table yet.
            gridCheckResult.EndEdit();
            DataSelectionResultCollection result = new DataSelectionResultCollection();
            // Going through DefaultView keeps the order the grid currently shows.
            foreach (DataRowView row in checkResults.DefaultView)
            {
                // Skips cells that are not true bools, DBNull included.
                if (!(row["选择"] is bool) || !(bool)row["选择"])
                    continue;
                DataSelectionResult item = new DataSelectionResult();
                // The answer must have OID, ANLN1 and TXT50 columns, or the indexer throws. An OID
                // that is empty or not a number makes long.Parse throw.
                item.OID = long.Parse(row["OID"].ToString());
                item.No = row["ANLN1"].ToString();
                item.Name = row["TXT50"].ToString();
                // The whole row view travels in Tag, so the caller can read any other column of
                // the stock-take row.
                item.Tag = row;
                result.Add(item);
            }
            if (result.Count == 0)
            {
                MessageBox.Show("请勾选要导入的盘点结果!", "提示信息");
                return;
            }
            CheckResultDataBySelect = result;
            DialogResult = DialogResult.OK;
        }

        /// <summary>The records of the selected collected-data batch go to RefreshADData.</summary>
        public void ImportCollectedData()
        {
            if (gridCollect.CurrentRow == null)
                return;
            // The batch OID goes into the condition unescaped.
            string batch = ((DataRowView)gridCollect.CurrentRow.DataBoundItem)["OID"].ToString();
            XmlNode records = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>AmDataCollectItem</EntityID><Condition><collect-OID>" + batch + "</collect-OID></Condition>");
            // When RefreshADData is null, the fetched records are dropped, but the dialog still
            // closes with OK.
            if (RefreshADData != null)
                RefreshADData(records);
            DialogResult = DialogResult.OK;
        }
    }
}
