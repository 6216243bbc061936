// Stand-in for the host shell: it signs a user in (no password), lists the functions of
// Config/functions.xml and opens the chosen form with its Tag (see README).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Sylelin.UI;

namespace Shell
{
    public static class Program
    {
        /// <summary>Shell.exe [user number] [function caption or form class]</summary>
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.ThreadException += delegate (object s, System.Threading.ThreadExceptionEventArgs e) { MessageBox.Show(e.Exception.ToString(), "错误"); };
            string userNo = args.Length > 0 ? args[0] : SignInForm.Ask();
            if (userNo == null)
                return 1;
            if (!SignIn(userNo))
            {
                MessageBox.Show("用户编号[" + userNo + "]不存在!", "登录");
                return 1;
            }
            ShellForm shell = new ShellForm(Function.Load());
            if (args.Length > 1)
                shell.Shown += delegate { shell.Open(args[1]); };
            Application.Run(shell);
            return 0;
        }

        /// <summary>Fills AppGlobalVariable from the user master; false for an unknown user number.</summary>
        public static bool SignIn(string userNo)
        {
            XmlNode users = PubClass.sendInfo("用户管理.根据内码或编号取用户信息", "<Condition><No>" + Sylelin.XmlUtil.FormatXmlText(userNo) + "</No></Condition>");
            if (users.ChildNodes.Count == 0)
                return false;
            XmlNode user = users.FirstChild;
            AppGlobalVariable.g_UserID = user["OID"].InnerText;
            AppGlobalVariable.g_UserNo = user["No"].InnerText;
            AppGlobalVariable.g_UserName = user["Name"].InnerText;
            AppGlobalVariable.g_UserDeptID = user["dept-OID"].InnerText;
            AppGlobalVariable.g_UserDeptNo = user["dept-No"].InnerText;
            AppGlobalVariable.g_UserDeptName = user["dept-Name"].InnerText;
            AppGlobalVariable.g_UserCorpID = user["corp-OID"].InnerText;
            AppGlobalVariable.g_UserCorpNo = user["corp-No"].InnerText;
            AppGlobalVariable.g_UserCorpName = user["corp-Name"].InnerText;
            AppGlobalVariable.g_CurrentDate = DateTime.Today;
            AppGlobalVariable.ClearVariables();
            return true;
        }
    }

    /// <summary>A function of Config/functions.xml: caption, form class, Tag and category.</summary>
    public class Function
    {
        public string Caption, Class, Tag, Cate;

        public static List<Function> Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppServer.ConfigDir, "functions.xml"));
            List<Function> list = new List<Function>();
            foreach (XmlElement f in doc.DocumentElement.SelectNodes("function"))
                list.Add(new Function
                {
                    Caption = f.GetAttribute("Caption"),
                    Class = f.GetAttribute("Class"),
                    Cate = f.GetAttribute("Cate"),
                    Tag = f.InnerXml + "<function_cate>" + f.GetAttribute("Cate") + "</function_cate>"
                });
            return list;
        }

        /// <summary>Creates the function's form with its Tag.</summary>
        public Form CreateForm()
        {
            Type type = typeof(BeldaNia.UI.Disposal.FrmLinkEqui).Assembly.GetType("BeldaNia.UI.Disposal." + Class, true);
            Form form = (Form)Activator.CreateInstance(type);
            form.Tag = Tag;
            return form;
        }

        public override string ToString()
        {
            return Caption + "    (" + Class + ", " + Cate + ")";
        }
    }

    public class ShellForm : Form
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public ShellForm(List<Function> functions)
        {
            Text = "资产处置 - " + AppGlobalVariable.g_UserName + " (" + AppGlobalVariable.g_UserDeptName + ")";
            Size = new Size(560, 620);
            foreach (Function f in functions)
                list.Items.Add(f);
            list.DoubleClick += delegate { OpenSelected(); };
            list.KeyDown += delegate (object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) OpenSelected(); };
            Controls.Add(list);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "双击功能打开:", Height = 20 });
        }

        private void OpenSelected()
        {
            if (list.SelectedItem != null)
                Open((Function)list.SelectedItem);
        }

        /// <summary>Opens a function by its caption or form class.</summary>
        public void Open(string captionOrClass)
        {
            foreach (Function f in list.Items)
                if (f.Caption == captionOrClass || f.Class == captionOrClass)
                {
                    list.SelectedItem = f;
                    Open(f);
                    return;
                }
            MessageBox.Show("没有功能: " + captionOrClass, "提示信息");
        }

        private void Open(Function function)
        {
            try
            {
                function.CreateForm().Show(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), function.Caption);
            }
        }
    }

    public class SignInForm : Form
    {
        private readonly TextBox userNo = new TextBox { Location = new Point(90, 16), Width = 150 };

        /// <summary>Asks for a user number; null when cancelled.</summary>
        public static string Ask()
        {
            using (SignInForm form = new SignInForm())
                return form.ShowDialog() == DialogResult.OK ? form.userNo.Text.Trim() : null;
        }

        private SignInForm()
        {
            Text = "登录";
            Size = new Size(280, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "用户编号:", Location = new Point(16, 19), AutoSize = true });
            Controls.Add(userNo);
            Button ok = new Button { Text = "登录(&L)", Location = new Point(90, 50), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "取消(&C)", Location = new Point(170, 50), DialogResult = DialogResult.Cancel };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
