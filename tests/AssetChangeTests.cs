/*
 * Drives the asset status-change and asset info-change document forms through their commands, card
 * fields and item grid, with each test body running inside Ui.Run. A test opens a function by its
 * caption and starts a document with "new". Commands that raise dialogs run inside Modal.Run,
 * which is handed one handler per expected dialog. The test then checks the item grid's cells, the
 * messages collected in Modal.Messages, or the rows AppServer.Query returns after "save" or
 * "submit". NewInfoDoc, ChooseFields and Enter wrap steps that several tests share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BeldaNia.UI.Disposal;
using Sylelin.UI;
using Sylelin.UI.Controls;
using Xunit;

namespace Disposal.Tests
{
    public class AssetChangeTests
    {
        /// <summary>
        /// The info-change function is cast to FrmAssetStatusChangeDoc too, so it must be served by
        /// the same form class, or the cast throws InvalidCastException.
        /// </summary>
        private static FrmAssetStatusChangeDoc NewInfoDoc()
        {
            FrmAssetStatusChangeDoc form = (FrmAssetStatusChangeDoc)Ui.OpenFunction("资产信息变更");
            form.DoCommand("new");
            return form;
        }

        /// <summary>"Select field": picks the asset in FrmSelectField and ticks the fields.</summary>
        private static void ChooseFields(FrmAssetStatusChangeDoc form, string asset, params string[] fields)
        {
            // The FrmSelectField handler calls PickRecords, and Modal.Pick answers the asset
            // lookup with the given OID; the fields are ticked only after that.
            Modal.Run(delegate { Ui.Command(form, "selectField"); }, Modal.Dialog(delegate (FrmSelectField select)
            {
                select.PickRecords();
                foreach (string field in fields)
                    select.listFields.SetItemChecked(select.listFields.Items.IndexOf(field), true);
                // The OK button is found by its caption among the children of the dialog's third
                // top-level control, so a change to the dialog's layout order or caption leaves it
                // unclicked.
                foreach (Control c in select.Controls[2].Controls)
                    if (c.Text == "确定(&O)")
                        ((Button)c).PerformClick();
            }), Modal.Pick("OID", asset));
        }

        /// <summary>
        /// Returns a handler for a FormDataHelper entry box that writes the value into each TextBox
        /// placed directly on the form, not in nested containers, and then accepts.
        /// </summary>
        private static Func<Form, bool> Enter(string value)
        {
            return Modal.Dialog(delegate (FormDataHelper entry)
            {
                foreach (Control c in entry.Controls)
                    if (c is TextBox)
                        c.Text = value;
                entry.Accept();
            });
        }

        [Fact]
        public void StatusChangeAddsSapAssetsOnceWithASnapshotOfTheirValues()
        {
            Ui.Run(delegate
            {
                FrmAssetStatusChangeDoc form = (FrmAssetStatusChangeDoc)Ui.OpenFunction("资产状态变更");
                form.DoCommand("new");
                List<string> shown = new List<string>();
                // The first pick records the offered OIDs in shown and takes asset 13; the second
                // pick takes 13 again.
                Modal.Run(delegate { Ui.Command(form, "selectdata"); }, Modal.PickFrom(shown, "OID", "13"));
                Modal.Run(delegate { Ui.Command(form, "selectdata"); }, Modal.Pick("OID", "13"));
                Assert.DoesNotContain("14", shown);
                DataRowView row = (DataRowView)form.ItemGrid.Rows[0].DataBoundItem;
                // Picking asset 13 twice still leaves one item row, the "once" in the test name.
                Assert.Equal(1, form.ItemGrid.Rows.Count);
                // The row holds the asset's values in its OLD_ columns before any save.
                Assert.Equal(new object[] { "巡检车", "待报废", "江铃JX1030", "车库", "辆", "运输设备", "非生产用", "运行科", "鲁A12345", "AM1001002" },
                    new[] { row["OLD_NAME"], row["OLD_STATUS-Name"], row["OLD_TXA50"], row["OLD_ANLHTXT"], row["OLD_MEINS-Name"], row["OLD_GDLGRP-Name"],
                        row["OLD_ORD41-Name"], row["OLD_USEDEPT-Name"], row["OLD_KFZKZ"], row["OLD_KOSTL-No"] });
                form.DoCommand("save");
                // After saving, the stored item row points at asset 13.
                Assert.Equal("13", AppServer.Query("select [asset-OID] from AssetStatusChangeDocItem").Rows[0][0]);
            });
        }

        [Fact]
        public void StatusChangeSaveRefusesAnEmptyDocumentAndARepeatedAsset()
        {
            Ui.Run(delegate
            {
                FrmAssetStatusChangeDoc form = (FrmAssetStatusChangeDoc)Ui.OpenFunction("资产状态变更");
                form.DoCommand("new");
                // A save with no item rows comes first; the final assert shows that this save
                // stored nothing.
                form.DoCommand("save");
                Modal.Run(delegate { Ui.Command(form, "selectdata"); }, Modal.Pick("OID", "13"));
                // Button 2 is the third button of grid_1 (copy), so the grid ends up holding asset
                // 13 twice.
                Ui.GridButton(form, "grid_1", 2).PerformClick();
                form.DoCommand("save");
                // The repeated asset makes the second save fail too: both rows stay in the grid
                // and no header is stored.
                Assert.Equal(2, form.ItemGrid.Rows.Count);
                Assert.Empty(AppServer.Query("select * from AssetStatusChangeDoc").Rows);
            });
        }

        [Fact]
        public void TheDocumentKindChoosesThePickListAndItsChangeOffersToClearTheRows()
        {
            Ui.Run(delegate
            {
                FrmAssetStatusChangeDoc form = NewInfoDoc();
                // Under the default kind, both picked assets get "0000" in data_no2.
                Modal.Run(delegate { Ui.Command(form, "selectdata"); }, Modal.Pick("OID", "11", "12"));
                Assert.Equal(new[] { "0000", "0000" }, Ui.Column(form.ItemGrid, "data_no2"));
                ComboBox kind = (ComboBox)Ui.Card(form, "doc_type");
                // Changing the kind to "e" asks whether to clear the rows; answering Yes empties
                // the grid.
                Modal.Run(delegate { kind.SelectedValue = "e"; }, Modal.Answer(DialogResult.Yes));
                Assert.Equal("单据类型发生改变,是否清空单据行?", Modal.Messages[0]);
                Assert.Equal(0, form.ItemGrid.Rows.Count);
                List<string> shown = new List<string>();
                Modal.Run(delegate { Ui.Command(form, "selectdata"); }, Modal.PickFrom(shown, "No", "200000103"));
                // After the change, the lookup is keyed by No and offers these four records.
                Assert.Equal(new[] { "200000101", "200000102", "200000103", "200000104" }, shown);
                Assert.Equal(new[] { "二号线电缆" }, Ui.Column(form.ItemGrid, "data_name"));
                form.DoCommand("save");
                // The saved item stores data_id 103 for the picked No 200000103.
                Assert.Equal("103", AppServer.Query("select group_concat(data_id) from AssetInfoChangeDocItem").Rows[0][0]);
            });
        }

        [Fact]
        public void SelectFieldAddsARowPerChosenFieldWithItsCurrentValue()
        {
            Ui.Run(delegate
            {
                FrmAssetStatusChangeDoc form = NewInfoDoc();
                ChooseFields(form, "11", "名称", "资产类别", "成本中心");
                // There is one row per ticked field, holding the field's code, the asset's current
                // value and the asset's number.
                Assert.Equal(new[] { "名称", "资产类别", "成本中心" }, Ui.Column(form.ItemGrid, "field_name"));
                Assert.Equal(new[] { "Name", "ANLKL", "KOSTL" }, Ui.Column(form.ItemGrid, "field_no"));
                Assert.Equal(new[] { "主变压器", "12010101", "AM1001001" }, Ui.Column(form.ItemGrid, "field_value"));
                Assert.Equal(new[] { "100000000011", "100000000011", "100000000011" }, Ui.Column(form.ItemGrid, "data_no"));
            });
        }

        [Fact]
        public void APickedAssetGetsARowPerChosenField()
        {
            Ui.Run(delegate
            {
                FrmAssetStatusChangeDoc form = NewInfoDoc();
                ChooseFields(form, "11", "制造厂家", "名称");
                // The "Asset" command adds asset 12 with rows for the same chosen fields.
                Modal.Run(delegate { Ui.Command(form, "Asset"); }, Modal.Pick("OID", "12"));
                // "制造厂家" was ticked first, yet Name comes before HERST for each asset, so the rows
                // follow the field list's order, not the order the fields were ticked.
                Assert.Equal(new[] { "Name", "HERST", "Name", "HERST" }, Ui.Column(form.ItemGrid, "field_no"));
                Assert.Equal(new[] { "主变压器", "特变电工", "断路器", "西门子" }, Ui.Column(form.ItemGrid, "field_value"));
                // Every new value is filled in first; an empty required one would stop the save,
                // as the last test shows.
                for (int i = 0; i < 4; i++)
                    form.ItemGrid.Rows[i].Cells["grid_1_new_field_value"].Value = "新值";
                form.DoCommand("save");
                form.DoCommand("submit");
                // "submit" sets the stored status to "2", and the items are stored asset by asset
                // in OID order.
                Assert.Equal("2", AppServer.Query("select status from AssetInfoChangeDoc").Rows[0][0].ToString());
                Assert.Equal("11,11,12,12", AppServer.Query("select group_concat(data_id) from (select data_id from AssetInfoChangeDocItem order by OID)").Rows[0][0]);
            });
        }

        [Fact]
        public void TheChooseButtonTakesTheNewValueFromTheLookupOrTheEntryBox()
        {
            Ui.Run(delegate
            {
                FrmAssetStatusChangeDoc form = NewInfoDoc();
                ChooseFields(form, "11", "名称", "成本中心");
                // For row 0 (名称), "选择" opens the entry box; for row 1 (成本中心), it opens a lookup
                // keyed by No.
                Modal.Run(delegate { Ui.ClickCell(form.ItemGrid, "选择", 0); }, Enter("一号主变压器"));
                Modal.Run(delegate { Ui.ClickCell(form.ItemGrid, "选择", 1); }, Modal.Pick("No", "AM1001002"));
                form.DoCommand("save");
                Assert.Equal("一号主变压器,AM1001002",
                    AppServer.Query("select group_concat(new_field_value) from (select new_field_value from AssetInfoChangeDocItem order by OID)").Rows[0][0]);
            });
        }

        [Fact]
        public void AnEquipmentRowTakesItsRecordAndFieldFromTheLookupsWithTheCurrentValue()
        {
            Ui.Run(delegate
            {
                FrmAssetStatusChangeDoc form = NewInfoDoc();
                ((ComboBox)Ui.Card(form, "doc_type")).SelectedValue = "e";
                // Button 0 of grid_1 adds an empty item row.
                Ui.GridButton(form, "grid_1", 0).PerformClick();
                List<string> fields = new List<string>();
                // Double-clicking data_no opens the equipment lookup, and double-clicking
                // field_name opens the field lookup, whose three offered names are recorded.
                Modal.Run(delegate { Ui.ClickCell(form.ItemGrid, "grid_1_data_no", 0, "OnCellDoubleClick"); }, Modal.Pick("No", "200000101"));
                Modal.Run(delegate { Ui.ClickCell(form.ItemGrid, "grid_1_field_name", 0, "OnCellDoubleClick"); }, Modal.PickFrom(fields, "Name", "制造厂家"));
                Assert.Equal(new[] { "名称", "制造厂家", "使用部门" }, fields);
                DataRowView row = (DataRowView)form.ItemGrid.Rows[0].DataBoundItem;
                // The row takes the record's id and name, the field's code and the record's
                // current value for that field.
                Assert.Equal(new object[] { "101", "1#主变本体", "HERST", "特变电工" }, new[] { row["data_id"], row["data_name"], row["field_no"], row["field_value"] });
            });
        }

        [Fact]
        public void NewValuesAreCheckedAsTheMappingSaysAndAWrongOneIsPutBack()
        {
            Ui.Run(delegate
            {
                FrmAssetStatusChangeDoc form = NewInfoDoc();
                ChooseFields(form, "11", "名称", "资本化日期", "使用年限", "数量", "盘点标识", "资产类别", "成本中心");
                // 26 non-ASCII characters exceed 50 only when counted in bytes, at two each as
                // StringUtil.LengthInBytes counts them: 26 × 2 = 52.
                string[][] cases =
                {
                    // row, typed value, message ("" = accepted), value the cell keeps
                    new[] { "0", "", "[名称]是必填项", "" },
                    new[] { "0", new string('变', 26), "[名称]的值过长，允许长度为50", "" },
                    new[] { "1", "2024-13-01", "[资本化日期]是日期类型", "" },
                    new[] { "1", "2024.06.30", "", "20240630" },
                    new[] { "2", "12a", "[使用年限]是整数类型", "" },
                    new[] { "3", "1.5x", "[数量]是小数类型", "" },
                    new[] { "4", "Y", "[盘点标识]是布尔类型", "" },
                    new[] { "4", "1", "", "X" },
                    new[] { "6", "XX1001009", "[成本中心]字典中不存在", "" },
                    new[] { "5", "12010102", "", "12010102" },
                    new[] { "5", "12020101", "资产类别的前两级（前4位）不允许修改", "12010102" },
                };
                // The cases share one grid, so order matters: row 5 accepts 12010102, and the
                // later 12020101 differs in its first four digits (1201 against 1202), so it is
                // refused and 12010102 stays.
                foreach (string[] c in cases)
                {
                    DataGridViewCell cell = form.ItemGrid.Rows[int.Parse(c[0])].Cells["grid_1_new_field_value"];
                    // An accepted value raises no message, so no handler is given; a refused one
                    // shows a message that Modal.Ok dismisses.
                    if (c[2] == "")
                        Modal.Run(delegate { cell.Value = c[1]; });
                    else
                    {
                        Modal.Run(delegate { cell.Value = c[1]; }, Modal.Ok);
                        Assert.Contains(c[2], Modal.Messages[0]);
                    }
                    // Accepted values may be rewritten: "2024.06.30" becomes "20240630" and "1"
                    // becomes "X". A refused value puts back the cell's earlier content, which is
                    // empty on a fresh row.
                    Assert.Equal(c[3], cell.Value.ToString());
                }
            });
        }

        [Fact]
        public void ANewValueOnARowWithoutAFieldIsKeptAndLaterValuesAreStillChecked()
        {
            Ui.Run(delegate
            {
                FrmAssetStatusChangeDoc form = NewInfoDoc();
                // Row 0 comes from selectdata and has no field; row 1 gets 名称 from ChooseFields.
                Modal.Run(delegate { Ui.Command(form, "selectdata"); }, Modal.Pick("OID", "11"));
                ChooseFields(form, "11", "名称");
                // A value on the field-less row raises no message and is kept, yet the empty value
                // on row 1 below is still refused as required.
                form.ItemGrid.Rows[0].Cells["grid_1_new_field_value"].Value = "123";
                Modal.Run(delegate { form.ItemGrid.Rows[1].Cells["grid_1_new_field_value"].Value = ""; }, Modal.Ok);
                Assert.Contains("[名称]是必填项", Modal.Messages[0]);
            });
        }

        [Fact]
        public void SaveRefusesAnEmptyRequiredNewValue()
        {
            Ui.Run(delegate
            {
                FrmAssetStatusChangeDoc form = NewInfoDoc();
                ChooseFields(form, "11", "名称");
                // The refused save's message names the row number and the asset's number and lists
                // the failed rule, and no header row is stored.
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Contains("第1行，编号为[100000000011]数据格式不正确：\r\n    [名称]是必填项", Modal.Messages[0]);
                Assert.Empty(AppServer.Query("select * from AssetInfoChangeDoc").Rows);
            });
        }
    }
}
