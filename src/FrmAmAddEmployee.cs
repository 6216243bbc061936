/*
 * Runs a request form for an employee user account, built on DocBase and on a dictionary panel
 * (panRelGradeDict1) that holds a card and a grid of rows. Load sets the panel's default values,
 * finds the card's controls by name into the fields, and wires the handlers; until Load has run,
 * those fields stay null. The CREATE_SAPDATA checkbox switches between creating a new user, where
 * the empno-side fields are editable, and linking an existing user, where the empno2-side fields
 * are editable. Leaving the empno box asks the user-management service whether that number exists
 * and sets the checkbox to match. BeforeSave can cancel a save on a duplicate number and stamps
 * the modify fields on cards that are not new, while AfterSave, in link mode only, sends the
 * grid's function rights for the found user.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sylelin.UI;
using Sylelin.UI.Controls;
using Sylelin.UI.Base;
using System.Xml;

namespace BeldaNia.UI.Disposal
{
    public partial class FrmAmAddEmployee : DocBase
    {
        //避免 进入backCard状态，清空empNo的值
        private static string empNo = null;
        
        /// <summary>
        /// InitializeComponent only lays out the toolbar and the panel; the card's text boxes and
        /// checkboxes are not looked up until FrmAmAddEmployee_Load.
        /// </summary>
        public FrmAmAddEmployee()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// 菜单动作时处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Click(object sender, EventArgs e)
        {               
             // Menu items carry their operation code in Tag, and it is lowercased so that "Exit"
             // and "exit" both reach the same case.
             DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }
        /// <summary>
        /// 添加对最底层菜单的操作
        /// </summary>
        /// <param name="operCode"></param>
        private void DoOperation(string operCode)
        {
            // Only "exit" is handled, and any other code does nothing.
            switch (operCode)
            {
                case "exit": this.Close(); break;
            }
        }


        /// <summary>
        /// 设置默认值
        /// </summary>
        private void panRelGradeDict1_AfterInsert()
        {
            // Every new card starts in create mode with the user marked as in use, and its
            // number is looked up afresh.
            this.ckBox_CreateABMUser.Checked = true;
            // Suppose the previous card checked "1001" and the new card is also given "1001".
            // Without this reset, the comparison in txtBox_EmpNo_LostFocus would match and skip
            // the query, leaving the card in the create mode set just above.
            empNo = null;
            this.ckBox_IsUsed.Checked = true;
                  
        }

        /// <summary>
        /// Returns false to cancel the save. The steps run in a fixed order: view mode returns at
        /// once, then the duplicate check for the current mode, then the modify stamps for cards
        /// that are not new.
        /// </summary>
        private bool panRelGradeDict1_BeforeSave()
        {
            if(this.FunctionCate == FuncCate.View )return true;//查看状态下不需要验证

            if (ckBox_CreateABMUser.Checked)
            {
                string empNoValue = panRelGradeDict1.GetValueByName("empno");
                // The service answers with an XML node whose children are the matching users. In
                // create mode any child means the number is taken, so the save is refused.
                XmlNode  users = PubClass.sendInfo("用户管理.根据内码或编号取用户信息",
                                                   "<Condition><No>" + empNoValue + "</No></Condition>");
                if (users.ChildNodes.Count > 0)
                {
                    MessageBox.Show("已经存在编号为" + empNoValue + "的员工", "提示信息");
                    return false;
                }
            }
            // In link mode the same lookup runs on empno2, and save is blocked if that number is
            // found, unless it is the number of the linked user itself (empno).
            if (!ckBox_CreateABMUser.Checked)
            {
                 string empNo2Value = panRelGradeDict1.GetValueByName("empno2");
                 XmlNode users = PubClass.sendInfo("用户管理.根据内码或编号取用户信息",
                                                   "<Condition><No>" + empNo2Value + "</No></Condition>");
                 // Suppose empno is 1001. With empno2 1001 the save passes even though the number
                 // is found, but with empno2 2002 found on file the save is refused.
                 if (users.ChildNodes.Count > 0 && empNo2Value != panRelGradeDict1.GetValueByName("empno"))
                 {
                     MessageBox.Show("已经存在编号为" + empNo2Value + "的员工", "提示信息");
                     return false;
                 }
            }
            //处理审核
            if (panRelGradeDict1.panDictCard.CardState != State.New)
            {
                  // Modify stamps are written only to cards that are not new; new cards get their
                  // creation fields from the defaults registered in Load.
                  panRelGradeDict1.SetGridValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
                  panRelGradeDict1.SetGridValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
                  panRelGradeDict1.SetGridValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
                  panRelGradeDict1.SetGridValueByName("modi_date", DateTime.Now.ToString("yyyy-MM-dd"));
            }
             
           
            return true;
        }
       

        private void FrmAmAddEmployee_Load(object sender, EventArgs e)
        {
            base.RefishSelfToolBar();

            // These values are computed once, when the form loads. The creation date comes from
            // the machine clock, while app_date comes from AppGlobalVariable.g_CurrentDate.
            panRelGradeDict1.AddDefaultValue("creation_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.AddDefaultValue("creation_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.AddDefaultValue("creation_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.AddDefaultValue("creation_date", DateTime.Now.ToString("yyyy-MM-dd"));
            panRelGradeDict1.AddDefaultValue("app_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            panRelGradeDict1.AddDefaultValue("status", "1");
            panRelGradeDict1.AddDefaultValue("app_dept-OID", AppGlobalVariable.g_UserDeptID);
            panRelGradeDict1.AddDefaultValue("app_dept-No", AppGlobalVariable.g_UserDeptNo);
            panRelGradeDict1.AddDefaultValue("app_dept-Name", AppGlobalVariable.g_UserDeptName);

            // Card text boxes are found by the card's CardControlNamePrefix plus the field name.
            // The help buttons found below use a fixed "Help" prefix plus the field name instead.
            this.txtBox_EmpNo = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "empno");
            this.txtBox_SAPNo = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "SAPNo");
            this.txtBox_SAPNo2 = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "SAPNo2");
            
            this.btn_EmpNoHelp = (Button)PubClass.FindControl(this.panRelGradeDict1.panDictCard, "Helpempno");
            this.txtBox_EmpName = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "empname"); 
            this.txtBox_Reason = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "reason"); 
            this.txtBox_DeptNo = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "dept-No"); 
            this.txtBox_EmpNo2 = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "empno2");
            this.txtBox_EmpName2 = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "empname2");
            this.txtBox_DeptNo2 = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "dept2-No");
            this.txtBox_UserRole2 = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "userrole2-No");
            this.txtBox_UserRole2Name = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "userrole2-Name");
            this.txtBox_UserRole = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "userrole-No");
            
            this.btn_DeptNo2Help = (Button)PubClass.FindControl(panRelGradeDict1.panDictCard, "Helpdept2-No");
            this.btn_UserRole2Help = (Button)PubClass.FindControl(panRelGradeDict1.panDictCard, "Helpuserrole2-No");

            // The CREATE_SAPDATA field backs the create-or-link switch that every mode-dependent
            // method reads.
            this.ckBox_CreateABMUser = (CheckBox)PubClass.FindControl(panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "CREATE_SAPDATA");
            this.ckBox_IsUsed = (CheckBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "isused"); 
            this.ckBox_IsInitPass = (CheckBox)PubClass.FindControl(panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "isinitpass"); 

            this.txtBox_DeptName2 = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "dept2-Name");

            // The help button only moves focus into the empno box; the lookup itself runs when
            // focus later leaves that box.
            this.btn_EmpNoHelp.Click += new System.EventHandler(this.butEmpNoHelpClick);
            // ckBox_IsUsed has no handler of this form, so setting it raises nothing.
            ckBox_IsUsed.Checked = true;

            // The lookup is tied to LostFocus, so it runs once when the user leaves the box and
            // not on each keystroke.
            this.txtBox_EmpNo.LostFocus += new System.EventHandler(this.txtBox_EmpNo_LostFocus);

            //是否创建用户
            this.ckBox_CreateABMUser.CheckedChanged += new System.EventHandler(this.ckBox_CreateABMUser_CheckedChanged);
            // After save a request that links an existing user (创建用户 unticked) authorises the user
            // it names in empno; a create-mode request keeps its authorisations on its rows.
            this.panRelGradeDict1.AfterSave += delegate
            {
                if (this.ckBox_CreateABMUser.Checked) return;
                // Unlike the other lookups, this one passes the number through FormatXmlText
                // before placing it in the condition.
                XmlNode users = PubClass.sendInfo("用户管理.根据内码或编号取用户信息",
                                                  "<Condition><No>" + Sylelin.XmlUtil.FormatXmlText(panRelGradeDict1.GetValueByName("empno")) + "</No></Condition>");
                // Takes the OID of the first matching user; when no user is found, no rights are
                // sent.
                if (users.ChildNodes.Count > 0)
                    SaveFunctionAuthorization(Convert.ToInt64(users.FirstChild["OID"].InnerText));
            };
        }

        private void butEmpNoHelpClick(object sender, EventArgs e)
        {
            // Focus only moves to the empno box here; the lookup waits for LostFocus.
            this.txtBox_EmpNo.Focus();
        }

        private void ckBox_CreateABMUser_CheckedChanged(object sender, EventArgs e)
        {
            // Returns early if the checkbox field has not been assigned yet.
            if (ckBox_CreateABMUser == null) return;

            // Create mode makes the empno-side fields and SAPNo editable, locks the empno2-side
            // fields, disables their help buttons and ticks the initial-password box.
            if (ckBox_CreateABMUser.Checked)
            {
                this.txtBox_EmpName.ReadOnly = false;
                this.txtBox_DeptNo.ReadOnly = false;
                this.txtBox_EmpNo2.ReadOnly=true;
                this.txtBox_EmpName2.ReadOnly = true;
                this.txtBox_DeptNo2.ReadOnly = true;
                this.btn_DeptNo2Help.Enabled = false;
                this.btn_UserRole2Help.Enabled = false;
                this.ckBox_IsInitPass.Checked = true;
                this.txtBox_UserRole2.ReadOnly = true;
                this.txtBox_SAPNo.ReadOnly = false;
                txtBox_SAPNo2.ReadOnly = true;

                // Only this branch clears text: switching to link mode leaves the create-side
                // values in place, just read-only.
                this.txtBox_EmpNo2.Text="";
                this.txtBox_EmpName2.Text="";
                this.txtBox_DeptNo2.Text="";
                this.txtBox_UserRole2.Text="";
                this.txtBox_DeptName2.Text = "";
                this.txtBox_UserRole2Name.Text = "";
                this.txtBox_UserRole.ReadOnly = false;
            }
            else
            {
                this.txtBox_EmpName.ReadOnly = true;
                this.txtBox_DeptNo.ReadOnly = true;
                this.txtBox_EmpNo2.ReadOnly = false;
                this.txtBox_EmpName2.ReadOnly = false;
                this.txtBox_DeptNo2.ReadOnly = false;
                this.btn_DeptNo2Help.Enabled=true;
                this.btn_UserRole2Help.Enabled = true;
                // Link mode unticks the initial-password box and reverses every read-only flag set
                // in the create branch.
                this.ckBox_IsInitPass.Checked = false;
                
                this.txtBox_UserRole2.ReadOnly = false;
                this.txtBox_UserRole.ReadOnly = true;
                this.txtBox_SAPNo.ReadOnly = true;
                txtBox_SAPNo2.ReadOnly = false;
            }
        }
        private void txtBox_EmpNo_LostFocus(object sender, EventArgs e){

            // The number is looked up only when it differs from the last one checked, so leaving
            // the box again without editing sends no second query. empNo is static, so the last
            // value is shared by every instance of this form until a new card clears it.
            if (empNo != panRelGradeDict1.GetValueByName("empno"))
            {
                // Stored before the query runs, so a later LostFocus with the same number skips
                // the lookup.
                empNo = panRelGradeDict1.GetValueByName("empno");
                //判断员工编号，是否已经存在
                XmlNode users = PubClass.sendInfo("用户管理.根据内码或编号取用户信息",
                                                    "<Condition><No>" + empNo + "</No></Condition>");

                if (users.ChildNodes .Count > 0)
                {
                    // A number that is already on file switches the form to linking an existing
                    // user. Setting Checked here raises ckBox_CreateABMUser_CheckedChanged, which flips
                    // the read-only state of both field groups.
                    this.ckBox_CreateABMUser.Checked = false;
                }
                else
                {
                    // If the box is already ticked, assigning true raises no CheckedChanged, so
                    // the field states stay as they are.
                    this.ckBox_CreateABMUser.Checked = true;
                }
            }
           
        }

        /// <summary>
        /// Builds one AuthItem per grid row with a positive Func-OID, using RoleID 0. For userID 42
        /// and a row with Func-OID 5, Func-No F01 and Authed True, the item is &lt;AuthItem
        /// Operation='Update' UserID='42' RoleID='0' FunctionNo='F01'/&gt;.
        /// </summary>
        private void SaveFunctionAuthorization(long userID)
        {
            string result = "<AuthDatas>";
            string authModify;
            long funcOID;

            foreach (DataRow r in ItemGrid.Data.Rows)
            {
                // When TryParse fails it leaves funcOID at 0, so rows with an empty or non-numeric
                // Func-OID are skipped.
                long.TryParse(r["Func-OID"].ToString(), out funcOID);
                if (funcOID <= 0)
                    continue;

                // bool.Parse accepts only the text true or false, in any case. A ticked row is
                // sent as Update and an unticked one as Delete.
                if (bool.Parse(r["Authed"].ToString()))
                    authModify = "Update";
                else
                    authModify = "Delete";

                result = result +
                        "<AuthItem Operation='" + authModify + "' " +
                        "UserID='" + userID.ToString() + "' " +
                        "RoleID='0' " +
                        "FunctionNo='" + r["Func-No"].ToString() + "'/>";
            }
            // With no usable rows, the request is still sent as
            // <authData><AuthDatas></AuthDatas></authData>.
            result = result + "</AuthDatas>";

            String authData = "<authData>" + result + "</authData>";

            // The service's reply is not read.
            PubClass.sendInfo("权限管理.保存用户功能授权信息", authData);


        }

       


        /// <summary>
        /// Toolbar items without a Tag are ignored; the others take the same lowercase path through
        /// DoOperation as the menu items.
        /// </summary>
        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null)
                return;
            //处理工具栏动作
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }
    }
}
