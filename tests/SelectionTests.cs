/*
 * Checks the pick lists behind lookup help and selection commands. The tests cover which rows a
 * list offers, that picking a row fills the caller's fields, and that an asset already in the grid
 * is not added again. Pick dialogs are answered with Modal handlers inside Ui.Run.
 */
using System.Collections.Generic;
using System.Data;
using BeldaNia.UI.Disposal;
using Sylelin.UI;
using Xunit;

namespace Disposal.Tests
{
    public class SelectionTests
    {
        [Fact]
        public void CostCentreLookupListsOnlyAmCostCentresAndFillsTheFields()
        {
            Ui.Run(delegate
            {
                FrmAmAddDepartment form = (FrmAmAddDepartment)Ui.OpenFunction("成本中心新增申请");
                form.DoCommand("new");
                List<string> shown = new List<string>();
                // Help on deptno opens the lookup. PickFrom records every KOSTL offered and then
                // picks AM1001002.
                Modal.Run(delegate { Ui.Help(form, "deptno"); }, Modal.PickFrom(shown, "KOSTL", "AM1001002"));
                // Exactly three cost centres are offered, in this order.
                Assert.Equal(new[] { "AM1001001", "AM1001002", "AM2002001" }, shown);
                Assert.Equal("AM1001002", form.panRelGradeDict1.GetValueByName("deptno"));
                // One pick fills the code, its OID and the name.
                Assert.Equal("2", form.panRelGradeDict1.GetValueByName("deptno-OID"));
                Assert.Equal("运行科成本中心", form.panRelGradeDict1.GetValueByName("deptname"));
            });
        }

        [Fact]
        public void ScrapApplicationSelectsAssetsOnceWithTheirBookValues()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "11", "12"));
                // Picking asset 11 again still leaves two rows.
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "11"));
                Assert.Equal(2, form.ItemGrid.Rows.Count);
                DataRowView first = (DataRowView)form.ItemGrid.Rows[0].DataBoundItem;
                Assert.Equal("主变压器", first["asset_Name"]);
                Assert.Equal("120000", first["zcyz"]);
                // bfjz starts out equal to the original value of 120000.
                Assert.Equal("120000", first["bfjz"]);
                Assert.Equal("10000", first["zmje"]);
                form.DoCommand("save");
                // Ordering by asset_OID makes row 1 asset 12.
                DataTable items = AppServer.Query("select asset_OID, bfjz from AmScrapDocItem order by asset_OID");
                Assert.Equal(2, items.Rows.Count);
                // Asset 12's saved bfjz is 30000.
                Assert.Equal("30000", items.Rows[1]["bfjz"]);
            });
        }

        [Fact]
        public void TheCallersFilterNarrowsThePickList()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                List<string> shown = new List<string>();
                // Only the key column is given, so the handler serves to record the OIDs the list
                // offers.
                Modal.Run(delegate { Ui.Command(form, "SelectScrapJour"); }, Modal.PickFrom(shown, "OID"));
                // Entries 3 and 4 exist but are not offered, so the application form's filter
                // limits the list to entries 1 and 2.
                Assert.Equal(new[] { "1", "2" }, shown);
            });
        }
    }
}
