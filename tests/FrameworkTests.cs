/*
 * Drives the department-entry and scrap-application forms inside Ui.Run, which gives each test a
 * fresh database and signs in a seed user, and checks each command's effect by querying the tables
 * directly. Any message box a command opens is answered through Modal.Run, which collects the box
 * texts in Modal.Messages.
 */
using System.Data;
using BeldaNia.UI.Disposal;
using Sylelin.UI;
using Sylelin.UI.Controls;
using Xunit;

namespace Disposal.Tests
{
    public class FrameworkTests
    {
        [Fact]
        public void DepartmentEntrySavesReopensEditsDeletesAndRefusesADuplicate()
        {
            Ui.Run(delegate
            {
                FrmAmAddDepartment form = (FrmAmAddDepartment)Ui.OpenFunction("部门新增申请");
                PanRelGradeDict p = form.panRelGradeDict1;
                form.DoCommand("new");
                Assert.Equal(State.Add, p.panDictCard.CardState);
                // A new card is pre-filled with the signed-in user's department; for the default
                // user zhangsan the seed data gives G10010001.
                Assert.Equal("G10010001", p.GetValueByName("app_dept-No"));
                p.SetValueByName("isused", "0");
                p.SetValueByName("deptno", "10010077");
                p.SetValueByName("deptname", "检修科");
                form.DoCommand("save");
                DataTable saved = Ui.Rows("select * from AmAddDepartment");
                Assert.Single(saved.Rows);
                Assert.Equal("10010077", saved.Rows[0]["deptno"]);
                // The creator's name comes from the signed-in user, while the modifier name stays
                // empty until an edit is saved.
                Assert.Equal("张三", saved.Rows[0]["creation_init-Name"]);
                Assert.Equal("", saved.Rows[0]["modi_init-Name"].ToString());
                form.Close();

                // Reopening the function reloads from the database, so the one saved row shows in
                // the grid and on the card.
                form = (FrmAmAddDepartment)Ui.OpenFunction("部门新增申请");
                p = form.panRelGradeDict1;
                Assert.Equal(1, p.panGridlRelGradeDict.Rows.Count);
                Assert.Equal("检修科", p.GetValueByName("deptname"));
                form.DoCommand("edit");
                p.SetValueByName("isused", "2");
                p.SetValueByName("deptname", "设备检修科");
                form.DoCommand("save");
                saved = Ui.Rows("select * from AmAddDepartment");
                Assert.Equal("设备检修科", saved.Rows[0]["deptname"]);
                Assert.Equal("张三", saved.Rows[0]["modi_init-Name"]);

                // Delete asks for confirmation; Modal.Run answers it with OK and fails if no such
                // box appeared.
                Modal.Run(delegate { form.DoCommand("delete"); }, Modal.Ok);
                Assert.Empty(Ui.Rows("select * from AmAddDepartment").Rows);
                // p is still the reopened form's panel, so its grid must lose the row along with
                // the table.
                Assert.Equal(0, p.panGridlRelGradeDict.Rows.Count);

                form.DoCommand("new");
                p.SetValueByName("isused", "0");
                p.SetValueByName("deptno", "10010001");
                // Number 10010001 already exists in the seed data, so the save is refused with a
                // message, nothing is written and the card stays in Add state.
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("已经存在编号为10010001的单位", Modal.Messages[0]);
                Assert.Empty(Ui.Rows("select * from AmAddDepartment").Rows);
                Assert.Equal(State.Add, p.panDictCard.CardState);
            });
        }

