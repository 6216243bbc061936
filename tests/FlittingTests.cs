/*
 * Drives the transfer request, single-asset transfer, transfer-out and single transfer-out forms
 * through the same Ui and Modal harness. Each test opens a function by caption, runs commands,
 * toolbar and help actions, and answers the pickers, dialogs and message boxes that Modal.Run
 * expects in order. It then checks grid cells through Item or the rows saved in the database.
 * Pickers are often checked twice: Modal.PickFrom records which OIDs were offered, and Modal.Pick
 * adds one. This pins both the filtering and what a picked row fills in. NewSingleTransfer
 * prepares the single-transfer card that several tests build on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BeldaNia.UI.Disposal;
using Sylelin.UI;
using Sylelin.UI.Base;
using Sylelin.UI.Controls;
using Xunit;

namespace Disposal.Tests
{
    /// <summary>Transfers (FrmAmFlittingDoc, FrmAmFlittingDoc2) and transfers out (FrmAmFlittingOutDoc, FrmAmFlittingOutDoc2).</summary>
    public class FlittingTests
    {
        /// <summary>
        /// Reads a cell through the row's bound DataRowView, so the column is addressed by its data
        /// column name instead of its grid column, and the value comes back as text. A DBNull cell
        /// gives an empty string.
        /// </summary>
        private static string Item(DictBase form, int row, string column)
        {
            return ((DataRowView)form.ItemGrid.Rows[row].DataBoundItem)[column].ToString();
        }

        [Fact]
        public void TransferStartsWithTheUsersDefaultsAndSavesOnlyDistinctAssets()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc form = (FrmAmFlittingDoc)Ui.OpenFunction("资产调拨申请");
                PanRelGradeDict p = form.panRelGradeDict1;
                form.DoCommand("new");
                Assert.Equal("G10010001", p.GetValueByName("app_dept-No"));
                Assert.Equal("张三", p.GetValueByName("applicant"));
                // The application date defaults to the global current date, shown on the card as
                // yyyy-MM-dd.
                Assert.Equal(AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"), p.GetValueByName("app_date"));
                Assert.Equal("1", p.GetValueByName("status"));
                // A card with no asset rows is refused before anything is written.
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("至少要选择一个资产！", Modal.Messages[0]);

                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "11"));
                // Grid button 2 adds a second row for the same asset, which the save below refuses
                // by naming that asset.
                Ui.GridButton(form, "grid_1", 2).PerformClick();
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("单据行中存在重复的资产[主变压器]!", Modal.Messages[0]);
                Assert.Empty(Ui.Rows("select * from AmFlittingDoc").Rows);

                // Grid button 1 removes the extra row, after which a single item row is saved.
                Ui.GridButton(form, "grid_1", 1).PerformClick();
                form.DoCommand("save");
                DataTable doc = Ui.Rows("select * from AmFlittingDoc");
                Assert.Equal("张三", doc.Rows[0]["creation_init-Name"]);
                // The item row for asset 11 carries the new header's OID in doc-OID, which ties
                // the item to its document.
                Assert.Equal(doc.Rows[0]["OID"], Ui.Rows("select [doc-OID] from AmFlittingDocItem where asset_OID = 11").Rows[0][0]);
                Assert.Single(Ui.Rows("select * from AmFlittingDocItem").Rows);
            });
        }

        [Fact]
        public void TransferSelectsAssetsNotInAnOpenTransferOnce()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc form = (FrmAmFlittingDoc)Ui.OpenFunction("资产调拨申请");
                List<string> shown = new List<string>();
                // Picks 11 and 15 while recording every OID the picker offered; 12 must not be
                // among them.
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.PickFrom(shown, "OID", "11", "15"));
                Assert.DoesNotContain("12", shown);
                // Picking 11 again must not add a third row.
                Modal.Run(delegate { Ui.Command(form, "SelectAsset"); }, Modal.Pick("OID", "11"));
                Assert.Equal(2, form.ItemGrid.Rows.Count);
                // Row 1 is asset 15, with its name, its value in zcjz and its using department's
                // OID filled in from the pick.
                Assert.Equal("电缆线路", Item(form, 1, "asset_Name"));
                Assert.Equal("105000", Item(form, 1, "zcjz"));
                Assert.Equal("2", Item(form, 1, "asset_USEDEPT_OID"));
            });
        }

        [Fact]
        public void TransferImportsTransferStockTakeResultsAndCollectedData()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc form = (FrmAmFlittingDoc)Ui.OpenFunction("资产调拨申请");
                // Modal.Dialog hands the opened import dialog to the delegate, which ticks a row
                // and triggers the import itself.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Dialog(delegate (FrmAssetDisposalImport import)
                {
                    Assert.Equal(2, import.gridCheckResult.Rows.Count);
                    import.gridCheckResult.Rows[0].Cells["选择"].Value = true;
                    import.ImportCheckResults();
                }));
                // The second import takes the collected-data tab by making its first row current.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Dialog(delegate (FrmAssetDisposalImport import)
                {
                    Assert.Equal(1, import.gridCollect.Rows.Count);
                    import.gridCollect.CurrentCell = import.gridCollect.Rows[0].Cells["No"];
                    import.ImportCollectedData();
                }));
                // The check-result import fills row 0, with its jour_id of 4, and the
                // collected-data import fills row 1.
                Assert.Equal(2, form.ItemGrid.Rows.Count);
                Assert.Equal("巡检车", Item(form, 0, "asset_Name"));
                Assert.Equal("4", Item(form, 0, "jour_id"));
                Assert.Equal("办公电脑", Item(form, 1, "asset_Name"));
            });
        }

        [Fact]
        public void TransferImportsEquipmentThroughTheLinkDialogAndSavesTheLinksWithTheDocument()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc form = (FrmAmFlittingDoc)Ui.OpenFunction("资产调拨申请");
                // Modal.Run gets two answers in order: the import dialog first, then the link
                // dialog that importing check-result row 1 opens.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Dialog(delegate (FrmAssetDisposalImport import)
                {
                    import.gridCheckResult.Rows[1].Cells["选择"].Value = true;
                    import.ImportCheckResults();
                }), Modal.Dialog(delegate (FrmLinkEqui link)
                {
                    Assert.Equal(2, link.gridAsset.Rows.Count);
                    // The link dialog hides its asset_bfjz column for a transfer.
                    Assert.False(link.gridAsset.Columns["asset_bfjz"].Visible);
                    link.DialogResult = DialogResult.OK;
                }));
                // The one chosen check-result row ends up as two item rows, matching the two
                // assets the link dialog listed. Row 1 carries its own name and a zcjz of 30000.
                Assert.Equal(2, form.ItemGrid.Rows.Count);
                Assert.Equal("电缆线路(改造)", Item(form, 1, "asset_Name"));
                Assert.Equal("30000", Item(form, 1, "zcjz"));
                form.DoCommand("save");
                // The OID is taken as a string because ItemArray is compared by type and value,
                // and the link columns are expected to hold text.
                string doc = Ui.Rows("select OID from AmFlittingDoc").Rows[0][0].ToString();
                // The links are stored in AmScrapDocLinkEqui with doc_id equal to the transfer's
                // OID. Ordering by asset-OID makes row 1 the link for asset 16.
                DataTable links = Ui.Rows("select doc_id, [equi-OID], [asset-OID] from AmScrapDocLinkEqui order by [asset-OID]");
                Assert.Equal(2, links.Rows.Count);
                Assert.Equal(new object[] { doc, "103", "16" }, links.Rows[1].ItemArray);
                Assert.Equal(2, Ui.Rows("select * from AmFlittingDocItem").Rows.Count);
            });
        }

        [Fact]
        public void TransferLinkDialogOpenedFromAnImportAddsPickedEquipment()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc form = (FrmAmFlittingDoc)Ui.OpenFunction("资产调拨申请");
                // Three answers are consumed in order: the import dialog, the link dialog, and the
                // picker that btnSelectEqui opens, which gets OID 101.
                Modal.Run(delegate { Ui.Command(form, "ImpData"); }, Modal.Dialog(delegate (FrmAssetDisposalImport import)
                {
                    import.gridCheckResult.Rows[1].Cells["选择"].Value = true;
                    import.ImportCheckResults();
                }), Modal.Dialog(delegate (FrmLinkEqui link)
                {
                    ((Button)PubClass.FindControl(link, "btnSelectEqui")).PerformClick();
                    // The result is set only after the picker has returned, so the picked
                    // equipment is included when the dialog closes.
                    link.DialogResult = DialogResult.OK;
                }), Modal.Pick("OID", "101"));
                // The picked equipment adds a third row, at index 2, for its asset.
                Assert.Equal("主变压器", Item(form, 2, "asset_Name"));
                form.DoCommand("save");
                // Exactly one saved link pairs equipment 101 with asset 11.
                Assert.Single(Ui.Rows("select * from AmScrapDocLinkEqui where [equi-OID] = '101' and [asset-OID] = '11'").Rows);
            });
        }

        /// <summary>A transfer of the cable line 15 (category 0103) from 第一分公司运行科 (G10010002) to another department.</summary>
        private static FrmAmFlittingDoc2 NewSingleTransfer()
        {
            FrmAmFlittingDoc2 form = (FrmAmFlittingDoc2)Ui.OpenFunction("单项资产调拨");
            form.DoCommand("new");
            // Picking through the help, as a user would, fills the fields that later tests read,
            // such as ANLUE1-No.
            Modal.Run(delegate { Ui.Help(form, "dept1-No"); }, Modal.Pick("No", "G10010002"));
            // Asset 15 is picked through the sub-number help, asset_No2.
            Modal.Run(delegate { Ui.Help(form, "asset_No2"); }, Modal.Pick("OID", "15"));
            return form;
        }

        [Fact]
        public void SingleTransferLooksUpTheUsageUnitsAndTheTargetAccountOfTheDepartments()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc2 form = NewSingleTransfer();
                PanRelGradeDict p = form.panRelGradeDict1;
                // dept2 starts as the user's default department, while ANLUE1-No comes from the
                // picked sending department.
                Assert.Equal("G10010001", p.GetValueByName("dept2-No"));
                Assert.Equal("10010002", p.GetValueByName("ANLUE1-No"));
                Assert.Equal("0103", p.GetValueByName("asset_cate-No"));
                Assert.Equal("", p.GetValueByName("zmzm2-No"));

                // Picking G20020001 as the incoming department fills its usage unit and the target
                // account 2000 with that account's name.
                Modal.Run(delegate { Ui.Help(form, "dept2-No"); }, Modal.Pick("No", "G20020001"));
                Assert.Equal("20020001", p.GetValueByName("ANLUE2-No"));
                Assert.Equal("2000", p.GetValueByName("zmzm2-No"));
                Assert.Equal("第二分公司固定资产账", p.GetValueByName("zmzm2-Name"));

                // Setting dept1 through the panel, with no pick, leaves the usage unit from the
                // earlier pick in place.
                p.SetValueByName("dept1-No", "G10010009");
                Assert.Equal("10010002", p.GetValueByName("ANLUE1-No"));
                // Changing the main asset number clears both the target account and the
                // sub-number.
                p.SetValueByName("asset_No", "10000000001");
                Assert.Equal("", p.GetValueByName("zmzm2-No"));
                Assert.Equal("", p.GetValueByName("asset_No2"));
            });
        }

        [Fact]
        public void SingleTransferLeavesTheTargetAccountEmptyWhenTheIncomingCompanyHasNone()
        {
            Ui.Run(delegate
            {
                // Removes account 2000 from SimpleNumber category 7, the row that the previous
                // test's lookup returned for G20020001.
                AppServer.Execute("delete from SimpleNumber where [Category-OID] = 7 and No = '2000'");
                FrmAmFlittingDoc2 form = NewSingleTransfer();
                Modal.Run(delegate { Ui.Help(form, "dept2-No"); }, Modal.Pick("No", "G20020001"));
                Assert.Equal("20020001", form.panRelGradeDict1.GetValueByName("ANLUE2-No"));
                Assert.Equal("", form.panRelGradeDict1.GetValueByName("zmzm2-No"));
            });
        }

        [Fact]
        public void SingleTransferChecksTheIncomingCostCentreAgainstTheDefaultDepartmentsUsageUnit()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc2 form = (FrmAmFlittingDoc2)Ui.OpenFunction("单项资产调拨");
                form.DoCommand("new");
                // The incoming usage unit starts from the default department, and it is read here
                // from the card control's text.
                Assert.Equal("10010001", Ui.Card(form, "ANLUE2-No").Text);
                form.panRelGradeDict1.SetValueByName("cost_center2-No", "AM1001001");
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                // AM1001001 does not match unit 10010001, so the save is refused and the table
                // stays empty.
                Assert.Contains("调入成本中心[AM1001001]与调入使用单位[10010001]不匹配!", Modal.Messages[0]);
                Assert.Empty(Ui.Rows("select * from AmFlittingDoc2").Rows);
            });
        }

        [Fact]
        public void SingleTransferOffersTheSubNumbersOfTheSendingDepartmentOnly()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc2 form = (FrmAmFlittingDoc2)Ui.OpenFunction("单项资产调拨");
                form.DoCommand("new");
                List<string> shown = new List<string>();
                Modal.Run(delegate { Ui.Help(form, "dept1-No"); }, Modal.Pick("No", "G10010001"));
                // With G10010001 sending, the sub-number help offers 11 and 14; with G10010002 it
                // offers 15 and 16.
                Modal.Run(delegate { Ui.Help(form, "asset_No2"); }, Modal.PickFrom(shown, "OID", "11"));
                Assert.Equal(new[] { "11", "14" }, shown);
                shown.Clear();
                Modal.Run(delegate { Ui.Help(form, "dept1-No"); }, Modal.Pick("No", "G10010002"));
                Modal.Run(delegate { Ui.Help(form, "asset_No2"); }, Modal.PickFrom(shown, "OID", "16"));
                Assert.Equal(new[] { "15", "16" }, shown);
                // After picking 16, the field holds that asset's sub-number, 0001, not its OID.
                Assert.Equal("0001", form.panRelGradeDict1.GetValueByName("asset_No2"));
            });
        }

        /// <summary>
        /// Each row sets both departments and then seven fields, and an empty refusal means the
        /// save must succeed. Worked cases: all fields empty counts as the same department on both
        /// sides. Equal profit centres P1001 need no managing centre. Different ones (P1001 and
        /// P2002) save once KOSTLV2-No is given. In the last row, three rules fail together: the
        /// departments are the same, K10010001 does not match unit 20020001, and P1001 differs from
        /// an empty profit centre with no managing centre.
        /// </summary>
        [Theory]
        [InlineData("G10010001", "G10010001", "", "", "", "", "", "", "", "调入单位与调出单位重复,请重新选择！")]
        [InlineData("", "", "", "", "", "", "", "", "", "调入单位与调出单位重复,请重新选择！")]
        [InlineData("G10010001", "G20020001", "10010001", "K10010001", "100", "100", "P1001", "P1001", "", "")]
        [InlineData("G10010001", "G20020001", "10010001", "AM1001001", "100", "K100", "", "", "", "调出成本中心[AM1001001]与调出使用单位[10010001]不匹配!|调入成本中心[K100]与调入使用单位[100]不匹配!")]
        [InlineData("G10010001", "G20020001", "10010001", "", "", "K20020001", "P1001", "P2002", "", "跨利润中心调拨时调入管理部门必填!")]
        [InlineData("G10010001", "G20020001", "10010001", "K10010001", "20020001", "K20020001", "P1001", "P2002", "K20020001", "")]
        [InlineData("G20020001", "G20020001", "20020001", "K10010001", "", "", "P1001", "", "", "调入单位与调出单位重复,请重新选择！|调出成本中心[K10010001]与调出使用单位[20020001]不匹配!|跨利润中心调拨时调入管理部门必填!")]
        public void SingleTransferSaveRefusesItsDepartmentRulesInOneMessage(string dept1, string dept2, string unit1, string costCentre1,
            string unit2, string costCentre2, string profitCentre1, string profitCentre2, string managingCentre, string refusal)
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc2 form = (FrmAmFlittingDoc2)Ui.OpenFunction("单项资产调拨");
                PanRelGradeDict p = form.panRelGradeDict1;
                form.DoCommand("new");
                p.SetValueByName("dept1-No", dept1);
                p.SetValueByName("dept2-No", dept2);
                // fields and values are parallel arrays: values[i] goes into the field named by
                // fields[i].
                string[] fields = { "ANLUE1-No", "cost_center1-No", "ANLUE2-No", "cost_center2-No", "profit_center1-No", "profit_center2-No", "KOSTLV2-No" };
                string[] values = { unit1, costCentre1, unit2, costCentre2, profitCentre1, profitCentre2, managingCentre };
                for (int i = 0; i < fields.Length; i++)
                    p.SetValueByName(fields[i], values[i]);
                // An empty refusal means the save must write exactly one row without any box.
                if (refusal == "")
                {
                    form.DoCommand("save");
                    Assert.Single(Ui.Rows("select * from AmFlittingDoc2").Rows);
                    return;
                }
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                // Every failed rule appears in the one box on its own line, each line ending in a
                // newline, so "a|b" is expected as a, newline, b, newline.
                Assert.Equal(refusal.Replace("|", Environment.NewLine) + Environment.NewLine, Modal.Messages[0]);
                Assert.Empty(Ui.Rows("select * from AmFlittingDoc2").Rows);
            });
        }

        [Fact]
        public void SingleTransferCheckReportsTheSubmitItemsOfItsCheckList()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc2 form = NewSingleTransfer();
                List<string> reports = new List<string>();
                // Modal.Report captures the text of the check report that the Check tool opens.
                Modal.Run(delegate { Ui.Tool(form, "Check"); }, Modal.Report(reports));
                // DB01 passes on this card, while DB02 (no incoming cost centre) and DB03 (no
                // transfer reason) are reported.
                Assert.DoesNotContain("[DB01]", reports[0]);
                Assert.Contains("[DB02] 调入成本中心不能为空!", reports[0]);
                Assert.Contains("[DB03] 提交前须填写调拨原因!", reports[0]);
            });
        }

        [Fact]
        public void SingleTransferSubmitAndPassRunTheCheckListsByNodeType()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc2 form = NewSingleTransfer();
                PanRelGradeDict p = form.panRelGradeDict1;
                Modal.Run(delegate { Ui.Help(form, "dept2-No"); }, Modal.Pick("No", "G20020001"));
                Modal.Run(delegate { Ui.Help(form, "cost_center2-No"); }, Modal.Pick("No", "K20020001"));
                Modal.Run(delegate { Ui.Help(form, "KOSTLV2-No"); }, Modal.Pick("No", "K20020001"));
                // Submitting without a reason fails the check list. Answering No declines to view
                // the report, so only the question is captured and the status stays 1.
                Modal.Run(delegate { form.DoCommand("submit"); }, Modal.Answer(DialogResult.No));
                Assert.Equal("数据校验未通过，无法进行提交操作，是否查看校验报告？", Modal.Messages[0]);
                string statusQuery = "select status from AmFlittingDoc2";
                Assert.Equal("1", Ui.Rows(statusQuery).Rows[0][0]);
                // The card must be in edit mode before bfyy, the reason that DB03 asks for, can be
                // filled.
                form.DoCommand("edit");
                p.SetValueByName("bfyy", "设备调剂");
                form.DoCommand("submit");
                Assert.Equal("2", Ui.Rows(statusQuery).Rows[0][0]);
                form.Close();

                List<string> reports = new List<string>();
                // The second caption opens the same form class for the next node, where pass runs
                // that node's check list.
                form = (FrmAmFlittingDoc2)Ui.OpenFunction("单项资产调拨审批");
                form.DoCommand("edit");
                // Clearing the incoming cost centre makes DB02 fail. Yes opens the report, and the
                // failed pass leaves the status at 2.
                form.panRelGradeDict1.SetValueByName("cost_center2-No", "");
                Modal.Run(delegate { form.DoCommand("pass"); }, Modal.Answer(DialogResult.Yes), Modal.Report(reports));
                Assert.Contains("[DB02]", reports[0]);
                Assert.Equal("2", Ui.Rows(statusQuery).Rows[0][0]);
                form.Close();

                form = (FrmAmFlittingDoc2)Ui.OpenFunction("单项资产调拨审核");
                // Two boxes come in order: the first is answered No, and the second, the question
                // whether to continue passing, is answered Yes, which lets the status reach 100.
                Modal.Run(delegate { form.DoCommand("pass"); }, Modal.Answer(DialogResult.No), Modal.Answer(DialogResult.Yes));
                Assert.Equal("是否继续审批通过？", Modal.Messages[1]);
                Assert.Equal("100", Ui.Rows(statusQuery).Rows[0][0]);
            });
        }

        [Fact]
        public void SingleTransferAttachmentsTakeTheFileTypeAndFolderOfTheirKind()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingDoc2 form = NewSingleTransfer();
                Modal.Run(delegate { Ui.Help(form, "dept2-No"); }, Modal.Pick("No", "G20020001"));
                PanEntityDataGridView grid = form.ItemGrids["grid_attach"];
                // Grid button 0 adds an attachment row, which starts as kind asset, with an
                // image-file filter and the prefix 1001_asset.
                Ui.GridButton(form, "grid_attach", 0).PerformClick();
                Assert.StartsWith("图片文件", PanLinkControl.Filter);
                Assert.Equal("1001_asset", PanLinkControl.Prefix);
                // Switching the row's kind to doc changes both the prefix and the file filter at
                // once.
                grid.Rows[0].Cells["grid_attach_obj_type"].Value = "doc";
                Assert.Equal("1001_doc", PanLinkControl.Prefix);
                Assert.StartsWith("文档(*.pdf", PanLinkControl.Filter);
                // A fresh folder under the temp path keeps the picked file's name fixed without
                // clashing with other runs.
                string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName, "flitting-approval.pdf");
                File.WriteAllText(file, "pdf");
                // A double-click: its second click has put the cell into editing before the file is picked.
                grid.CurrentCell = grid.Rows[0].Cells["grid_attach_attach_file"];
                grid.BeginEdit(true);
                // ClickCell raises OnCellDoubleClick on the cell, and Modal.OpenFile answers the
                // file dialog it opens with the temp file.
                Modal.Run(delegate { Ui.ClickCell(grid, "grid_attach_attach_file", 0, "OnCellDoubleClick"); }, Modal.OpenFile(file));
                form.DoCommand("save");
                DataRow saved = Ui.Rows("select * from AmFlittingDoc2Attach").Rows[0];
                Assert.Equal("Flit2", saved["attach_type"]);
                Assert.Equal("doc", saved["obj_type"]);
                Assert.Equal("0", saved["history"]);
                // The saved path starts with the current year and month as a folder, followed by
                // the kind's prefix.
                Assert.StartsWith(DateTime.Now.ToString("yyyyMM") + "/1001_doc_", saved["attach_file"].ToString());
                // The stored copy lives under the server's attachments folder at the relative path
                // kept in attach_file. It is deleted afterwards so runs leave no file behind.
                string stored = Path.Combine(Path.Combine(AppServer.BaseDir, "attachments"), saved["attach_file"].ToString());
                Assert.True(File.Exists(stored));
                File.Delete(stored);
            });
        }

        [Fact]
        public void TransferOutSelectsAssetsAndLedgerRowsOnceForItsDepartment()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingOutDoc form = (FrmAmFlittingOutDoc)Ui.OpenFunction("资产调出申请");
                List<string> shown = new List<string>(), jours = new List<string>();
                Modal.Run(delegate { Ui.Tool(form, "SelectAsset"); }, Modal.PickFrom(shown, "OID", "11"));
                // The transfer-out asset picker offers exactly these five OIDs for the default
                // department.
                Assert.Equal(new[] { "11", "12", "14", "16", "18" }, shown);
                Modal.Run(delegate { Ui.Tool(form, "SelectFlittingOutJour"); }, Modal.PickFrom(jours, "OID", "1", "2"));
                Assert.Equal(new[] { "1", "2" }, jours);
                // Picking asset 11 and ledger row 1 again leaves the grid at three rows: 11, 1 and
                // 2 from the first picks.
                Modal.Run(delegate { Ui.Tool(form, "SelectAsset"); }, Modal.Pick("OID", "11"));
                Modal.Run(delegate { Ui.Tool(form, "SelectFlittingOutJour"); }, Modal.Pick("OID", "1"));
                Assert.Equal(3, form.ItemGrid.Rows.Count);
                // Row 1 comes from ledger row 1 and carries its asset name, evaluate_value 3000
                // and jour_id.
                Assert.Equal("空调机组", Item(form, 1, "asset_Name"));
                Assert.Equal("3000", Item(form, 1, "evaluate_value"));
                Assert.Equal("1", Item(form, 1, "jour_id"));

                // With the applying department cleared, the asset picker is refused before it
                // opens.
                form.panRelGradeDict1.SetValueByName("dept-No", "");
                Modal.Run(delegate { Ui.Tool(form, "SelectAsset"); }, Modal.Ok);
                Assert.Equal("请指定申请单位!", Modal.Messages[0]);
            });
        }

        [Fact]
        public void TransferOutStartsWithTheUsersDefaultsAndSavesOnlyDistinctAssets()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingOutDoc form = (FrmAmFlittingOutDoc)Ui.OpenFunction("资产调出申请");
                PanRelGradeDict p = form.panRelGradeDict1;
                form.DoCommand("new");
                // A new card fills in the user's company name and default department.
                Assert.Equal("示范公司", p.GetValueByName("bukrs_id-Name"));
                Assert.Equal("G10010001", p.GetValueByName("dept-No"));
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("至少要选择一个资产！", Modal.Messages[0]);
                Modal.Run(delegate { Ui.Tool(form, "SelectAsset"); }, Modal.Pick("OID", "14"));
                // Grid button 2 duplicates the asset row, which the save refuses by naming the
                // asset; grid button 1 removes the duplicate.
                Ui.GridButton(form, "grid_1", 2).PerformClick();
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("单据行中存在重复的资产[办公电脑]!", Modal.Messages[0]);
                Ui.GridButton(form, "grid_1", 1).PerformClick();
                form.DoCommand("save");
                DataTable doc = Ui.Rows("select * from AmFlittingOutDoc");
                Assert.Equal("张三", doc.Rows[0]["applicant-Name"]);
                // The saved item row carries the asset's unit of measure name.
                Assert.Equal("台", Ui.Rows("select [mu-Name] from AmFlittingOutDocItem").Rows[0][0]);
            });
        }

        [Fact]
        public void SingleTransferOutTakesAnApprovedLedgerRowOntoTheCardWithItsDefaults()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingOutDoc2 form = (FrmAmFlittingOutDoc2)Ui.OpenFunction("单项资产调出");
                PanRelGradeDict p = form.panRelGradeDict1;
                List<string> jours = new List<string>();
                // Only ledger row 1 is offered, and picking it fills the evaluation body, jour_id,
                // company, applying department and applicant on the card itself.
                Modal.Run(delegate { Ui.Tool(form, "SelectFlittingOutJour"); }, Modal.PickFrom(jours, "OID", "1"));
                Assert.Equal(new[] { "1" }, jours);
                Assert.Equal("信达资产评估公司", p.GetValueByName("evaluate_org"));
                Assert.Equal("1", p.GetValueByName("jour_id"));
                Assert.Equal("1000", p.GetValueByName("bukrs-No"));
                Assert.Equal("G10010001", p.GetValueByName("app_dept-No"));
                Assert.Equal("张三", p.GetValueByName("applicant-Name"));
                form.DoCommand("save");
                // The saved document points to asset 17, the asset behind ledger row 1.
                Assert.Equal("17", Ui.Rows("select asset_OID from AmFlittingOutDoc2").Rows[0][0]);
            });
            // The second run signs in as admin, and for that user the ledger picker is refused
            // with the request to name an applying unit.
            Ui.Run(delegate
            {
                FrmAmFlittingOutDoc2 form = (FrmAmFlittingOutDoc2)Ui.OpenFunction("单项资产调出");
                Modal.Run(delegate { Ui.Tool(form, "SelectFlittingOutJour"); }, Modal.Ok);
                Assert.Equal("请指定申请单位!", Modal.Messages[0]);
            }, "admin");
        }

        [Fact]
        public void SingleTransferOutOffersTheAssetsOfTheSendingDepartmentOnly()
        {
            Ui.Run(delegate
            {
                FrmAmFlittingOutDoc2 form = (FrmAmFlittingOutDoc2)Ui.OpenFunction("单项资产调出");
                form.DoCommand("new");
                List<string> shown = new List<string>();
                Modal.Run(delegate { Ui.Help(form, "dept1-No"); }, Modal.Pick("No", "G10010001"));
                // The asset help offers 11, 12 and 14 for G10010001 and only 16 for G10010002,
                // where the single-transfer sub-number help offered 15 and 16.
                Modal.Run(delegate { Ui.Help(form, "asset_No"); }, Modal.PickFrom(shown, "OID", "11"));
                Assert.Equal(new[] { "11", "12", "14" }, shown);
                shown.Clear();
                Modal.Run(delegate { Ui.Help(form, "dept1-No"); }, Modal.Pick("No", "G10010002"));
                Modal.Run(delegate { Ui.Help(form, "asset_No"); }, Modal.PickFrom(shown, "OID", "16"));
                Assert.Equal(new[] { "16" }, shown);
                // Picking 16 also fills the asset's unit of measure name.
                Assert.Equal("千米", form.panRelGradeDict1.GetValueByName("mu-Name"));
            });
        }
    }
}
