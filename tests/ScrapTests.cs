/*
 * Drives the scrap-disposal forms end to end inside Ui.Run. Each test opens a function by name,
 * issues menu commands through DoCommand or Ui.Command, and answers the dialogs those commands
 * raise by passing handlers to Modal.Run. It then checks the grid, the header panel or the rows
 * saved in the database. The private helpers parse grid cells into decimals, type into a cell
 * after making its row current, and build the handler that ticks stock-take rows in the import
 * dialog. The tests share fixture data (assets 11 to 17, am_scrap_jour entries 1 to 4, equipment
 * 101 to 104), which several of them extend with AppServer.Execute before opening a form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BeldaNia.UI.Dict;
using BeldaNia.UI.Disposal;
using Sylelin.UI;
using Sylelin.UI.Base;
using Sylelin.UI.Controls;
using Xunit;

namespace Disposal.Tests
{
    public class ScrapTests
    {
        /// <summary>
        /// Reads a bound column of the row view through its text. A DBNull cell formats as empty
        /// text and makes decimal.Parse throw, so this is only used on columns the form has already
        /// computed.
        /// </summary>
        private static decimal Amount(DataRowView row, string column)
        {
            return decimal.Parse(row[column].ToString());
        }

        /// <summary>Types a value into a cell of the grid's row (the row becomes current).</summary>
        private static void TypeInCell(DataGridView grid, int row, string column, string value)
        {
            // Setting CurrentCell first moves the grid's current row, so CurrentDataRow afterwards
            // refers to this row and the assignment below lands in the current cell.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.CurrentCell.Value = value;
        }

        /// <summary>
        /// Ui.Column returns the column's values as strings, and each one is parsed. An empty cell
        /// throws instead of counting as zero.
        /// </summary>
        private static decimal[] Amounts(DataGridView grid, string field)
        {
            return Array.ConvertAll(Ui.Column(grid, field), delegate (string v) { return decimal.Parse(v); });
        }

        /// <summary>The import dialog ticks the stock-take rows whose equipment number is given ("" for none).</summary>
        private static Func<Form, bool> ImportStockTake(params string[] equipment)
        {
            // Every row of the check-result grid is set, so rows not listed are unticked rather
            // than left as they were. A row is ticked when its equi_no text is among the given
            // numbers, so passing "" ticks the rows that have no equipment number. The import then
            // runs from inside the dialog handler.
            return Modal.Dialog(delegate (FrmAssetDisposalImport import)
            {
                foreach (DataGridViewRow r in import.gridCheckResult.Rows)
                    r.Cells["选择"].Value = Array.IndexOf(equipment, r.Cells["equi_no"].Value.ToString()) >= 0;
                import.ImportCheckResults();
            });
        }

        [Fact]
        public void ScrapApplicationPicksEachLedgerEntryOnce()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                // The first pick takes entry 1. The second pick offers entry 1 again together with
                // entry 2.
                Modal.Run(delegate { Ui.Command(form, "SelectScrapJour"); }, Modal.Pick("OID", "1"));
                Modal.Run(delegate { Ui.Command(form, "SelectScrapJour"); }, Modal.Pick("OID", "1", "2"));
                // Two rows mean the repeated entry 1 was not added a second time.
                Assert.Equal(2, form.ItemGrid.Rows.Count);
                DataRowView second = (DataRowView)form.ItemGrid.Rows[1].DataBoundItem;
                Assert.Equal("2", second["bf_jour_id"]);
                // The item takes its asset (17) and its reason from ledger entry 2.
                Assert.Equal("17", second["asset_OID"]);
                Assert.Equal("能耗高", second["bfyy"]);
                form.DoCommand("save");
                // group_concat over an ordered subquery makes the text independent of insert
                // order. "1,2" shows that both entries were saved exactly once.
                Assert.Equal("1,2", Ui.Rows("select group_concat(bf_jour_id) from (select bf_jour_id from AmScrapDocItem order by bf_jour_id)").Rows[0][0]);
                DataRow saved = Ui.Rows("select asset_Name, asset_TXA50 from AmScrapDocItem where bf_jour_id = 2").Rows[0];
                // asset_Name and asset_TXA50 are stored on the item, not only shown in the grid.
                Assert.Equal(new object[] { "空调机组", "RF-28W" }, saved.ItemArray);
            });
        }

        [Fact]
        public void SaveRefusesAnAssetTakenTwice()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                // Asset 13 is taken directly and again through entry 1, which refers to the same
                // asset. The name in the message matches asset 13's name in the self-approval
                // click test.
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "13"));
                Modal.Run(delegate { Ui.Command(form, "SelectScrapJour"); }, Modal.Pick("OID", "1"));
                // The refused save raises a message box that Modal.Ok answers, and its text is
                // read back from Modal.Messages.
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("单据行中存在重复的资产[巡检车]!", Modal.Messages[0]);
                // An empty header table means the duplicate check stops the save before anything
                // is written.
                Assert.Empty(Ui.Rows("select * from AmScrapDoc").Rows);
            });
        }

        [Fact]
        public void EditingTheScrapValueRecomputesTheScrapAmounts()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "11"));
                // Asset 11 has zcyz 120000 and zmje 10000, as asserted in SelectionTests. Typing a
                // scrap value into row 0 triggers the recomputation.
                TypeInCell(form.ItemGrid, 0, "grid_1_bfjz", "60000");
                DataRowView row = form.ItemGrid.CurrentDataRow;
                // The expected bf_zmje 5000 equals zmje 10000 × 60000 / 120000. The other four
                // values are the form's recomputed figures for the same edit.
                Assert.Equal(new decimal[] { 55000, 5000, 0, 5000, 3000 }, new decimal[] { Amount(row, "bf_zcljzj"), Amount(row, "bf_zcjz"),
                    Amount(row, "bf_ytjzzb"), Amount(row, "bf_zmje"), Amount(row, "bf_zcyzj") });
                form.DoCommand("save");
                // Reopening the saved document lets the second value replace the first, which
                // checks that the recomputation also runs on a stored row.
                form.DoCommand("edit");
                TypeInCell(form.ItemGrid, 0, "grid_1_bfjz", "30000");
                form.DoCommand("save");
                // 2500 = 10000 × 30000 / 120000, read back from the saved item rather than from
                // the grid.
                Assert.Equal("2500", Ui.Rows("select bf_zmje from AmScrapDocItem").Rows[0][0]);
            });
        }

        [Fact]
        public void DeletingAnItemInCheckDeletesItsEquipmentLinksWithTheNextSave()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                form.DoCommand("new");
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "15", "16"));
                // Saving first gives the document the OID that the equipment links below are
                // written under.
                form.DoCommand("save");
                // The links go straight into the database: equipment 103 to both assets, and
                // equipment 104 to asset 15 only.
                AppServer.Execute("insert into AmScrapDocLinkEqui (doc_id, [equi-OID], [asset-OID]) values (@p0, 103, 15), (@p0, 103, 16), (@p0, 104, 15)",
                    form.panRelGradeDict1.GetValueByName("OID"));
                form.DoCommand("edit");
                // Row 0 holds asset 15. Making it current selects the row that the grid button
                // acts on.
                form.ItemGrid.CurrentCell = form.ItemGrid.Rows[0].Cells["grid_1_asset_No"];
                Ui.GridButton(form, "grid_1", 1).PerformClick();
                // Three links remain, so removing the item touches nothing in the database until
                // the next save.
                Assert.Equal(3, Ui.Rows("select * from AmScrapDocLinkEqui").Rows.Count);
                form.DoCommand("save");
                // Both links of asset 15 (to 103 and to 104) go with the save, while equipment
                // 103's link to asset 16 stays.
                Assert.Equal("16", Ui.Rows("select group_concat([asset-OID]) from AmScrapDocLinkEqui").Rows[0][0]);
                Assert.Equal("16", Ui.Rows("select group_concat(asset_OID) from AmScrapDocItem").Rows[0][0]);
            });
        }

        /// <summary>Self-approval on: a self-approved asset's original value and this year's self-approved total (approved
        /// documents of this year only) against the limits 50000 and 200000; at a limit the document still passes.</summary>
        [Theory]
        [InlineData("50000", "198500", "pass", "100", null)]
        [InlineData("50000.01", "0", "pass", "2", "审批失败,原因:资产[断路器]原值[50000.01]超出单项资产审批限额[50000]!")]
        [InlineData("30000", "198501", "return", "2", "审批失败,原因:年度自行审批总额度[200001]超出年度审批限额[200000]!")]
        public void SelfApprovalRefusesOverTheLimitsAndPassesAtThem(string originalValue, string approvedThisYear, string command, string status, string message)
        {
            Ui.Run(delegate
            {
                // The theory's first parameter becomes asset 12's original value.
                AppServer.Execute("update AMSAP_ANLA set ZCYZ = @p0 where OID = 12", originalValue);
                // Both dates come from g_CurrentDate in yyyy-MM-dd form, so "this year" follows
                // the application's current date.
                string today = AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"), lastYear = AppGlobalVariable.g_CurrentDate.AddYears(-1).ToString("yyyy-MM-dd");
                // Document 90 is approved this year, 91 was approved last year, and 92 is from
                // this year but at status 2. Only document 90 counts towards the yearly total.
                AppServer.Execute("insert into AmScrapDoc (OID, app_date, status) values (90, @p0, 100), (91, @p1, 100), (92, @p0, 2)", today, lastYear);
                // Only the self-approved item of document 90 adds approvedThisYear to the total.
                // The third case's message, [200001] = 198501 + 1500, shows that the new document
                // adds 1500. So the first case reaches exactly 198500 + 1500 = 200000 and passes.
                AppServer.Execute("insert into AmScrapDocItem ([doc-OID], zmje, self_approve) values (90, @p0, '1'), (90, 5000, '0'), (91, 5000, '1'), (92, 5000, '1')",
                    approvedThisYear);
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审批");
                form.DoCommand("new");
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "12"));
                // Typing "1" marks the new asset's row as self-approved, so both limits apply to
                // it.
                TypeInCell(form.ItemGrid, 0, "grid_1_self_approve", "1");
                form.DoCommand("submit");
                // A passing command raises no dialog. A refused one shows a message box that
                // Modal.Ok closes, and its text is compared with the expected message.
                if (message == null)
                    form.DoCommand(command);
                else
                {
                    Modal.Run(delegate { form.DoCommand(command); }, Modal.Ok);
                    Assert.Equal(message, Modal.Messages[0]);
                }
                // A pass is expected to set status 100, and a refusal to leave the document at 2.
                Assert.Equal(status, Ui.Rows("select status from AmScrapDoc where OID = @p0", form.panRelGradeDict1.GetValueByName("OID")).Rows[0][0]);
            });
        }

        [Fact]
        public void SelfApprovalTickedByAClickInTheCurrentCellIsStoredAndRefusedOverTheLimit()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审批");
                form.DoCommand("new");
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "13"));
                // The cell is made current before the click, so the tick has to be stored even
                // though the click lands in the already-current cell.
                form.ItemGrid.CurrentCell = form.ItemGrid.Rows[0].Cells["grid_1_self_approve"];
                Ui.MouseClick(form.ItemGrid, "grid_1_self_approve", 0);
                form.DoCommand("submit");
                // Asset 13's original value of 80000 exceeds the 50000 single-asset limit, so the
                // pass is refused.
                Modal.Run(delegate { form.DoCommand("pass"); }, Modal.Ok);
                Assert.Equal("审批失败,原因:资产[巡检车]原值[80000]超出单项资产审批限额[50000]!", Modal.Messages[0]);
                form.DoCommand("edit");
                form.ItemGrid.CurrentCell = form.ItemGrid.Rows[0].Cells["grid_1_self_approve"];
                // The second click on the same cell is expected to clear the tick. With the asset
                // no longer self-approved, the limit check does not stop the pass and the status
                // becomes 100.
                Ui.MouseClick(form.ItemGrid, "grid_1_self_approve", 0);
                form.DoCommand("pass");
                // No where clause is needed because this test creates only one document.
                Assert.Equal("100", Ui.Rows("select status from AmScrapDoc").Rows[0][0]);
            });
        }

        [Fact]
        public void ClickingAnAppraisalBookNumberOpensTheBook()
        {
            Ui.Run(delegate
            {
                AppServer.Execute("insert into AssetAppraisalBook (No, asset_name) values ('JD-2026-001', '巡检车鉴定')");
                // Entries 1 and 3 get both the book's OID column and its number column.
                AppServer.Execute("update am_scrap_jour set [appraisal_book-OID] = 1, [appraisal_book-No] = 'JD-2026-001' where data_id in (1, 3)");
                // Each triple gives a function name, the command that fills its items and the
                // entry to pick. Entry 1 goes to the application form and entry 3 to the HQ
                // summary form.
                foreach (string[] f in new string[][] { new string[] { "报废申请审核", "SelectScrapJour", "1" }, new string[] { "总部报废汇总", "ImpData", "3" } })
                {
                    DictBase form = (DictBase)Ui.OpenFunction(f[0]);
                    Modal.Run(delegate { Ui.Command(form, f[1]); }, Modal.Pick("OID", f[2]));
                    string shown = null;
                    // The handler reads asset_name only when the opened form is a FormNormalCard.
                    // It cancels the card either way and returns whether it got one.
                    Modal.Run(delegate { Ui.ClickCell(form.ItemGrid, "grid_1_appraisal_book_No", 0); }, delegate (Form card)
                    {
                        shown = card is FormNormalCard ? ((FormNormalCard)card).Card.GetValueByName("asset_name") : null;
                        card.DialogResult = DialogResult.Cancel;
                        return shown != null;
                    });
                    // shown is declared inside the loop and starts as null each round, so a click
                    // that opens no card fails here.
                    Assert.Equal("巡检车鉴定", shown);
                }
            });
        }

        [Fact]
        public void SingleAssetScrapTakesThePickedAssetWithDefaultsAndStampsTheModifier()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc2 form = (FrmAmScrapDoc2)Ui.OpenFunction("单项资产报废");
                PanRelGradeDict p = form.panRelGradeDict1;
                form.DoCommand("new");
                // The new command fills the applicant's department and name from the session that
                // is active at startup.
                Assert.Equal("G10010001", p.GetValueByName("app_dept-No"));
                Assert.Equal("张三", p.GetValueByName("applicant"));
                List<string> shown = new List<string>();
                // PickFrom records every offered OID into shown and then picks asset 15.
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.PickFrom(shown, "OID", "15"));
                // Only assets 11 and 15 are offered to this form.
                Assert.Equal(new[] { "11", "15" }, shown);
                Assert.Equal("电缆线路", p.GetValueByName("asset_Name"));
                Assert.Equal("运行科", p.GetValueByName("dept-Name"));
                form.DoCommand("save");
                // Signing in as lisi between the two saves lets the test tell the creator apart
                // from the modifier.
                Assert.True(Shell.Program.SignIn("lisi"));
                form.DoCommand("edit");
                p.SetValueByName("bfyy", "线路老化");
                form.DoCommand("save");
                DataRow saved = Ui.Rows("select * from AmScrapDoc2").Rows[0];
                // creation_init-Name keeps the first user and modi_init-Name gets the user who
                // edited. asset_OID stays at the picked 15 after the edit.
                Assert.Equal(new object[] { "15", "5000", "1", "张三", "李四" }, new object[] { saved["asset_OID"], saved["ytjzzb"], saved["status"],
                    saved["creation_init-Name"], saved["modi_init-Name"] });
            });
        }

        [Fact]
        public void SingleAssetScrapTakesALedgerEntry()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc2 form = (FrmAmScrapDoc2)Ui.OpenFunction("单项资产报废");
                // Picking entry 2 fills the header from that entry, including its asset, reason,
                // department and applicant.
                Modal.Run(delegate { Ui.Command(form, "SelectScrapJour"); }, Modal.Pick("OID", "2"));
                form.DoCommand("save");
                DataRow saved = Ui.Rows("select * from AmScrapDoc2").Rows[0];
                Assert.Equal(new object[] { "17", "2", "能耗高", "财务科", "张三", "空调机组", "RF-28W" }, new object[] { saved["asset_OID"], saved["bf_jour_id"],
                    saved["bfyy"], saved["dept-Name"], saved["applicant"], saved["asset_Name"], saved["asset_TXA50"] });
            });
        }

        [Fact]
        public void HqSummaryTakesEachFinishedLedgerEntryOnceWithTheBusinessScope()
        {
            Ui.Run(delegate
            {
                ((DictBase)Ui.OpenFunction("报废申请审核")).DoCommand("new");
                FrmAmHqScrapDoc form = (FrmAmHqScrapDoc)Ui.OpenFunction("总部报废汇总");
                List<string> shown = new List<string>();
                // The first call only records which entries are offered and picks entry 3.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.PickFrom(shown, "OID", "3"));
                // The second pick offers entry 3 again together with entry 4.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Pick("OID", "3", "4"));
                // Only entries 3 and 4 are offered. Entries 1 and 2, which the application form
                // takes, are not.
                Assert.Equal(new[] { "3", "4" }, shown);
                form.DoCommand("save");
                DataRow saved = Ui.Rows("select * from AmHqScrapDoc").Rows[0];
                // The header gets GSBER-No, bukrs-No and the applicant department along with the
                // imported entries.
                Assert.Equal(new object[] { "B01", "1000", "G10010001" }, new object[] { saved["GSBER-No"], saved["bukrs-No"], saved["app_dept-No"] });
                // Entry 3 appears once although it was picked twice.
                Assert.Equal("3,4", Ui.Rows("select group_concat(jour_id) from AmHqScrapDocItem").Rows[0][0]);
            });
        }

        [Fact]
        public void HqApprovalHidesReturnAndPassesAsInstruction()
        {
            Ui.Run(delegate
            {
                // A document at status 2 gives the pass command at the end something to act on.
                AppServer.Execute("insert into AmHqScrapDoc (OID, status) values (1, 2)");
                // Under IsHQ 0 the instruction function keeps the Return item and hides New.
                Ui.WithSetting("IsHQ", "0", delegate
                {
                    FrmAmHqScrapDoc branch = (FrmAmHqScrapDoc)Ui.OpenFunction("总部报废批示");
                    Assert.True(branch.menuItem_Return.Available);
                    Assert.False(branch.menuItem_New.Available);
                });
                Ui.WithSetting("IsHQ", "1", delegate
                {
                    // Under IsHQ 1 the Return item is hidden and the pass item carries the
                    // instruction caption asserted below.
                    FrmAmHqScrapDoc form = (FrmAmHqScrapDoc)Ui.OpenFunction("总部报废批示");
                    Assert.False(form.menuItem_Return.Available);
                    Assert.Equal("批示", form.menuItem_Pass.Text);
                    Ui.Command(form, "pass");
                });
                // The pass issued under IsHQ 1 moves the document to status 100.
                Assert.Equal("100", Ui.Rows("select status from AmHqScrapDoc").Rows[0][0]);
            });
        }
    
        [Fact]
        public void StockTakeEquipmentGoesThroughTheLinkDialogAndItsScrapValueIsSplitOverItsAssets()
        {
            Ui.Run(delegate
            {
                AppServer.Execute("update AmCheckResult set [IMPORTEDNOTEID-OID] = 9505 where OID = 5");
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                // Handlers are passed in order: the import dialog ticks two stock-take rows, the
                // delegate drives the link dialog, and the final Pick answers the asset picker
                // that btnAddAsset raises inside the link dialog.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, ImportStockTake("200000102", "200000103"), Modal.Dialog(delegate (FrmLinkEqui link)
                {
                    PanEntityDataGridView equi = (PanEntityDataGridView)PubClass.FindControl(link, "gridEqui"), assets = link.gridAsset;
                    // The link dialog lists both ticked equipment. The asset grid shows the
                    // current equipment's assets, here 15 and 16, which the saved links below tie
                    // to equipment 103.
                    Assert.Equal(new[] { "200000102", "200000103" }, Ui.Column(equi, "equi-No"));
                    Assert.Equal(new[] { "15", "16" }, Ui.Column(assets, "asset-OID"));
                    // Deleting the second asset row leaves 15, and the add button brings 16 back
                    // through the final Pick.
                    assets.CurrentCell = assets.Rows[1].Cells["asset_No"];
                    ((Button)PubClass.FindControl(link, "btnDeleteAsset")).PerformClick();
                    Assert.Equal(new[] { "15" }, Ui.Column(assets, "asset-OID"));
                    ((Button)PubClass.FindControl(link, "btnAddAsset")).PerformClick();
                    Assert.Equal(new[] { "15", "16" }, Ui.Column(assets, "asset-OID"));
                    // Clicking equipment 200000102's row switches the asset grid to its only
                    // asset, 11.
                    Ui.ClickCell(equi, "equi_No", 0);
                    Assert.Equal(new[] { "11" }, Ui.Column(assets, "asset-OID"));
                    ((Button)PubClass.FindControl(link, "btnDeleteEqui")).PerformClick();
                    Assert.Equal(new[] { "200000103" }, Ui.Column(equi, "equi-No"));
                    Ui.ClickCell(equi, "equi_bfjz", 0);
                    // The equipment's scrap value cell is editable once it has been clicked.
                    Assert.False(equi.CurrentCell.ReadOnly);
                    TypeInCell(equi, 0, "equi_bfjz", "100000");
                    // The equipment's 100000 is split into 80000 and 20000 over assets 15 and 16.
                    Assert.Equal(new decimal[] { 80000, 20000 }, Amounts(assets, "asset_bfjz"));
                    ((Button)PubClass.FindControl(link, "btnOk")).PerformClick();
                }), Modal.Pick("OID", "16"));
                // Only 15 and 16 become items, because asset 11 went with the deleted equipment.
                Assert.Equal(new[] { "15", "16" }, Ui.Column(form.ItemGrid, "asset_OID"));
                Assert.Equal(new decimal[] { 80000, 20000 }, Amounts(form.ItemGrid, "bfjz"));
                Assert.Equal(new decimal[] { 38000, 8000 }, Amounts(form.ItemGrid, "bf_zcljzj"));
                Assert.Equal(new decimal[] { 40000, 12000 }, Amounts(form.ItemGrid, "bf_zmje"));
                form.DoCommand("save");
                // Each link row joins document OID, equipment OID, asset OID and the asset's share
                // of the scrap value, so both shares are stored under equipment 103.
                Assert.Equal(form.panRelGradeDict1.GetValueByName("OID") + ":103:15:80000," + form.panRelGradeDict1.GetValueByName("OID") + ":103:16:20000",
                    Ui.Rows("select group_concat(doc_id || ':' || [equi-OID] || ':' || [asset-OID] || ':' || asset_bfjz) from AmScrapDocLinkEqui").Rows[0][0]);
            });
        }

        [Fact]
        public void CollectedEquipmentGoesThroughTheLinkDialog()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                // Making row 1 of the collected grid current selects which collected row
                // ImportCollectedData takes.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Dialog(delegate (FrmAssetDisposalImport import)
                {
                    import.gridCollect.CurrentCell = import.gridCollect.Rows[1].Cells["No"];
                    import.ImportCollectedData();
                }), Modal.Dialog(delegate (FrmLinkEqui link)
                {
                    PanEntityDataGridView equi = (PanEntityDataGridView)PubClass.FindControl(link, "gridEqui");
                    // Collected row 1 brings equipment 200000101, whose only asset is 11.
                    Assert.Equal(new[] { "200000101" }, Ui.Column(equi, "equi-No"));
                    Assert.Equal(new[] { "11" }, Ui.Column(link.gridAsset, "asset-OID"));
                    Ui.ClickCell(equi, "equi_bfjz", 0);
                    TypeInCell(equi, 0, "equi_bfjz", "60000");
                    ((Button)PubClass.FindControl(link, "btnOk")).PerformClick();
                }));
                // The 60000 typed for the equipment becomes asset 11's bfjz, with the same bf_zmje
                // 5000 as typing 60000 directly into the item.
                Assert.Equal(new decimal[] { 60000 }, Amounts(form.ItemGrid, "bfjz"));
                Assert.Equal(new decimal[] { 5000 }, Amounts(form.ItemGrid, "bf_zmje"));
            });
        }

        /// <summary>Equipment 102 left without a scrap value counts as 0 when equipment 101 of the same asset is added.</summary>
        [Fact]
        public void EquipmentWithoutAScrapValueCountsAsZero()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                // The first import adds equipment 200000102 and closes the link dialog without
                // giving it a scrap value.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, ImportStockTake("200000102"), Modal.Dialog(delegate (FrmLinkEqui link)
                {
                    ((Button)PubClass.FindControl(link, "btnOk")).PerformClick();
                }));
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Dialog(delegate (FrmAssetDisposalImport import)
                {
                    import.gridCollect.CurrentCell = import.gridCollect.Rows[1].Cells["No"];
                    import.ImportCollectedData();
                }), Modal.Dialog(delegate (FrmLinkEqui link)
                {
                    PanEntityDataGridView equi = (PanEntityDataGridView)PubClass.FindControl(link, "gridEqui");
                    // Only row 1 of the second dialog gets a value, 30000. The other equipment of
                    // the same asset keeps an empty scrap value.
                    Ui.ClickCell(equi, "equi_bfjz", 1);
                    TypeInCell(equi, 1, "equi_bfjz", "30000");
                    ((Button)PubClass.FindControl(link, "btnOk")).PerformClick();
                }));
                // bfjz 30000 is the typed 30000 plus 0 for the empty equipment, and bf_zmje 2500
                // matches the value for a direct edit to 30000.
                Assert.Equal(new decimal[] { 30000 }, Amounts(form.ItemGrid, "bfjz"));
                Assert.Equal(new decimal[] { 2500 }, Amounts(form.ItemGrid, "bf_zmje"));
                form.DoCommand("save");
                // Both equipment of asset 11 are linked after the save. The ordered subquery keeps
                // the concatenated text stable.
                Assert.Equal("101,102", Ui.Rows("select group_concat([equi-OID]) from (select [equi-OID] from AmScrapDocLinkEqui order by 1)").Rows[0][0]);
            });
        }

        /// <summary>A zero original value: an edited scrap value, an equipment's split and the folding into items leave it alone.</summary>
        [Fact]
        public void ProRataRulesLeaveAZeroOriginalValueAlone()
        {
            Ui.Run(delegate
            {
                // With zcyz 0 the pro-rata rules have no base for assets 15 and 16.
                AppServer.Execute("update AMSAP_ANLA set ZCYZ = 0 where OID in (15, 16)");
                AppServer.Execute("update AmCheckResult set [IMPORTEDNOTEID-OID] = 9505 where OID = 5");
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "15"));
                TypeInCell(form.ItemGrid, 0, "grid_1_bfjz", "5000");
                // bf_zmje stays at 100000 after the edit to 5000 instead of being scaled.
                Assert.Equal("100000", form.ItemGrid.CurrentDataRow["bf_zmje"]);
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, ImportStockTake("200000103"), Modal.Dialog(delegate (FrmLinkEqui link)
                {
                    PanEntityDataGridView equi = (PanEntityDataGridView)PubClass.FindControl(link, "gridEqui");
                    Ui.ClickCell(equi, "equi_bfjz", 0);
                    TypeInCell(equi, 0, "equi_bfjz", "100000");
                    // Splitting 100000 over two zero original values gives each asset 0.
                    Assert.Equal(new[] { "0", "0" }, Ui.Column(link.gridAsset, "asset_bfjz"));
                    ((Button)PubClass.FindControl(link, "btnOk")).PerformClick();
                }));
                // The import adds no item for asset 16.
                Assert.Equal(new[] { "15" }, Ui.Column(form.ItemGrid, "asset_OID"));
                // Asset 15's typed bfjz of 5000 is not replaced by its 0 share.
                Assert.Equal("5000", form.ItemGrid.CurrentDataRow["bfjz"]);
            });
        }

        [Fact]
        public void SingleAssetScrapImportsACollectedRowWithoutEquipment()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc2 form = (FrmAmScrapDoc2)Ui.OpenFunction("单项资产报废");
                // SJ-2026-01 (asset 17), then SJ-2026-03 (equipment 101: skipped).
                foreach (int batch in new[] { 0, 1 })
                    Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Dialog(delegate (FrmAssetDisposalImport import)
                    {
                        import.gridCollect.CurrentCell = import.gridCollect.Rows[batch].Cells["No"];
                        import.ImportCollectedData();
                    }));
                // The first batch sets the header, and the save shows that the skipped second
                // batch left it unchanged.
                form.DoCommand("save");
                DataRow saved = Ui.Rows("select * from AmScrapDoc2").Rows[0];
                // The saved header carries asset 17's number, name, original value and department
                // fields from the collected row, not only its OID.
                Assert.Equal(new object[] { "17", "100000000017", "空调机组", "45000", "3", "2", "2" }, new object[] { saved["asset_OID"], saved["asset_No"],
                    saved["asset_Name"], saved["zcyz"], saved["asset_USEDEPT_OID"], saved["asset_GSBER_OID"], saved["sl"] });
            });
        }

        [Fact]
        public void SingleAssetScrapTakesTheFirstImportedRow()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc2 form = (FrmAmScrapDoc2)Ui.OpenFunction("单项资产报废");
                // Passing "" ticks only the stock-take rows that have no equipment number.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, ImportStockTake(""));
                // The single-asset form takes the first imported row: asset 14 with jour_id 1.
                Assert.Equal("14", form.panRelGradeDict1.GetValueByName("asset_OID"));
                Assert.Equal("1", form.panRelGradeDict1.GetValueByName("jour_id"));
            });
        }
    }
}
