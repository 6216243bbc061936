/*
 * Opens the scrap application's import dialog twice, acting inside it from its own message loop,
 * first to import stock-take results and then a collected-data row, and checks the item rows that
 * result.
 */
using System.Data;
using System.Windows.Forms;
using BeldaNia.UI.Disposal;
using Xunit;

namespace Disposal.Tests
{
    public class ImportTests
    {
        [Fact]
        public void ScrapApplicationImportsStockTakeResultsAndCollectedData()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                // The seed data gives three check results, and only those with an empty equi_no
                // are ticked for import.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Dialog(delegate (FrmAssetDisposalImport import)
                {
                    Assert.Equal(3, import.gridCheckResult.Rows.Count);
                    foreach (DataGridViewRow r in import.gridCheckResult.Rows)
                        r.Cells["选择"].Value = r.Cells["equi_no"].Value.ToString() == "";
                    import.ImportCheckResults();
                }));
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Dialog(delegate (FrmAssetDisposalImport import)
                {
                    import.gridCollect.CurrentCell = import.gridCollect.Rows[0].Cells["No"];
                    import.ImportCollectedData();
                }));
                // Both imports add to the same item grid, giving three rows in all, with values
                // carried over from the seed data.
                Assert.Equal(3, form.ItemGrid.Rows.Count);
                DataRowView imported = (DataRowView)form.ItemGrid.Rows[0].DataBoundItem;
                Assert.Equal("办公电脑", imported["asset_Name"]);
                Assert.Equal("1", imported["jour_id"]);
                Assert.Equal("6000", imported["bfjz"]);
                Assert.Equal("空调机组", ((DataRowView)form.ItemGrid.Rows[2].DataBoundItem)["asset_Name"]);
            });
        }
    }
}
