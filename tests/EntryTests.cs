/*
 * Drives the department and cost-centre entry form and the employee entry form end to end. Each
 * test runs inside Ui.Run, opens a form by its function caption and issues new, edit and save
 * through DoCommand. It sets card fields through panRelGradeDict1, then checks either the text
 * captured in Modal.Messages or the rows that Ui.Rows reads back. A call that must raise a message
 * box is wrapped in Modal.Run with the answer to give. The employee tests also fake leaving the
 * number box through LeaveEmployeeNumber, because that focus loss switches the card between
 * linking a user already on file and creating one.
 */
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using BeldaNia.UI.Disposal;
using Sylelin.UI;
using Sylelin.UI.Controls;
using Xunit;

namespace Disposal.Tests
{
    /// <summary>Department / cost-centre entry (FrmAmAddDepartment) and employee entry (FrmAmAddEmployee).</summary>
    public class EntryTests
    {
        /// <summary>
        /// AM1001001 is already on file, so the first save is refused. Changing only the number to
        /// AM1001077 lets the same card save.
        /// </summary>
        [Fact]
        public void CostCentreEntryRefusesACostCentreOnFileAndSavesANewOne()
        {
            Ui.Run(delegate
            {
                FrmAmAddDepartment form = (FrmAmAddDepartment)Ui.OpenFunction("成本中心新增申请");
                PanRelGradeDict p = form.panRelGradeDict1;
                form.DoCommand("new");
                p.SetValueByName("isused", "0");
                p.SetValueByName("deptno", "AM1001001");
                // The refusal box is expected here, so the save runs inside Modal.Run with an OK
                // answer, and the box's text lands in Messages[0].
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("已经存在编号为AM1001001的实物部门", Modal.Messages[0]);
                p.SetValueByName("deptno", "AM1001077");
                // This second save runs outside Modal.Run, so it is expected to pass without a
                // message box.
                form.DoCommand("save");
                // Rows[0] is the row from the accepted save, because the refused one is expected
                // to write nothing.
                Assert.Equal("AM1001077", Ui.Rows("select deptno from AmAddDepartment").Rows[0][0]);
            });
        }

        /// <summary>
        /// Each row gives the function caption, the number to try and the expected refusal text,
        /// with null meaning the save must succeed. For the department caption, the 7-digit 1001007
        /// is refused and the 12-digit 100100770001 is accepted. For the cost-centre caption,
        /// AM2002077 has the same length as the AM1001077 accepted in the first test but a
        /// different digit run, and it is still refused.
        /// </summary>
        [Theory]
        [InlineData("部门新增申请", "1001007", "输入的编号不符合部门编号的规则")]
        [InlineData("部门新增申请", "20010077", "输入的编号不符合部门编号的规则")]
        [InlineData("部门新增申请", "100100770001", null)]
        [InlineData("成本中心新增申请", "AM10010077", "输入的编号不符合实物部门编号的规则")]
        [InlineData("成本中心新增申请", "AM2002077", "输入的编号不符合实物部门编号的规则")]
        public void NumberRulesCheckLengthAndTheApplyingDepartmentsPrefix(string caption, string number, string refusal)
        {
            Ui.Run(delegate
            {
                FrmAmAddDepartment form = (FrmAmAddDepartment)Ui.OpenFunction(caption);
                form.DoCommand("new");
                form.panRelGradeDict1.SetValueByName("isused", "0");
                form.panRelGradeDict1.SetValueByName("deptno", number);
                // A refusal needs Modal.Run to answer its box, while an accepted number saves
                // directly.
                if (refusal == null)
                    form.DoCommand("save");
                else
                    Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                // With no box shown Messages is empty, so both sides become an empty string and
                // one assertion covers both cases.
                Assert.Equal(refusal ?? "", Modal.Messages.Count > 0 ? Modal.Messages[0] : "");
                // A refused number leaves the table empty, and an accepted one adds exactly one
                // row.
                Assert.Equal(refusal == null ? 1 : 0, Ui.Rows("select * from AmAddDepartment").Rows.Count);
            });
        }

