// Stand-in for the outside framework (see README): the base forms of dictionaries and documents.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Sylelin.UI.Controls;

namespace Sylelin.UI.Base
{
    public enum FuncCate
    {
        Add, AddNew, Apply, Approve, approve, approving, AssetFin, AssetOStock, Audit, BatchApprove, BillCollection,
        Browse, check, checking, Edit, fcAdd, fcApprove, fcModi, Input, Insert, List, Modify, New, PlainTable, Query,
        Report, Select, Task, Verify, VerifyCheck, View
    }

    /// <summary>A dictionary form: the Tag's UI type shown in panRelGradeDict1, with the base commands.</summary>
    public class DictBase : Form
    {
        [Flags]
        private enum Commands { None = 0, Edit = 1, Submit = 2, Approve = 4, All = 7 }

        /// <summary>Which base commands each function category shows: input-like categories edit and submit,
        /// checking categories edit, submit and approve, approving ones only approve, the rest only read.</summary>
        private static readonly Dictionary<FuncCate, Commands> commandTable = new Dictionary<FuncCate, Commands>
        {
            { FuncCate.Add, Commands.Edit | Commands.Submit }, { FuncCate.AddNew, Commands.Edit | Commands.Submit },
            { FuncCate.Apply, Commands.Edit | Commands.Submit }, { FuncCate.AssetFin, Commands.Edit | Commands.Submit },
            { FuncCate.AssetOStock, Commands.Edit | Commands.Submit }, { FuncCate.BillCollection, Commands.Edit | Commands.Submit },
            { FuncCate.Edit, Commands.Edit | Commands.Submit }, { FuncCate.fcAdd, Commands.Edit | Commands.Submit },
            { FuncCate.fcModi, Commands.Edit | Commands.Submit }, { FuncCate.Input, Commands.Edit | Commands.Submit },
            { FuncCate.Insert, Commands.Edit | Commands.Submit }, { FuncCate.Modify, Commands.Edit | Commands.Submit },
            { FuncCate.New, Commands.Edit | Commands.Submit }, { FuncCate.Report, Commands.Edit | Commands.Submit },
            { FuncCate.Task, Commands.Edit | Commands.Submit }, { FuncCate.PlainTable, Commands.Edit },
            { FuncCate.check, Commands.All }, { FuncCate.checking, Commands.All }, { FuncCate.approve, Commands.All },
            { FuncCate.approving, Commands.All }, { FuncCate.Audit, Commands.All }, { FuncCate.Verify, Commands.All },
            { FuncCate.Approve, Commands.Approve }, { FuncCate.BatchApprove, Commands.Approve },
            { FuncCate.fcApprove, Commands.Approve }, { FuncCate.VerifyCheck, Commands.Approve },
            { FuncCate.Browse, Commands.None }, { FuncCate.List, Commands.None }, { FuncCate.Query, Commands.None },
            { FuncCate.Select, Commands.None }, { FuncCate.View, Commands.None }
        };

        private readonly IContainer baseComponents = new Container();
        public PanRelGradeDict panRelGradeDict1;
        public ImageList imageList1;
        public PanMenuStrip mainMenu_DocBase;
        public ToolStrip toolBar_DocBase;
        public ToolStripMenuItem menuItem_New, menuItem_Edit, menuItem_Save, menuItem_Cancel, menuItem_Delete,
            menuItem_Submit, menuItem_Pass, menuItem_Return, menuItem_SelectData, menuItem_Exit;
        public ToolStripButton toolBarButton_New, toolBarButton_Edit, toolBarButton_Save, toolBarButton_Cancel, toolBarButton_Delete,
            toolBarButton_Submit, toolBarButton_Pass, toolBarButton_Return, toolBarButton_SelectData, toolBarButton_Exit;
        public ToolStripSeparator toolStripSeparator_flow;
        public XmlNode defaultValues;
        private readonly FlowLayoutPanel toolBarPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
        private readonly List<ToolStripItem> submitItems = new List<ToolStripItem>();
        private ToolStrip selfToolBar;
        private PanMenuStrip menuTemplate;
        private Commands commands = Commands.Edit | Commands.Submit;

