/*
 * Drives the asset-disposal screens end to end: it opens each screen by its function caption,
 * issues menu, toolbar and grid-button commands, and checks both what the grids show and what ends
 * up in the tables. Each test runs its body inside Ui.Run. Dialogs that a command opens are
 * answered by the handlers passed to Modal.Run, in the order they appear, and any message texts
 * end up in Modal.Messages for the assertions. Database rows are prepared with AppServer.Execute
 * and read back with Ui.Rows. Several tests import the same rows twice to show that a second
 * import adds only rows the grid does not already hold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BeldaNia.UI.Dict;
using BeldaNia.UI.Disposal;
using Sylelin.UI;
using Sylelin.UI.Controls;
using Xunit;

namespace Disposal.Tests
{
    /// <summary>Disposal summary, disposal results (entry and document) and the disposal application.</summary>
    public class DisposalResultTests
    {
        /// <summary>Records the shown appraisal book card (title, number, asset name) and closes it.</summary>
        private static Func<Form, bool> Book(List<string> shown)
        {
            // Used as a Modal.Run handler for the card that opens when an appraisal-book number is
            // clicked. Setting Cancel closes the card without any change, and the list keeps one
            // line per card shown.
            return Modal.Dialog(delegate (FormNormalCard card)
            {
                shown.Add(card.Text + " " + card.Card.GetValueByName("No") + " " + card.Card.GetValueByName("asset_name"));
                card.DialogResult = DialogResult.Cancel;
            });
        }

        [Fact]
        public void SummaryImportsApprovedScrapItemsWithoutBookOnce()
        {
            Ui.Run(delegate
            {
                FrmAmAppraisalBook form = (FrmAmAppraisalBook)Ui.OpenFunction("资产处置汇总单");
                form.DoCommand("new");
                List<string> shown = new List<string>();
                // The first import records the offered OIDs and picks 1 and 3. The second import
                // picks 3 and 4, and only 4 is new, so the grid ends with 1, 3, 4 and no duplicate
                // 3.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.PickFrom(shown, "OID", "1", "3"));
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Pick("OID", "3", "4"));
                Assert.Equal(new[] { "1", "3", "4" }, shown);
                Assert.Equal(new[] { "1", "3", "4" }, Ui.Column(form.ItemGrid, "bf_item_id"));
                Assert.Equal(new[] { "4000", "3000", "1500" }, Ui.Column(form.ItemGrid, "zcjz"));
                // The ytjzzb column is expected to be zero on every imported line, whatever the
                // item.
                Assert.Equal(new[] { "0", "0", "0" }, Ui.Column(form.ItemGrid, "ytjzzb"));
            });
        }

        [Fact]
        public void SummarySaveRefusesNoItemsTotalsAndCopiesASingleItem()
        {
            Ui.Run(delegate
            {
                FrmAmAppraisalBook form = (FrmAmAppraisalBook)Ui.OpenFunction("资产处置汇总单");
                form.DoCommand("new");
                // Saving a new summary with no lines is refused with a message, and nothing
                // reaches the book table.
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal(new[] { "至少要选择一个资产！" }, Modal.Messages);

                // The reason is set before the import, so the single-line book saved next carries
                // it along with the asset fields.
                form.panRelGradeDict1.SetValueByName("bfyy", "鉴定报废");
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Pick("OID", "3"));
                form.DoCommand("save");
                form.DoCommand("new");
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Pick("OID", "1", "4"));
                form.DoCommand("save");

                // The query reads only books with OID above 2, which are the two saved here: first
                // the single-item book, then the two-item one.
                DataTable books = Ui.Rows("select asset_name, ggxh, bfyy, zjnx, zcyz, zcjz from AssetAppraisalBook where OID > 2 order by OID");
                // A book with one item takes its name, model, reason, years and values from that
                // item.
                Assert.Equal(new object[] { "旧变压器", "S7-800", "鉴定报废", "20", "60000", "3000" }, books.Rows[0].ItemArray);
                // With two items the descriptive fields stay null and the values are summed, for
                // example zcjz 4000 + 1500 = 5500 from items 1 and 4.
                Assert.Equal(new object[] { DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, "110000", "5500" }, books.Rows[1].ItemArray);
                // Three item rows are expected: one for the first book plus two for the second.
                Assert.Equal("3", Ui.Rows("select count(*) from AssetAppraisalBookItem where [book-OID] > 2").Rows[0][0]);
            });
        }

        /// <summary>
        /// Each case sets the original values of ledger rows 4 and 6 and then expects the dialog's
        /// revenue of 8000 and fee of 800 to be split between them. In the first case the shares
        /// are 30000 and 50000 out of 80000, so revenue is 8000 × 3/8 = 3000 and 8000 × 5/8 = 5000,
        /// and the fee is 300 and 500. In the second case an empty original value gets a share of
        /// 0, so the other row takes 8000 and 800.
        /// </summary>
        [Theory]
        [InlineData("30000", "50000", "3000", "5000", "300", "500")]
        [InlineData("", "50000", "0", "8000", "0", "800")]
        [InlineData("0", "0", "", "12000", "", "800")]
        public void ResultDialogFillsTheSelectedRowsAndSplitsByOriginalValue(string zcyz4, string zcyz6, string revenue4, string revenue6, string fee4, string fee6)
        {
            Ui.Run(delegate
            {
                AppServer.Execute("update am_scrap_jour set zcyz = @p0 where data_id = 4", zcyz4);
                AppServer.Execute("update am_scrap_jour set zcyz = @p0 where data_id = 6", zcyz6);
                FrmAmScrapDisposalResult form = (FrmAmScrapDisposalResult)Ui.OpenFunction("报废处置结果录入");
                DataGridView grid = form.panRelGradeDict1.panGridlRelGradeDict;
                Assert.Equal(new[] { "1", "3", "4", "5", "6" }, Ui.Column(grid, "data_id"));
                grid.ClearSelection();
                // Rows at grid indexes 2 and 4 hold data_id 4 and 6, matching the list asserted
                // just above. Row 5 between them stays unselected.
                grid.Rows[2].Selected = grid.Rows[4].Selected = true;
                Modal.Run(delegate { Ui.Command(form, "Result"); }, Modal.Dialog(delegate (FrmAmScrapDisposalResultDlg dlg)
                {
                    // The values are stored as name/value pairs, so the loop below steps by two
                    // and types each value into the card control with that name.
                    string[] values = { "customer", "物资回收公司", "revenue", "8000", "fee", "800", "revenue_doc_no", "SR-01",
                        "fee_doc_no", "FY-01", "disposal_date", "2026-05-01", "transact_init", "张三", "disposal_package", "P1" };
                    for (int i = 0; i < values.Length; i += 2)
                        dlg.panCard1.FindControlByName(values[i]).Text = values[i + 1];
                    dlg.DialogResult = DialogResult.OK;
                }));
                DataTable rows = Ui.Rows("select customer, revenue_doc_no, fee_doc_no, disposal_date, transact_init, disposal_package, revenue, fee from am_scrap_jour where data_id in (4, 6) order by data_id");
                foreach (DataRow r in rows.Rows)
                    Assert.Equal(new object[] { "物资回收公司", "SR-01", "FY-01", "2026-05-01", "张三", "P1" }, new object[] { r[0], r[1], r[2], r[3], r[4], r[5] });
                Assert.Equal(new[] { revenue4, revenue6, fee4, fee6 }, new[] { rows.Rows[0]["revenue"].ToString(), rows.Rows[1]["revenue"].ToString(), rows.Rows[0]["fee"].ToString(), rows.Rows[1]["fee"].ToString() });
                // The unselected row 5 keeps its original customer, which shows that only selected
                // rows are written.
                Assert.Equal("再生资源公司", Ui.Rows("select customer from am_scrap_jour where data_id = 5").Rows[0][0]);
            });
        }

        [Fact]
        public void EditingRevenueMarksTheRowDisposedAndSaveWritesIt()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDisposalResult form = (FrmAmScrapDisposalResult)Ui.OpenFunction("报废处置结果录入");
                DataGridView grid = form.panRelGradeDict1.panGridlRelGradeDict;
                // Typed into the cell and left, as Tab does: the form's CellValueChanged handler ends the edit during the commit.
                grid.CurrentCell = grid.Rows[0].Cells["revenue"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "1200";
                grid.CurrentCell = grid.Rows[0].Cells["fee"];
                Assert.Equal("1", ((DataRowView)grid.Rows[0].DataBoundItem)["is_disposal"]);
                Modal.Run(delegate { Ui.Command(form, "SaveResult"); }, Modal.Ok);
                Assert.Equal(new[] { "保存成功!" }, Modal.Messages);
                // The save writes both the typed revenue and the disposal flag set by the edit.
                Assert.Equal(new object[] { "1200", "1" }, Ui.Rows("select revenue, is_disposal from am_scrap_jour where data_id = 1").Rows[0].ItemArray);
            });
        }

        [Fact]
        public void ClickingTheAppraisalBookNumberOfALedgerRowOpensTheBook()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDisposalResult form = (FrmAmScrapDisposalResult)Ui.OpenFunction("报废处置结果录入");
                List<string> shown = new List<string>();
                // Clicking the appraisal-book cell on grid row 3 opens that row's book card. The
                // Book handler records its caption, number and asset name.
                Modal.Run(delegate { Ui.ClickCell(form.panRelGradeDict1.panGridlRelGradeDict, "appraisal_book_No", 3); }, Book(shown));
                Assert.Equal(new[] { "技术鉴定书 JD-2025-001 办公电脑" }, shown);
            });
        }

        [Fact]
        public void SelectCategoryHidesSaveAndResult()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDisposalResult form = (FrmAmScrapDisposalResult)Ui.OpenFunction("报废处置结果查询");
                // Under the query function, both the menu item and the toolbar button for saving
                // are unavailable, and the grid is read-only.
                Assert.False(form.menuItem_SaveResult.Available || form.toolStripButton_SaveResult.Available);
                Assert.True(form.panRelGradeDict1.panGridlRelGradeDict.ReadOnly);
            });
        }

        [Fact]
        public void ResultDocumentImportsDisposedLedgerRowsOnceWithProfitOrLoss()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDisposalResultDoc form = (FrmAmScrapDisposalResultDoc)Ui.OpenFunction("报废处置结果单");
                List<string> shown = new List<string>();
                // As in the summary import, the second pick of 5 and 6 adds only 6 to the grid.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.PickFrom(shown, "OID", "5"));
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Pick("OID", "5", "6"));
                Assert.Equal(new[] { "5", "6" }, shown);
                Assert.Equal(new[] { "5", "6" }, Ui.Column(form.ItemGrid, "jour_id"));
                // pl is the profit or loss of each imported ledger row. Row 6 shows a loss of
                // 18800.
                Assert.Equal(new[] { "500", "-18800" }, Ui.Column(form.ItemGrid, "pl"));
                form.DoCommand("save");
                Assert.Equal("2", Ui.Rows("select count(*) from AmScrapDisposalResultDocItem where [doc-OID] = 1").Rows[0][0]);

                List<string> books = new List<string>();
                // On the result document, the book number sits in the grid_1_appraisal_book_No
                // column, and clicking row 1 opens the book of ledger row 6.
                Modal.Run(delegate { Ui.ClickCell(form.ItemGrid, "grid_1_appraisal_book_No", 1); }, Book(books));
                Assert.Equal(new[] { "技术鉴定书 JD-2025-002 电缆线路(改造)" }, books);
            });
        }

        [Fact]
        public void ResultDocumentCountsAnEmptyFeeAsZero()
        {
            Ui.Run(delegate
            {
                AppServer.Execute("update am_scrap_jour set fee = null where data_id = 5");
                FrmAmScrapDisposalResultDoc form = (FrmAmScrapDisposalResultDoc)Ui.OpenFunction("报废处置结果单");
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Pick("OID", "5", "6"));
                // With the fee of row 5 set to null, pl rises from 500 to 600. The null is counted
                // as 0 instead of making the result empty, and the 100 difference is the fee that
                // row had.
                Assert.Equal(new[] { "600", "-18800" }, Ui.Column(form.ItemGrid, "pl"));
            });
        }

        [Fact]
        public void ResultDocumentSaveRefusesAnEmptyDocument()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDisposalResultDoc form = (FrmAmScrapDisposalResultDoc)Ui.OpenFunction("报废处置结果单");
                form.DoCommand("new");
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal(new[] { "至少要选择一个资产！" }, Modal.Messages);
                // The refusal leaves the document table empty, so no header row is written without
                // items.
                Assert.Empty(Ui.Rows("select * from AmScrapDisposalResultDoc").Rows);
            });
        }

        /// <summary>
        /// With IsHQ set to "1", the approval screen hides Return and captions the pass item
        /// differently. With "0", Return is shown and the pass item keeps its &amp;P mnemonic.
        /// </summary>
        [Theory]
        [InlineData("1", false, "批示")]
        [InlineData("0", true, "通过(&P)")]
        public void HeadOfficeApprovalOnlyInstructs(string isHq, bool returnShown, string pass)
        {
            Ui.Run(delegate
            {
                // The setting is applied only while the inner delegate runs, so the form has to be
                // opened inside it.
                Ui.WithSetting("IsHQ", isHq, delegate
                {
                    FrmAmScrapDisposalResultDoc form = (FrmAmScrapDisposalResultDoc)Ui.OpenFunction("报废处置结果单审批");
                    Assert.Equal(returnShown, form.menuItem_Return.Available);
                    Assert.Equal(pass, form.menuItem_Pass.Text);
                });
            });
        }

        [Fact]
        public void AssetNumberLoadsItsEquipmentAsHistoryRowsThatCannotBeDeleted()
        {
            Ui.Run(delegate
            {
                FrmAmDisposeDoc form = (FrmAmDisposeDoc)Ui.OpenFunction("资产处置申请");
                form.DoCommand("new");
                // Filling both parts of the asset number loads that asset's two equipment rows.
                // Both are flagged history = 1.
                Ui.Card(form, "asset_No").Text = "100000000011";
                Ui.Card(form, "asset_No2").Text = "0000";
                PanEntityDataGridView equi = form.ItemGrids["grid_equi"];
                Assert.Equal(new[] { "1#主变本体", "1#主变冷却器" }, Ui.Column(equi, "equiname"));
                Assert.Equal(new[] { "1", "1" }, Ui.Column(equi, "history"));

                equi.CurrentCell = equi.Rows[1].Cells["grid_equi_spec"];
                // Grid button 1 acts on the current equipment row. For a history row it shows a
                // message instead of deleting, so the row count stays at 2.
                Modal.Run(Ui.GridButton(form, "grid_equi", 1).PerformClick, Modal.Ok);
                Assert.Equal(new[] { "历史记录只能打删除标记，不能直接删除!" }, Modal.Messages);
                Assert.Equal(2, equi.Rows.Count);

                // Grid button 0 adds a row, which becomes the current row with history 0,
                // is_delete 0 and qty 1. That keeps it apart from the loaded history rows.
                Ui.GridButton(form, "grid_equi", 0).PerformClick();
                DataRowView added = equi.CurrentDataRow;
                Assert.Equal(new object[] { "0", "0", "1" }, new[] { added["history"], added["is_delete"], added["qty"] });
            });
        }

        [Theory]
        [InlineData("资产处置申请审核", true, false)]
        [InlineData("资产处置申请审批", false, false)]
        public void ApprovalShowsEquipmentAndAttachmentButtonsAsTheTagSays(string function, bool equipment, bool attachment)
        {
            Ui.Run(delegate
            {
                // A document in status 2 is inserted so that the review and approval functions
                // have a row to open.
                AppServer.Execute("insert into AmDisposeDoc (asset_No, status) values ('100000000011', 2)");
                FrmAmDisposeDoc form = (FrmAmDisposeDoc)Ui.OpenFunction(function);
                // Only the review function shows the equipment add button. The attachment add
                // button is hidden under both functions.
                Assert.Equal(equipment, Ui.GridButton(form, "grid_equi", 0).Visible);
                Assert.Equal(attachment, Ui.GridButton(form, "grid_attach", 0).Visible);
            });
        }

        [Fact]
        public void ReviewerWithChangeEquiKeepsAnAddedEquipmentRowOnPass()
        {
            Ui.Run(delegate
            {
                // Asset 13 with type 9503 and a reason is inserted in status 2, ready for a
                // reviewer to pass.
                AppServer.Execute("insert into AmDisposeDoc ([asset-OID], [handeltype-OID], reason, status) values (13, 9503, '闲置', 2)");
                FrmAmDisposeDoc form = (FrmAmDisposeDoc)Ui.OpenFunction("资产处置申请审核");
                PanEntityDataGridView equi = form.ItemGrids["grid_equi"];
                Ui.GridButton(form, "grid_equi", 0).PerformClick();
                foreach (string[] typed in new[] { new[] { "equiname", "备用电源" }, new[] { "qty", "2" } })
                {
                    // Grid columns are named "grid_equi_" plus the field name. Each value is typed
                    // into the new current row and committed with EndEdit.
                    equi.CurrentCell = equi.CurrentRow.Cells["grid_equi_" + typed[0]];
                    Assert.True(equi.BeginEdit(false));
                    equi.EditingControl.Text = typed[1];
                    equi.EndEdit();
                }
                // Passing shows no message. The status moves to 100, and the added equipment row
                // is saved under the document's OID 1.
                Modal.Run(delegate { form.DoCommand("pass"); });
                Assert.Empty(Modal.Messages);
                Assert.Equal("100", Ui.Rows("select status from AmDisposeDoc").Rows[0][0]);
                Assert.Equal("备用电源 2 1", Ui.Rows("select equiname || ' ' || qty || ' ' || [doc-OID] from AmDisposeDocEqui").Rows[0][0]);
            });
        }

        [Fact]
        public void AttachmentRowsTakeKindFilterAndUploadPrefix()
        {
            Ui.Run(delegate
            {
                FrmAmDisposeDoc form = (FrmAmDisposeDoc)Ui.OpenFunction("资产处置申请");
                form.DoCommand("new");
                PanEntityDataGridView attach = form.ItemGrids["grid_attach"];
                Ui.GridButton(form, "grid_attach", 0).PerformClick();
                DataRowView row = attach.CurrentDataRow;
                // A new attachment row starts as non-history and undeleted, with attach_type Flit2
                // and obj_type asset.
                Assert.Equal(new object[] { "0", "0", "Flit2", "asset" }, new[] { row["history"], row["is_delete"], row["attach_type"], row["obj_type"] });
                // PanLinkControl.Filter and Prefix are shared static values that follow the
                // obj_type of the current attachment row: an image filter and a prefix ending in
                // _asset for asset rows.
                Assert.Equal("图片文件(*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp", PanLinkControl.Filter);
                Assert.Equal("1001_asset", PanLinkControl.Prefix);

                // Setting obj_type to doc switches the filter to the document filter before the
                // file is attached.
                attach.Rows[0].Cells["grid_attach_obj_type"].Value = "doc";
                Assert.StartsWith("文档(*.pdf", PanLinkControl.Filter);
                string file = Path.Combine(Path.GetTempPath(), "处置审批.pdf");
                File.WriteAllText(file, "pdf");
                ((PanLinkControl)attach.Columns["grid_attach_file_path"]).Attach(attach, 0, file);
                // The stored path is the current year and month folder, then the prefix with
                // obj_type, a number, and the original file name. For example, a doc row gives
                // 1001_doc_<digits>_ followed by the file name.
                Assert.Matches("^" + DateTime.Now.ToString("yyyyMM") + "/1001_doc_[0-9]+_处置审批.pdf$", row["file_path"].ToString());

                form.panRelGradeDict1.SetValueByName("asset-OID", "13");
                form.panRelGradeDict1.SetValueByName("handeltype-OID", "9503");
                form.DoCommand("save");
                // The obj_type chosen in the grid is what gets saved, and the initial attach_type
                // is kept.
                Assert.Equal(new object[] { "doc", "Flit2" }, Ui.Rows("select obj_type, attach_type from AmDisposeDocAttach").Rows[0].ItemArray);
            });
        }

        /// <summary>
        /// Each case stores a business condition on type 9505 and then saves a disposal of the
        /// given asset. An empty refusal means the save must succeed. A trailing semicolon in the
        /// condition is accepted. Asset 11 fails ORD41-No(2) but passes ORD41-No(1,2). Asset 18 is
        /// refused by type 9503 whatever the condition, and an empty type is refused with the
        /// lookup message.
        /// </summary>
        [Theory]
        [InlineData("13", "9505", "ORD43-No(3)", "")]
        [InlineData("13", "9505", "ORD43-No(3);", "")]
        [InlineData("12", "9505", "ORD43-No(3)", "所选择资产不满足报废业务'技术状态'在'3'之内的条件!")]
        [InlineData("11", "9505", "ORD43-No(3);ORD41-No(2)", "所选择资产不满足报废业务'经济用途'在'2'之内的条件!")]
        [InlineData("11", "9505", "ORD41-No(1,2)", "")]
        [InlineData("11", "9505", "ORD43-No(1,2)", "所选择资产不满足报废业务'技术状态'在'1,2'之内的条件!")]
        [InlineData("13", "9505", "KFZKZ(鲁)", "")]
        [InlineData("11", "9505", "KFZKZ(鲁)", "在'鲁'之内的条件!")]
        [InlineData("18", "9503", "", "资产[100000000018 旧变压器]已经报废，不能再处置!")]
        [InlineData("13", "", "", "没有找到与资产处置申请单对应的处置类型!")]
        public void SaveComputesNetProceedsAndRefusesAssetsTheTypeDoesNotAllow(string asset, string type, string condition, string refusal)
        {
            Ui.Run(delegate
            {
                AppServer.Execute("update AmDisposeType set business_condition = @p0 where [business_type-OID] = 9505", condition);
                FrmAmDisposeDoc form = (FrmAmDisposeDoc)Ui.OpenFunction("资产处置申请");
                PanRelGradeDict p = form.panRelGradeDict1;
                form.DoCommand("new");
                p.SetValueByName("asset-OID", asset);
                p.SetValueByName("handeltype-OID", type);
                p.SetValueByName("handeltype-Name", "报废");
                Ui.Card(form, "yjczsy").Text = "5000";
                Ui.Card(form, "yjczfy").Text = "1200";
                List<string> report = new List<string>();
                // A refusal arrives as a report, so the report handler is passed only when one is
                // expected. Otherwise save must open no dialog at all.
                if (refusal == "")
                    Modal.Run(delegate { form.DoCommand("save"); });
                else
                    Modal.Run(delegate { form.DoCommand("save"); }, Modal.Report(report));
                // The net proceeds are 5000 − 1200 = 3800. They are computed even when the save is
                // refused.
                Assert.Equal("3800", p.GetValueByName("jsy"));
                Assert.Empty(Modal.Messages);
                DataTable saved = Ui.Rows("select jsy from AmDisposeDoc");
                if (refusal == "")
                    Assert.Equal("3800", saved.Rows[0][0]);
                else
                {
                    // On refusal the report contains the condition text, and no document row is
                    // written.
                    Assert.Contains(refusal, report[0]);
                    Assert.Empty(saved.Rows);
                }
            });
        }

        /// <summary>
        /// Opens the application screen and starts a new document for asset 13 with type 9503 and
        /// the given reason. The form is left unsaved.
        /// </summary>
        private static FrmAmDisposeDoc NewDisposal(string reason)
        {
            FrmAmDisposeDoc form = (FrmAmDisposeDoc)Ui.OpenFunction("资产处置申请");
            form.DoCommand("new");
            form.panRelGradeDict1.SetValueByName("asset-OID", "13");
            form.panRelGradeDict1.SetValueByName("handeltype-OID", "9503");
            form.panRelGradeDict1.SetValueByName("reason", reason);
            return form;
        }

        [Fact]
        public void CheckRunsTheFunctionsCheckListWithSubmitItems()
        {
            Ui.Run(delegate
            {
                FrmAmDisposeDoc form = NewDisposal("");
                List<string> report = new List<string>();
                Modal.Run(delegate { Ui.Tool(form, "Check"); }, Modal.Report(report));
                // An empty reason fails check DP02. Carriage returns are stripped so that the
                // report can be compared with \n line breaks.
                Assert.Equal("数据校验未通过：\n[DP02] 处置原因不能为空\n", report[0].Replace("\r", ""));
            });
        }

        [Fact]
        public void SubmitIsRefusedUntilTheCheckListPasses()
        {
            Ui.Run(delegate
            {
                FrmAmDisposeDoc form = NewDisposal("");
                List<string> report = new List<string>();
                // Answering Yes to view the report opens it, and the report is captured. The
                // document is saved but stays in status 1.
                Modal.Run(delegate { form.DoCommand("submit"); }, Modal.Answer(DialogResult.Yes), Modal.Report(report));
                Assert.Equal("数据校验未通过，无法进行提交操作，是否查看校验报告？", Modal.Messages[0]);
                Assert.Contains("[DP02]", report[0]);
                Assert.Equal("1", Ui.Rows("select status from AmDisposeDoc").Rows[0][0]);

                // The document has to be put back into edit mode before the reason can be changed.
                // A successful submit then moves it to status 2.
                form.DoCommand("edit");
                form.panRelGradeDict1.SetValueByName("reason", "闲置");
                form.DoCommand("submit");
                Assert.Equal("2", Ui.Rows("select status from AmDisposeDoc").Rows[0][0]);
            });
        }

        [Fact]
        public void PassWarnsAtNodeType1AndRefusesAtNodeType2()
        {
            Ui.Run(delegate
            {
                // A jsy of −200 makes the document fail its check on pass.
                AppServer.Execute("insert into AmDisposeDoc ([asset-OID], [handeltype-OID], reason, jsy, status) values (13, 9503, '闲置', -200, 2)");
                FrmAmDisposeDoc form = (FrmAmDisposeDoc)Ui.OpenFunction("资产处置申请审批");
                // Under the approval function, the failed check is reported, and answering No ends
                // the pass with the status still 2.
                Modal.Run(delegate { form.DoCommand("pass"); }, Modal.Answer(DialogResult.No));
                Assert.Equal(new[] { "数据校验未通过，是否查看校验报告？" }, Modal.Messages);
                Assert.Equal("2", Ui.Rows("select status from AmDisposeDoc").Rows[0][0]);
                form.Close();

                form = (FrmAmDisposeDoc)Ui.OpenFunction("资产处置申请审核");
                // Under the review function, the first No declines the report. The second
                // question, whether to keep passing, answered Yes, lets the pass go on to status
                // 100.
                Modal.Run(delegate { form.DoCommand("pass"); }, Modal.Answer(DialogResult.No), Modal.Answer(DialogResult.Yes));
                Assert.Equal("是否继续审批通过？", Modal.Messages[1]);
                Assert.Equal("100", Ui.Rows("select status from AmDisposeDoc").Rows[0][0]);
            });
        }
    }
}