        [Fact]
        public void UseStateLocksTheSecondNameAndANameEditWritesIt()
        {
            Ui.Run(delegate
            {
                FrmAmAddDepartment form = (FrmAmAddDepartment)Ui.OpenFunction("部门新增申请");
                PanRelGradeDict p = form.panRelGradeDict1;
                TextBox name2 = (TextBox)Ui.Card(form, "deptname2");
                form.DoCommand("new");
                // The loop ends on state 1, which is still the state when the card is saved below.
                foreach (string state in new[] { "0", "2", "1" })
                {
                    p.SetValueByName("isused", state);
                    // The second name is expected to be read-only for states 0 and 1 and editable
                    // only for state 2.
                    Assert.Equal(state != "2", name2.ReadOnly);
                }
                // The name is typed into the card's text box instead of being set through the
                // panel, so the edit goes through the control the way a user's typing would. The
                // saved deptname2 then holds the fixed status text asserted below, not the typed
                // name.
                Ui.Card(form, "deptname").Text = "检修科";
                form.DoCommand("save");
                Assert.Equal("已停用", Ui.Rows("select deptname2 from AmAddDepartment").Rows[0][0]);
            });
        }

        /// <summary>
        /// Puts a number into the empno box, then invokes the protected Control.OnLostFocus by
        /// reflection, which raises the box's LostFocus event without the form holding real focus.
        /// It takes any DictBase, so it works for every form that has an empno card.
        /// </summary>
        private static void LeaveEmployeeNumber(Sylelin.UI.Base.DictBase form, string number)
        {
            TextBox box = (TextBox)Ui.Card(form, "empno");
            box.Text = number;
            typeof(Control).GetMethod("OnLostFocus", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { System.EventArgs.Empty });
        }

        [Fact]
        public void LeavingTheEmployeeNumberSwitchesBetweenLinkingAUserAndCreatingOne()
        {
            Ui.Run(delegate
            {
                FrmAmAddEmployee form = (FrmAmAddEmployee)Ui.OpenFunction("员工新增申请");
                PanRelGradeDict p = form.panRelGradeDict1;
                form.DoCommand("new");
                // admin is a user number on file, so leaving it switches to link mode: the create
                // flag drops to 0, the name locks, empno2 opens and isinitpass becomes 0.
                LeaveEmployeeNumber(form, "admin");
                Assert.Equal("0", p.GetValueByName("CREATE_SAPDATA"));
                Assert.True(((TextBox)Ui.Card(form, "empname")).ReadOnly);
                Assert.False(((TextBox)Ui.Card(form, "empno2")).ReadOnly);
                Assert.Equal("0", p.GetValueByName("isinitpass"));
                // A value typed into empno2 while in link mode must be cleared when the next
                // number switches the card to create mode.
                Ui.Card(form, "empno2").Text = "E9101";
                // E9100 is not on file, so every flag checked above flips the other way.
                LeaveEmployeeNumber(form, "E9100");
                Assert.Equal("1", p.GetValueByName("CREATE_SAPDATA"));
                Assert.False(((TextBox)Ui.Card(form, "empname")).ReadOnly);
                Assert.True(((TextBox)Ui.Card(form, "empno2")).ReadOnly);
                Assert.Equal("", p.GetValueByName("empno2"));
                Assert.Equal("1", p.GetValueByName("isinitpass"));
            });
        }

        /// <summary>
        /// A new card defaults both the create flag and the in-use flag to 1 before any number is
        /// left.
        /// </summary>
        [Fact]
        public void NewEmployeeCardStartsWithCreateAndInUseTicked()
        {
            Ui.Run(delegate
            {
                FrmAmAddEmployee form = (FrmAmAddEmployee)Ui.OpenFunction("员工新增申请");
                form.DoCommand("new");
                Assert.Equal("1", form.panRelGradeDict1.GetValueByName("CREATE_SAPDATA"));
                Assert.Equal("1", form.panRelGradeDict1.GetValueByName("isused"));
            });
        }