        public DictBase()
        {
            imageList1 = new ImageList(baseComponents);
            panRelGradeDict1 = new PanRelGradeDict { Name = "panRelGradeDict1", Dock = DockStyle.Fill };
            mainMenu_DocBase = new PanMenuStrip { Name = "mainMenu_DocBase" };
            toolBar_DocBase = new ToolStrip { Name = "toolBar_DocBase", GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.None, AutoSize = true };
            ToolStripMenuItem file = new ToolStripMenuItem("文件(&F)");
            ToolStripMenuItem operation = new ToolStripMenuItem("操作(&A)");
            mainMenu_DocBase.Items.Add(file);
            mainMenu_DocBase.Items.Add(operation);
            menuItem_New = Command(operation, "新增(&N)", "new", out toolBarButton_New);
            menuItem_Edit = Command(operation, "修改(&E)", "edit", out toolBarButton_Edit);
            menuItem_Save = Command(operation, "保存(&S)", "save", out toolBarButton_Save);
            menuItem_Cancel = Command(operation, "取消(&Z)", "cancel", out toolBarButton_Cancel);
            menuItem_Delete = Command(operation, "删除(&D)", "delete", out toolBarButton_Delete);
            toolStripSeparator_flow = new ToolStripSeparator();
            toolBar_DocBase.Items.Add(toolStripSeparator_flow);
            menuItem_Submit = Command(operation, "提交(&T)", "submit", out toolBarButton_Submit);
            menuItem_Pass = Command(operation, "通过(&P)", "pass", out toolBarButton_Pass);
            menuItem_Return = Command(operation, "退回(&R)", "return", out toolBarButton_Return);
            menuItem_SelectData = Command(operation, "选择数据(&L)", "selectdata", out toolBarButton_SelectData);
            menuItem_Exit = Command(file, "退出(&X)", "exit", out toolBarButton_Exit);
            operation.DropDownItems.Add(panRelGradeDict1.menuItem_BatchUpdate);
            toolBar_DocBase.Items.Add(panRelGradeDict1.toolStripButton_BatchUpdate);
            toolBarPanel.Controls.Add(toolBar_DocBase);
            Controls.Add(panRelGradeDict1);
            Controls.Add(toolBarPanel);
            Controls.Add(mainMenu_DocBase);
            panRelGradeDict1.StateChanged += EnableCommands;
            Size = new Size(1000, 680);
        }