        [Fact]
        public void ScrapApplicationSavesWithDefaultsAndMovesThroughTheWorkflow()
        {
            Ui.Run(delegate
            {
                // Saving with no item rows is refused before anything reaches AmScrapDoc.
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                form.DoCommand("new");
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("至少要选择一个资产！", Modal.Messages[0]);
                Assert.Empty(Ui.Rows("select * from AmScrapDoc").Rows);

                // Button 0 of the item grid's panel inserts a row, which becomes the current row
                // for the two assignments below.
                Ui.GridButton(form, "grid_1", 0).PerformClick();
                form.ItemGrid.CurrentDataRow["asset_OID"] = "11";
                form.ItemGrid.CurrentDataRow["asset_Name"] = "变压器";
                form.DoCommand("save");
                DataTable doc = Ui.Rows("select * from AmScrapDoc");
                Assert.Single(doc.Rows);
                Assert.Equal("G10010001", doc.Rows[0]["app_dept-No"]);
                Assert.Equal("张三", doc.Rows[0]["applicant"]);
                Assert.Equal("1", doc.Rows[0]["status"]);
                // The item row is saved with the header's OID in doc-OID, which links it to the
                // document.
                Assert.Equal(doc.Rows[0]["OID"], Ui.Rows("select [doc-OID] from AmScrapDocItem where asset_OID = 11").Rows[0][0]);

                string statusQuery = "select status from AmScrapDoc";
                // Submit moves status 1 to 2, return moves it back to 1, and pass from 2 gives
                // 100, after which the pass menu item is disabled.
                form.DoCommand("submit");
                Assert.Equal("2", Ui.Rows(statusQuery).Rows[0][0]);
                form.DoCommand("return");
                Assert.Equal("1", Ui.Rows(statusQuery).Rows[0][0]);
                form.DoCommand("submit");
                form.DoCommand("pass");
                Assert.Equal("100", Ui.Rows(statusQuery).Rows[0][0]);
                Assert.False(form.menuItem_Pass.Enabled);
            });
        }

        [Fact]
        public void BeforeEventsCancelTheWorkflow()
        {
            Ui.Run(delegate
            {
                FrmAmScrapDoc form = (FrmAmScrapDoc)Ui.OpenFunction("报废申请审核");
                PanRelGradeDict p = form.panRelGradeDict1;
                form.DoCommand("new");
                Ui.GridButton(form, "grid_1", 0).PerformClick();
                form.DoCommand("save");
                // The handler is attached only after the save, so it affects only the submit;
                // returning false cancels it and the status stays 1.
                p.BeforeSubmit += delegate { return false; };
                form.DoCommand("submit");
                Assert.Equal("1", Ui.Rows("select status from AmScrapDoc").Rows[0][0]);
            });
        }

        [Fact]
        public void SaveTreatsEachRowStatePairAlike()
        {
            Ui.Run(delegate
            {
                // Each handle mode gets its own pass against an emptied item table, so the counts
                // start from zero.
                foreach (int mode in new int[] { HandleMode.INSERT, HandleMode.MODIFY })
                {
                    AppServer.Execute("delete from AmScrapDocItem");
                    PanEntityDataGridView grid = new PanEntityDataGridView { UiType = "AmScrapDocItem", HandleMode = mode, Condition = "<doc-OID>7</doc-OID>" };
                    grid.BuildStyle();
                    grid.BindData();
                    foreach (string name in new string[] { "kept", "changed", "dropped" })
                        grid.InsertRow();
                    int i = 0;
                    foreach (DataRow r in grid.Data.Rows)
                    {
                        r["doc-OID"] = "7";
                        r["asset_Name"] = new string[] { "kept", "changed", "dropped" }[i++];
                    }
                    // New rows read Add under MODIFY and Insert under INSERT, and SaveRow must
                    // treat either spelling as an insert.
                    Assert.Equal(mode == HandleMode.MODIFY ? "Add" : "Insert", grid.Data.Rows[0]["RowState"]);
                    grid.SaveRow();
                    Assert.Equal(3, Ui.Rows("select * from AmScrapDocItem").Rows.Count);
                    grid.Data.Rows[1]["asset_Name"] = "changed twice";
                    // Each mode has its own spellings for update and delete; after the save the
                    // dropped row is gone and the changed row, second by OID, holds the new name.
                    grid.Data.Rows[1]["RowState"] = mode == HandleMode.MODIFY ? "Update" : "Modify";
                    grid.Data.Rows[2]["RowState"] = mode == HandleMode.MODIFY ? "Delete" : "Deleted";
                    grid.SaveRow();
                    DataTable left = Ui.Rows("select asset_Name from AmScrapDocItem order by OID");
                    Assert.Equal(2, left.Rows.Count);
                    Assert.Equal("changed twice", left.Rows[1][0]);
                }
            });
        }
    }
}