        [Fact]
        public void EmployeeSaveRefusesAUserNumberOnFileAndAnEditIsStampedWithTheEditor()
        {
            Ui.Run(delegate
            {
                FrmAmAddEmployee form = (FrmAmAddEmployee)Ui.OpenFunction("员工新增申请");
                PanRelGradeDict p = form.panRelGradeDict1;
                form.DoCommand("new");
                // lisi is already on file, so create mode refuses it.
                p.SetValueByName("empno", "lisi");
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("已经存在编号为lisi的员工", Modal.Messages[0]);
                ((CheckBox)Ui.Card(form, "CREATE_SAPDATA")).Checked = false;
                p.SetValueByName("empno2", "zhangsan");
                Modal.Run(delegate { form.DoCommand("save"); }, Modal.Ok);
                Assert.Equal("已经存在编号为zhangsan的员工", Modal.Messages[0]);
                // Neither refused save wrote a row.
                Assert.Empty(Ui.Rows("select * from AmAddEmployee").Rows);
                p.SetValueByName("empno2", "E9201");
                form.DoCommand("save");
                Assert.Equal("E9201", Ui.Rows("select empno2 from AmAddEmployee").Rows[0][0]);

                // Signs in as another user, so the edit below is stamped with that user's name in
                // modi_init-Name.
                Assert.True(Shell.Program.SignIn("lisi"));
                form.DoCommand("edit");
                p.SetValueByName("reason", "调岗");
                form.DoCommand("save");
                DataRow saved = Ui.Rows("select * from AmAddEmployee").Rows[0];
                Assert.Equal("调岗", saved["reason"]);
                Assert.Equal("李四", saved["modi_init-Name"]);
            });
        }

        [Fact]
        public void ALinkModeRequestMayKeepTheLinkedUsersOwnNumber()
        {
            Ui.Run(delegate
            {
                FrmAmAddEmployee form = (FrmAmAddEmployee)Ui.OpenFunction("员工新增申请");
                form.DoCommand("new");
                // In link mode, empno2 may equal the linked empno itself; the check that refused
                // zhangsan above does not refuse this number.
                form.panRelGradeDict1.SetValueByName("empno", "lisi");
                ((CheckBox)Ui.Card(form, "CREATE_SAPDATA")).Checked = false;
                form.panRelGradeDict1.SetValueByName("empno2", "lisi");
                Modal.Run(delegate { form.DoCommand("save"); });
                Assert.Equal("lisi", Ui.Rows("select empno2 from AmAddEmployee").Rows[0][0]);
            });
        }

        [Fact]
        public void SavingALinkModeRequestAuthorisesTheLinkedUserAndACreateModeOneNoUser()
        {
            Ui.Run(delegate
            {
                // Grants AM20 to users 2 and 3 beforehand. The final assertion expects user 2 to
                // keep AM20 and user 3 to hold AM01 instead, matching the Authed flags of the
                // link-mode card, while the create-mode card E9301 changes no user.
                AppServer.Execute("insert into SysUserFunction (UserID, RoleID, FunctionNo) values (2, 0, 'AM20'), (3, 0, 'AM20')");
                FrmAmAddEmployee form = (FrmAmAddEmployee)Ui.OpenFunction("员工新增申请");
                // E9301 is a new number (create mode) and lisi one on file (link mode). Each gets
                // its own card with the same two function rows.
                foreach (string number in new[] { "E9301", "lisi" })
                {
                    form.DoCommand("new");
                    LeaveEmployeeNumber(form, number);
                    Button insert = Ui.GridButton(form, "grid_1", 0);
                    foreach (string[] function in new[] { new[] { "1", "AM01", "True" }, new[] { "4", "AM20", "False" } })
                    {
                        insert.PerformClick();
                        // Each function row is given as its OID, its number and its Authed flag,
                        // all as text.
                        form.ItemGrid.CurrentDataRow["Func-OID"] = function[0];
                        form.ItemGrid.CurrentDataRow["Func-No"] = function[1];
                        form.ItemGrid.CurrentDataRow["Authed"] = function[2];
                    }
                    form.DoCommand("save");
                }
                // Two cards with two function rows each give 4 request rows, whatever the mode.
                Assert.Equal(4, Ui.Rows("select * from AmAddEmployeeFunc").Rows.Count);
                Assert.Equal("2 AM20,3 AM01", Ui.Rows("select group_concat(UserID || ' ' || FunctionNo) from (select * from SysUserFunction order by UserID)").Rows[0][0]);
            });
        }
    }
}