        private ToolStripMenuItem Command(ToolStripMenuItem parent, string text, string code, out ToolStripButton button)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text) { Tag = code };
            item.Click += delegate { DoCommand(code); };
            parent.DropDownItems.Add(item);
            button = new ToolStripButton(text.Substring(0, text.IndexOf('('))) { Tag = code, DisplayStyle = ToolStripItemDisplayStyle.Text };
            button.Click += delegate { DoCommand(code); };
            toolBar_DocBase.Items.Add(button);
            return item;
        }

        public FuncCate FunctionCate { get; private set; }
        public string UiType { get; private set; }
        public bool NeedSelfApprove { get; private set; }
        public PanEntityDataGridView ItemGrid { get { return panRelGradeDict1.ItemGrid; } }
        public DataGridView ItemGridView { get { return ItemGrid; } }
        public Dictionary<string, PanEntityDataGridView> ItemGrids { get { return panRelGradeDict1.ItemGrids; } }
        /// <summary>The key of the current document ("" when there is none).</summary>
        public object DocHandle { get { return panRelGradeDict1.GetValueByName(panRelGradeDict1.panGridlRelGradeDict.KeyColumn); } }

        /// <summary>True when the user's department is a detail (leaf) department.</summary>
        public bool UserDeptIsDetail
        {
            get { return AppServer.Query("select 1 from SysDept where OID=@p0 and is_detail=1", AppGlobalVariable.g_UserDeptID).Rows.Count > 0; }
        }

        public ToolStrip SelfToolBar
        {
            set { selfToolBar = value; }
        }

        /// <summary>Shows the form's own toolbar beside the base one.</summary>
        public void RefishSelfToolBar()
        {
            if (selfToolBar == null)
                return;
            if (selfToolBar.Parent != toolBarPanel)
            {
                selfToolBar.Dock = DockStyle.None;
                selfToolBar.AutoSize = true;
                toolBarPanel.Controls.Add(selfToolBar);
            }
            selfToolBar.Visible = true;
        }

        /// <summary>Ties a command to the document's submit state: enabled only while it is editable.</summary>
        public void RegisterSubmitMenu(ToolStripMenuItem item)
        {
            submitItems.Add(item);
        }

        public void RegisterSubmitToolBar(ToolStripButton button)
        {
            submitItems.Add(button);
        }

        /// <summary>Merges the form's menu (MergeAction / MergeIndex) into the base menu once.</summary>
        public void CreateMenuTemplate(PanMenuStrip template)
        {
            if (template == null || menuTemplate != null)
                return;
            menuTemplate = template;
            ToolStripManager.Merge(template, mainMenu_DocBase);
            template.AllowMerge = false;
        }

        /// <summary>Dictionaries are edited in their list (columns by their ReadOnly), documents in their card.</summary>
        protected virtual bool EditsInList
        {
            get { return true; }
        }

        public virtual void RefreshDocByFuncCate(FuncCate cate)
        {
            commands = commandTable[cate];
            bool edit = (commands & Commands.Edit) != 0, submit = (commands & Commands.Submit) != 0, approve = (commands & Commands.Approve) != 0;
            panRelGradeDict1.panGridlRelGradeDict.ReadOnly = !(edit && EditsInList);
            menuItem_New.Visible = toolBarButton_New.Visible = menuItem_Edit.Visible = toolBarButton_Edit.Visible = edit;
            menuItem_Save.Visible = toolBarButton_Save.Visible = menuItem_Cancel.Visible = toolBarButton_Cancel.Visible = edit;
            menuItem_Delete.Visible = toolBarButton_Delete.Visible = edit;
            menuItem_SelectData.Visible = toolBarButton_SelectData.Visible = edit;
            menuItem_Submit.Visible = toolBarButton_Submit.Visible = submit;
            menuItem_Pass.Visible = toolBarButton_Pass.Visible = menuItem_Return.Visible = toolBarButton_Return.Visible = approve;
            toolStripSeparator_flow.Visible = submit || approve;
            foreach (string grid in ItemGrids.Keys)
            {
                Control buttons = PubClass.FindControl(panRelGradeDict1.panDictCard, grid + "_ButtonPanel");
                foreach (Control b in buttons.Controls)
                    b.Visible = edit;
            }
        }

        /// <summary>What the base's "select data" command does; documents that pick rows override it.</summary>
        public virtual void SelectData()
        {
        }

        /// <summary>Reads the Tag (build, condition, function_cate, default_value), builds the panel and applies the category before the form's Load handlers run.</summary>
        protected override void OnLoad(EventArgs e)
        {
            XmlDocument tag = new XmlDocument();
            tag.LoadXml("<arg>" + (Tag == null ? "" : Tag.ToString()) + "</arg>");
            XmlElement build = (XmlElement)tag.DocumentElement.SelectSingleNode("build");
            XmlNode condition = tag.DocumentElement.SelectSingleNode("condition");
            XmlNode cate = tag.DocumentElement.SelectSingleNode("function_cate");
            XmlNode self = tag.DocumentElement.SelectSingleNode("need_self_approve");
            defaultValues = tag.DocumentElement.SelectSingleNode("default_value");
            FunctionCate = cate == null ? FuncCate.Input : (FuncCate)Enum.Parse(typeof(FuncCate), cate.InnerText.Trim());
            NeedSelfApprove = self != null && self.InnerText.Trim() == "1";
            if (build != null)
            {
                UiType = build.GetAttribute("ui_type");
                panRelGradeDict1.CardTitle = build.GetAttribute("card_title");
                panRelGradeDict1.Build(UiType, build.GetAttribute("entity"), condition == null ? "" : condition.InnerText);
                if (build.HasAttribute("card_title") && (Text == "" || Text == Name))
                    Text = build.GetAttribute("card_title");
            }
            RefreshDocByFuncCate(FunctionCate);
            base.OnLoad(e);
            EnableCommands();
        }

        /// <summary>A category without submit and approve is not held by the workflow status.</summary>
        private bool Editable(string status)
        {
            return status == "" || status == "1" || (commands & (Commands.Submit | Commands.Approve)) == 0 || ((commands & Commands.Approve) != 0 && status == "2");
        }

        /// <summary>Enables the commands by the document's state and status.</summary>
        private void EnableCommands()
        {
            PanRelGradeDict p = panRelGradeDict1;
            bool hasDoc = p.CurrentDataRow != null, editing = p.panDictCard.CardState == State.Add || p.panDictCard.CardState == State.Modify;
            string status = p.Status;
            bool editable = hasDoc && Editable(status);
            menuItem_Edit.Enabled = toolBarButton_Edit.Enabled = editable && !editing;
            menuItem_Save.Enabled = toolBarButton_Save.Enabled = editable;
            menuItem_Cancel.Enabled = toolBarButton_Cancel.Enabled = editing;
            menuItem_Delete.Enabled = toolBarButton_Delete.Enabled = editable && (status == "" || status == "1");
            menuItem_Submit.Enabled = toolBarButton_Submit.Enabled = hasDoc && status == "1";
            menuItem_Pass.Enabled = toolBarButton_Pass.Enabled = menuItem_Return.Enabled = toolBarButton_Return.Enabled = hasDoc && status == "2";
            menuItem_SelectData.Enabled = toolBarButton_SelectData.Enabled = !hasDoc || editable;
            foreach (ToolStripItem item in submitItems)
                item.Enabled = !hasDoc || Editable(status);
        }

        /// <summary>Runs a base command (new, edit, save, cancel, delete, submit, pass, return, selectdata, exit).</summary>
        public void DoCommand(string code)
        {
            PanRelGradeDict p = panRelGradeDict1;
            switch (code)
            {
                case "new": p.Insert(); break;
                case "edit": p.Modify(); break;
                case "save": p.Save(); break;
                case "cancel": p.Cancel(); break;
                case "delete":
                    if (MessageBox.Show("确定要删除当前数据吗?", "提示信息", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        p.Delete();
                    break;
                case "submit":
                case "pass":
                case "return": p.MoveStatus(code); break;
                case "selectdata": SelectData(); break;
                case "exit": Close(); break;
            }
            EnableCommands();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                baseComponents.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A document form: a dictionary form whose header rows move through submit, pass and return.</summary>
    public class DocBase : DictBase
    {
        protected override bool EditsInList
        {
            get { return false; }
        }
    }
}
