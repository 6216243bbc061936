/*
 * Edits department records in a card-and-grid dictionary panel and checks new department numbers
 * before they are saved. On load the form fills creator and applying-department defaults, finds
 * the card's isused, deptname and deptname2 controls, reads a default_value setting from its Tag
 * XML into docType, and for CSKT rewrites the deptno lookup help. Before each save, a record whose
 * isused value is "0" has its number checked for uniqueness against one of two entities and for
 * its format; edits of existing records then get modifier stamps. Toolbar and menu clicks go
 * through DoOperation, which handles only exit.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Sylelin.UI;
using Sylelin.UI.Controls;
using System.Xml;
using Sylelin.UI.Base;

namespace BeldaNia.UI.Disposal
{
    public partial class FrmAmAddDepartment: DocBase
    {
        #region field

        /// <summary>
        /// Card controls looked up by name in the load handler; they stay null until it has run.
        /// </summary>
        private ComboBox cmBox_IsUsed = null;
        private TextBox txtBox_DeptName2 = null;
        private TextBox txtBox_DeptName = null;

        /// <summary>
        /// Value of the value attribute on the first child of the Tag's default_value element; CSKT
        /// selects the cost-center rules in BeforeSave and SetColumnHelp, and each of them resets
        /// it to null after using it.
        /// </summary>
        private string docType = null;

        #endregion

        public FrmAmAddDepartment()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Buttons without a Tag are ignored; the Tag is lower-cased, so "Exit" reaches the exit
        /// case.
        /// </summary>
        private void toolBar_DisposalDoc_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button.Tag == null)
                return;
            DoOperation(e.Button.Tag.ToString().ToLower());
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            // Unlike the toolbar handlers this one has no Tag null check, so each menu item wired
            // to it needs a Tag.
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }

        #region Button操作
        /// <summary>
        /// Any code other than exit passes through without effect.
        /// </summary>
        private void DoOperation(string operCode)
        {
            switch (operCode)
            {
                case "exit":
                    this.Close();
                    break;
            }
        }
        #endregion

        #region cardView内容，加载事件可能会触发的事件
        private void panRelGradeDict1_AfterInsert()
        {

        }
        #endregion

        #region update before save
        /// <summary>
        /// Returning false cancels the save after a message box; returning true lets it proceed.
        /// </summary>
        private bool panRelGradeDict1_BeforeSave()
        {

            string isUsed = panRelGradeDict1.GetValueByName("isused");

            //检验编号是否存在
            if (isUsed == "0")
            {
                // Only records whose isused value is "0" get the number checks; other states go
                // straight to the stamping logic.
                string no = panRelGradeDict1.GetValueByName("deptno");
                string companyNo = panRelGradeDict1.GetValueByName("app_dept-No");

                XmlDocument xmlTag = new XmlDocument();
                // The Tag holds sibling elements, so it is wrapped in an arg root to parse as one
                // document; docType is re-read on every save, and if several default_value
                // elements exist the last one wins.
                xmlTag.LoadXml("<arg>" + this.Tag.ToString() + "</arg>");

                XmlNode root = xmlTag.DocumentElement.FirstChild;
                for (; root != null; root = root.NextSibling)
                {
                    switch (root.Name)
                    {
                        case "default_value":
                            docType = root.FirstChild.Attributes["value"].Value;
                            break;
                    }
                }
                XmlNode node;
                if (docType == "CSKT")
                {
                    docType = null;
                    // Any child in the reply means a record with that number already exists in
                    // PUBSAP_CSKT.
                    node = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>PUBSAP_CSKT</EntityID><Condition><No>" + no + "</No></Condition>");
                    if (node.ChildNodes.Count > 0)
                    {
                        MessageBox.Show("已经存在编号为" + no + "的实物部门", "提示信息");
                        return false;
                    }
                    // A CSKT number must be 9 characters: AM followed by characters 1-4 of the
                    // applying department number. Example: department number D1234 gives prefix
                    // AM1234, so AM1234001 passes and AM123400 (8 characters) fails. companyNo
                    // needs at least five characters for Substring(1, 4).
                    if (no.Length != 9 || !no.StartsWith("AM" + companyNo.Substring(1, 4)))
                    {
                        MessageBox.Show("输入的编号不符合实物部门编号的规则", "提示信息");
                        return false;
                    }
                }
                else
                {
                    // Any other docType checks the number against the PUBSAP_T087V entity instead.
                    node = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>PUBSAP_T087V</EntityID><Condition><No>" + no + "</No></Condition>");
                    if (node.ChildNodes.Count > 0)
                    {
                        MessageBox.Show("已经存在编号为" + no + "的单位", "提示信息");
                        return false;
                    }
                    // Here the number must be 8 or 12 characters and begin with characters 1-4 of
                    // the department number; D1234 allows 12340001 or 123400010001.
                    if (!((no.Length == 8 || no.Length == 12) && no.StartsWith(companyNo.Substring(1, 4))))
                    {
                        MessageBox.Show("输入的编号不符合部门编号的规则", "提示信息");
                        return false;
                    }
                }
            }

            // Plain-table mode skips modifier stamping.
            if (FunctionCate == FuncCate.PlainTable)
                return true;

            // Only edits of existing records get modifier stamps; added records rely on the
            // creation defaults registered in the load handler.
            if (this.panRelGradeDict1.panDictCard.CardState != State.Add)
            {
                panRelGradeDict1.SetGridValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
                panRelGradeDict1.SetGridValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
                panRelGradeDict1.SetGridValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
                panRelGradeDict1.SetGridValueByName("modi_date", DateTime.Now.ToString("yyyy-MM-dd"));
            }
            return true;
        }
        #endregion

        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null)
                return;
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        private void FrmAmAddDepartment_Load(object sender, EventArgs e)
        {
            // The defaults below fill creation and applying-department fields of new records from
            // the logged-in user; creation_date uses the system clock, app_date the application's
            // current date.
            RefishSelfToolBar();

            // 设置默认值
            panRelGradeDict1.AddDefaultValue("creation_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.AddDefaultValue("creation_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.AddDefaultValue("creation_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.AddDefaultValue("creation_date", DateTime.Now.ToString("yyyy-MM-dd"));
            panRelGradeDict1.AddDefaultValue("app_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            panRelGradeDict1.AddDefaultValue("app_dept-OID", AppGlobalVariable.g_UserDeptID);
            panRelGradeDict1.AddDefaultValue("app_dept-No", AppGlobalVariable.g_UserDeptNo);
            panRelGradeDict1.AddDefaultValue("app_dept-Name", AppGlobalVariable.g_UserDeptName);

            // Card controls are named by the card's prefix plus the field name; the casts require
            // these fields to be rendered as a ComboBox and TextBoxes.
            cmBox_IsUsed = (ComboBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "isused");
            txtBox_DeptName2 = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "deptname2");
            txtBox_DeptName = (TextBox)PubClass.FindControl(this.panRelGradeDict1.panDictCard, this.panRelGradeDict1.panDictCard.CardControlNamePrefix + "deptname");
            cmBox_IsUsed.SelectedIndexChanged += new EventHandler(cmBox_IsUsed_SelectedIndexChanged);
            txtBox_DeptName.TextChanged += new EventHandler(txtBoxDeptNameChanged);
            // Parses the Tag the same way as BeforeSave; docType must be set before SetColumnHelp
            // runs.
            XmlDocument xmlTag = new XmlDocument();
            xmlTag.LoadXml("<arg>" + this.Tag.ToString() + "</arg>");
            XmlNode root = xmlTag.DocumentElement.FirstChild;
            for (; root != null; root = root.NextSibling)
            {
                switch (root.Name)
                {
                    case "default_value":
                        docType = root.FirstChild.Attributes["value"].Value;
                        break;
                }
            }
            SetColumnHelp();
        }
        /// <summary>
        /// 选择使用状态触发的Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmBox_IsUsed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // deptname2 is editable only when isused is "2"; "0" and "1" lock it, and any other
            // value leaves its ReadOnly state unchanged.
            string isUsed = panRelGradeDict1.GetValueByName("isused");
            if (isUsed == "0")
                this.txtBox_DeptName2.ReadOnly = true;
            if (isUsed == "1")
                this.txtBox_DeptName2.ReadOnly = true;
            if (isUsed == "2")
            {
                this.txtBox_DeptName2.ReadOnly = false;
            }
        }
        /// <summary>
        /// 选择部门名称触发的Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBoxDeptNameChanged(object sender, EventArgs e)
        {
            // Every change to the department name overwrites deptname2 with a fixed text.
            panRelGradeDict1.SetValueByName("deptname2", "已停用");
        }
        /// <summary>
        /// Returns at once unless docType is set, and only CSKT changes anything.
        /// </summary>
        private void SetColumnHelp()
        {
            ///// 帮助列属性
            string group = null;
            string returnColumns = null;
            string setValues = null;
            string whereList = null;
            if (string.IsNullOrEmpty(docType))
                return;
            if (docType == "CSKT")
            {
                // Cleared so that a later call does nothing.
                docType = null;
                group = "成本中心:1:0:1";
                returnColumns = "No--OID--Name";
                setValues = "deptno,deptno-OID,deptname";
                whereList = @"PUBSAP_CSKT.KOSTL like '%AM%'";
                // The same Helper settings are written into the grid column's Tag XML and into the
                // card help button's Tag XML, so grid and card lookups behave alike. The query is
                // limited to KOSTL values containing AM, and the three returned columns and the
                // three target fields are listed in matching order.
                DataGridViewColumn c = this.panRelGradeDict1.panGridlRelGradeDict.Columns["deptno"];
                Button btnHelp = (Button)PubClass.FindControl(this.panRelGradeDict1.panDictCard, "Helpdeptno");
                XmlNode columnHelper = ((XmlNode)c.Tag).SelectSingleNode("Helper");
                columnHelper.Attributes["Group"].Value = group;
                columnHelper.Attributes["ReturnColumn"].Value = returnColumns;
                columnHelper.Attributes["SetRefValue"].Value = setValues;
                columnHelper.Attributes["WhereList"].Value = whereList;

                XmlNode buttonHelper = ((XmlNode)btnHelp.Tag).SelectSingleNode("Helper");
                buttonHelper.Attributes["Group"].Value = group;
                buttonHelper.Attributes["ReturnColumn"].Value = returnColumns;
                buttonHelper.Attributes["SetRefValue"].Value = setValues;
                buttonHelper.Attributes["WhereList"].Value = whereList;
            }
        }
    }
}
