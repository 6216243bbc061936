/*
 * Checks the label-print request forms: barcodes picked from the selectdata list become item rows,
 * save applies defaults and refuses bad requests, and the single-label form keeps one barcode.
 * Pick lists are answered through Modal.Pick, and results are read from the grid or straight from
 * the tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BeldaNia.UI.Disposal;
using Sylelin.UI;
using Xunit;

namespace Disposal.Tests
{
    public class LabelPrintTests
    {
        [Fact]
        public void LabelRequestAddsThePickedBarcodesOnce()
        {
            Ui.Run(delegate
            {
                FrmAssetLabelPrintDoc form = (FrmAssetLabelPrintDoc)Ui.OpenFunction("标签打印申请");
                List<string> shown = new List<string>();
                // PickFrom also records every barcode the pick list offers before picking two of
                // them.
                Modal.Run(delegate { Ui.Command(form, "selectdata"); }, Modal.PickFrom(shown, "CHECKBARCODE", "30000011", "30000013"));
                Modal.Run(delegate { Ui.Command(form, "selectdata"); }, Modal.Pick("CHECKBARCODE", "30000011"));
                Assert.Equal(new[] { "30000011", "30000012", "30000013", "30000015" }, shown);
                // Picking 30000011 a second time adds no row, so the grid holds one row per
                // barcode.
                Assert.Equal(2, form.ItemGrid.Rows.Count);
                DataRowView row = (DataRowView)form.ItemGrid.Rows[0].DataBoundItem;
                // A picked row carries the asset, equipment and department fields found for its
                // barcode.
                Assert.Equal(new object[] { "30000011", "11", "主变压器", "ZC100000000011", "200000101", "SB200000101", "AM1001001", "设备科" },
                    new[] { row["checkbarcode"], row["asset-OID"], row["asset-Name"], row["asset_barcode"], row["equi-No"], row["equi_barcode"], row["kostl-No"], row["dept-Name"] });
                form.DoCommand("save");
                // A single concatenated value checks the header's department, the modifier name
                // and the saved item count together.
                Assert.Equal("G10010001,张三,2", AppServer.Query("select [dept-No] || ',' || [modi_init-Name] || ',' || (select count(*) from AssetLabelPrintDocItem) from AssetLabelPrintDoc").Rows[0][0]);
            });
        }

        [Fact]
        public void LabelRequestNeedsTheApplyingDepartment()
        {
            // This run signs in as admin, and for that user selectdata stops with a message asking
            // for the applying department.
            Ui.Run(delegate
            {
                FrmAssetLabelPrintDoc form = (FrmAssetLabelPrintDoc)Ui.OpenFunction("标签打印申请");
                Modal.Run(delegate { Ui.Command(form, "selectdata"); }, Modal.Ok);
                Assert.Equal("请指定申请单位!", Modal.Messages[0]);
            }, "admin");
        }

        [Fact]
        public void LabelRequestSaveRefusesAnEmptyRequestAndARepeatedBarcode()
        {
            Ui.Run(delegate
            {
                FrmAssetLabelPrintDoc form = (FrmAssetLabelPrintDoc)Ui.OpenFunction("标签打印申请");
                form.DoCommand("new");
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("至少要选择一个条码！", Modal.Messages[0]);
                Modal.Run(delegate { Ui.Command(form, "selectdata"); }, Modal.Pick("CHECKBARCODE", "30000012"));
                // Button 2 copies the current row, which gives two rows with the same barcode, so
                // the save is refused and no header is written.
                Ui.GridButton(form, "grid_1", 2).PerformClick();
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("单据行中盘点条码不允许重复!", Modal.Messages[0]);
                Assert.Empty(AppServer.Query("select * from AssetLabelPrintDoc").Rows);
            });
        }

        [Fact]
        public void SingleLabelRequestTakesTheFirstPickedBarcode()
        {
            Ui.Run(delegate
            {
                FrmAssetLabelPrintDoc2 form = (FrmAssetLabelPrintDoc2)Ui.OpenFunction("单个标签打印申请");
                form.DoCommand("new");
                // A new card takes the user's department and today's application date from
                // g_CurrentDate.
                Assert.Equal("G10010001", form.panRelGradeDict1.GetValueByName("app_dept-No"));
                Assert.Equal(AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"), form.panRelGradeDict1.GetValueByName("app_date"));
                // Two barcodes are picked, but the saved document keeps only the first.
                Modal.Run(delegate { Ui.Command(form, "selectdata"); }, Modal.Pick("CHECKBARCODE", "30000012", "30000015"));
                form.DoCommand("save");
                DataRow saved = AppServer.Query("select * from AssetLabelPrintDoc2").Rows[0];
                // modi_date is compared with the machine's date rather than with g_CurrentDate.
                Assert.Equal(new object[] { "30000012", "断路器", "10kV断路器", "1", "张三", DateTime.Now.ToString("yyyy-MM-dd") },
                    new[] { saved["checkbarcode"], saved["asset-Name"], saved["equi-Name"], saved["status"], saved["modi_init-Name"], saved["modi_date"] });
            });
        }
    }
}
