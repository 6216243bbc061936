/*
 * Exercises the donation and clearup applications and the donation ledger. The applications pick
 * assets or ledger rows into a document's lines and save them. The ledger is edited in place and
 * closes rows, which updates their assets. Tests open screens by function caption inside Ui.Run,
 * answer the dialogs a command raises through Modal.Run handlers, and check grid contents and
 * table rows. Picks are repeated to show that rows already in the grid are not added again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using BeldaNia.UI.Disposal;
using Sylelin.UI;
using Sylelin.UI.Base;
using Sylelin.UI.Controls;
using Xunit;

namespace Disposal.Tests
{
    public class DonationTests
    {
        /// <summary>
        /// Returns the data row behind one line of a document's item grid, so that fields can be
        /// read by column name.
        /// </summary>
        private static DataRowView Line(DictBase form, int index)
        {
            return (DataRowView)form.ItemGrid.Rows[index].DataBoundItem;
        }

        [Fact]
        public void DonationSelectsAssetsInUseOrIdleAndNotOnAnOpenDonationOnce()
        {
            Ui.Run(delegate
            {
                FrmAmDonateDoc form = (FrmAmDonateDoc)Ui.OpenFunction("资产捐赠申请");
                List<string> shown = new List<string>();
                // The first selection records the offered assets, 13 and 16, and picks 13. The
                // next selection picks both, yet the grid holds 2 lines, so 13 is not added twice.
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.PickFrom(shown, "OID", "13"));
                Assert.Equal(new[] { "13", "16" }, shown);
                Modal.Run(delegate { Ui.Tool(form, "SelectAsset"); }, Modal.Pick("OID", "13", "16"));
                Assert.Equal(2, form.ItemGrid.Rows.Count);
                Assert.Equal("巡检车", Line(form, 0)["asset_Name"]);
                Assert.Equal("4000", Line(form, 0)["zcjz"]);
                Assert.Equal("运行科", Line(form, 0)["asset_USEDEPT_OID-Name"]);
            });
        }

        [Fact]
        public void DonationSelectsOpenApprovedLedgerRowsOnce()
        {
            Ui.Run(delegate
            {
                FrmAmDonateDoc form = (FrmAmDonateDoc)Ui.OpenFunction("资产捐赠申请");
                List<string> shown = new List<string>();
                // Ledger rows 1 and 2 are offered. Saving copies each row's asset, ledger id and
                // reason into an item tied to the new document's OID.
                Modal.Run(delegate { Ui.Command(form, "SelectDonateJour"); }, Modal.PickFrom(shown, "OID", "1"));
                Assert.Equal(new[] { "1", "2" }, shown);
                Modal.Run(delegate { Ui.Tool(form, "SelectDonateJour"); }, Modal.Pick("OID", "1", "2"));
                form.DoCommand("save");
                DataTable items = Ui.Rows("select asset_OID, jour_id, jzyy, [doc-OID] from AmDonateDocItem order by jour_id");
                Assert.Equal(2, items.Rows.Count);
                Assert.Equal("14", items.Rows[0]["asset_OID"]);
                Assert.Equal("支援希望小学", items.Rows[0]["jzyy"]);
                Assert.Equal(Ui.Rows("select OID from AmDonateDoc").Rows[0][0], items.Rows[1]["doc-OID"]);
            });
        }

        [Fact]
        public void DonationHeaderTakesTheUserCompanyDepartmentAndStamps()
        {
            Ui.Run(delegate
            {
                FrmAmDonateDoc form = (FrmAmDonateDoc)Ui.OpenFunction("资产捐赠申请");
                form.DoCommand("new");
                PanRelGradeDict p = form.panRelGradeDict1;
                // A new document takes its company, department and creator from the logged-in
                // user. It is stamped with today's date in yyyy-MM-dd form and starts in status 1.
                Assert.Equal("示范公司", p.GetValueByName("bukrs_id-Name"));
                Assert.Equal("G10010001", p.GetValueByName("app_dept-No"));
                Assert.Equal("张三", p.GetValueByName("creation_init-Name"));
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), p.GetValueByName("modi_date"));
                Assert.Equal("1", p.GetValueByName("status"));
            });
        }

        [Fact]
        public void DonationRefusesToSelectWithoutAnApplyingDepartment()
        {
            Ui.Run(delegate
            {
                FrmAmDonateDoc form = (FrmAmDonateDoc)Ui.OpenFunction("资产捐赠申请");
                // Without an applying department the selection is refused before any picker opens.
                // The admin user passed to Ui.Run below starts with none.
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Ok);
                Assert.Equal("请指定申请单位!", Modal.Messages[0]);
                Assert.Equal(0, form.ItemGrid.Rows.Count);
                List<string> shown = new List<string>();
                // The department help offers three departments, and picking one lets the same
                // selection succeed.
                Modal.Run(delegate { Ui.Help(form, "app_dept-No"); }, Modal.PickFrom(shown, "No", "G10010001"));
                Assert.Equal(new[] { "G10010001", "G10010002", "G20020001" }, shown);
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "13"));
                Assert.Equal(1, form.ItemGrid.Rows.Count);
            }, "admin");
        }

        [Fact]
        public void DonationSaveRefusesAnEmptyDocumentOrARepeatedAsset()
        {
            Ui.Run(delegate
            {
                FrmAmDonateDoc form = (FrmAmDonateDoc)Ui.OpenFunction("资产捐赠申请");
                form.DoCommand("new");
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("至少要选择一个资产！", Modal.Messages[0]);
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "13"));
                // Grid button 2 leaves a second line for the same asset, and saving then names
                // that asset in the refusal without writing the document.
                Ui.GridButton(form, "grid_1", 2).PerformClick();
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("单据行中存在重复的资产[巡检车]!", Modal.Messages[0]);
                Assert.Empty(Ui.Rows("select * from AmDonateDoc").Rows);
                // Grid button 1 brings the document back to one line, and the save then stores a
                // single item.
                Ui.GridButton(form, "grid_1", 1).PerformClick();
                form.DoCommand("save");
                Assert.Single(Ui.Rows("select * from AmDonateDocItem").Rows);
            });
        }

        [Fact]
        public void DonationLedgerAppliesTheColumnsOfItsFunction()
        {
            Ui.Run(delegate
            {
                FrmAmDonateJour form = (FrmAmDonateJour)Ui.OpenFunction("捐赠台帐");
                DataGridViewColumnCollection columns = form.panRelGradeDict1.panGridlRelGradeDict.Columns;
                // The donee column's header carries a trailing *. Its editability and the
                // read-only state of jzyy come from the XmlElement in each column's Tag, whose
                // ReadOnly attribute is "0" or "1".
                Assert.Equal("受赠单位*", columns["donee"].HeaderText);
                Assert.False(form.panRelGradeDict1.panGridlRelGradeDict.ReadOnly || columns["donee"].ReadOnly);
                Assert.True(columns["jzyy"].ReadOnly);
                Assert.Equal("0", ((XmlElement)columns["donee"].Tag).GetAttribute("ReadOnly"));
                Assert.Equal("1", ((XmlElement)columns["jzyy"].Tag).GetAttribute("ReadOnly"));
                // asset_No is frozen, so it stays in view while the grid scrolls sideways.
                Assert.True(columns["asset_No"].Frozen);
            });
        }

        [Fact]
        public void DonationLedgerSavesATypedDoneeAndKeepsTheEntryOpen()
        {
            Ui.Run(delegate
            {
                FrmAmDonateJour form = (FrmAmDonateJour)Ui.OpenFunction("捐赠台帐");
                DataGridView grid = form.panRelGradeDict1.panGridlRelGradeDict;
                Ui.ClickCell(grid, "donee", 0);
                // The value is written straight into the current cell. The save keeps data_status
                // at 1, so the row stays open.
                grid.CurrentCell.Value = "红十字会";
                Ui.Command(form, "save");
                Assert.Equal("红十字会 1", Ui.Rows("select donee || ' ' || data_status from am_donate_jour where data_id = @p0", grid.Rows[0].Cells["data_id"].Value).Rows[0][0]);
            });
        }

        [Fact]
        public void DonationLedgerClosesOnlyFinishedApprovedRowsAndUpdatesTheirAssets()
        {
            Ui.Run(delegate
            {
                // The asset name is given a & so the test can check that it reaches the asset
                // table unchanged when the row is closed.
                AppServer.Execute("update am_donate_jour set [asset-Name] = '断路器&刀闸' where data_id = 3");
                FrmAmDonateJour form = (FrmAmDonateJour)Ui.OpenFunction("捐赠台帐");
                DataGridView grid = form.panRelGradeDict1.panGridlRelGradeDict;
                Action<string[]> select = delegate (string[] ids)
                {
                    grid.ClearSelection();
                    foreach (DataGridViewRow r in grid.Rows)
                        r.Selected = Array.IndexOf(ids, r.Cells["data_id"].Value.ToString()) >= 0;
                };
                string open = "select data_id from am_donate_jour where data_status = 1";
                select(new[] { "3", "4" });
                // Rows 3 and 4 together are refused because one of them is still in a workflow,
                // and nothing is closed.
                Modal.Run(delegate { Ui.Tool(form, "Finished"); }, Modal.Ok);
                Assert.Equal("所选数据尚在流程中，不允许关闭！", Modal.Messages[0]);
                select(new[] { "3", "6" });
                // Cancelling the confirmation keeps all 5 open rows. Confirming with OK closes
                // rows 3 and 6, leaving 3 open rows, and the grid drops the closed ones.
                Modal.Run(delegate { Ui.Tool(form, "Finished"); }, Modal.Answer(DialogResult.Cancel));
                Assert.Equal(5, Ui.Rows(open).Rows.Count);
                Modal.Run(delegate { Ui.Tool(form, "Finished"); }, Modal.Ok);
                Assert.Equal(3, Ui.Rows(open).Rows.Count);
                Assert.Equal(3, grid.Rows.Count);
                DataTable assets = Ui.Rows("select OID from AMSAP_ANLA where manage_status = '5199' order by OID");
                // The closed rows move their assets to manage_status 5199 alongside those already
                // in it. Asset 12 also takes the name stored on ledger row 3.
                Assert.Equal(new[] { "12", "17", "18" }, new[] { assets.Rows[0][0], assets.Rows[1][0], assets.Rows[2][0] });
                Assert.Equal("断路器&刀闸", Ui.Rows("select Name from AMSAP_ANLA where OID = 12").Rows[0][0]);
            });
        }

        [Fact]
        public void ClearupSelectsFinishedScrappedAssetsNotOnAnOpenClearupOnce()
        {
            Ui.Run(delegate
            {
                FrmAmClearupDoc form = (FrmAmClearupDoc)Ui.OpenFunction("资产清理申请");
                List<string> shown = new List<string>();
                // Assets 4 and 6 are offered, and the second pick of both adds 6 without repeating
                // 4. Each line copies the asset's OID, name, place, net value and type name.
                Modal.Run(delegate { Ui.Tool(form, "SelectAsset"); }, Modal.PickFrom(shown, "OID", "4"));
                Assert.Equal(new[] { "4", "6" }, shown);
                Modal.Run(delegate { Ui.Tool(form, "SelectAsset"); }, Modal.Pick("OID", "4", "6"));
                Assert.Equal(2, form.ItemGrid.Rows.Count);
                Assert.Equal("12", Line(form, 0)["asset-OID"]);
                Assert.Equal("断路器", Line(form, 0)["asset_Name"]);
                Assert.Equal("SN-12", Line(form, 0)["place"]);
                Assert.Equal("1500", Line(form, 0)["zcjz"]);
                Assert.Equal("生产设备", Line(form, 0)["asset_type-Name"]);
            });
        }

        [Fact]
        public void ClearupSelectsOpenApprovedLedgerRowsOnce()
        {
            Ui.Run(delegate
            {
                FrmAmClearupDoc form = (FrmAmClearupDoc)Ui.OpenFunction("资产清理申请");
                List<string> shown = new List<string>();
                // Ledger rows 1 and 3 are offered. Saving copies the asset, ledger id and customer
                // into items linked to the new clearup document.
                Modal.Run(delegate { Ui.Tool(form, "SelectClearupJour"); }, Modal.PickFrom(shown, "OID", "1"));
                Assert.Equal(new[] { "1", "3" }, shown);
                Modal.Run(delegate { Ui.Tool(form, "SelectClearupJour"); }, Modal.Pick("OID", "1", "3"));
                form.DoCommand("save");
                DataTable items = Ui.Rows("select [asset-OID], jour_id, customer, [doc-OID] from AmClearupDocItem order by jour_id");
                Assert.Equal(2, items.Rows.Count);
                Assert.Equal("18", items.Rows[1]["asset-OID"]);
                Assert.Equal("再生资源公司", items.Rows[0]["customer"]);
                Assert.Equal(Ui.Rows("select OID from AmClearupDoc").Rows[0][0], items.Rows[0]["doc-OID"]);
            });
        }

        [Fact]
        public void ClearupRefusesToSelectWithoutAnApplyingDepartment()
        {
            Ui.Run(delegate
            {
                FrmAmClearupDoc form = (FrmAmClearupDoc)Ui.OpenFunction("资产清理申请");
                form.DoCommand("new");
                // The department that a new document fills in is cleared, so the selection has no
                // applying department and is refused.
                Ui.Card(form, "dept-No").Text = "";
                Modal.Run(delegate { Ui.Tool(form, "SelectAsset"); }, Modal.Ok);
                Assert.Equal("请指定申请单位!", Modal.Messages[0]);
                Assert.Equal(0, form.ItemGrid.Rows.Count);
            });
        }

        [Fact]
        public void ClearupSaveRefusesAnEmptyDocumentOrARepeatedAsset()
        {
            Ui.Run(delegate
            {
                FrmAmClearupDoc form = (FrmAmClearupDoc)Ui.OpenFunction("资产清理申请");
                form.DoCommand("new");
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("至少要选择一个资产！", Modal.Messages[0]);
                Modal.Run(delegate { Ui.Tool(form, "SelectClearupJour"); }, Modal.Pick("OID", "1"));
                // Grid button 2 repeats the picked ledger row's asset. Save refuses the duplicate
                // by name, and no document row is written.
                Ui.GridButton(form, "grid_1", 2).PerformClick();
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("单据行中存在重复的资产[办公电脑]!", Modal.Messages[0]);
                Assert.Empty(Ui.Rows("select * from AmClearupDoc").Rows);
            });
        }
    }
}
