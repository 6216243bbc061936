// Stand-in for the outside framework (see README): the document panel, a header list above the card
// of the current row with its item grids.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Sylelin.UI.Controls
{
    public class PanRelGradeDict : UserControl
    {
        public readonly PanEntityDataGridView panGridlRelGradeDict = new PanEntityDataGridView();
        public readonly PanRefGradeDictCard panDictCard = new PanRefGradeDictCard();
        public readonly Dictionary<string, PanEntityDataGridView> ItemGrids = new Dictionary<string, PanEntityDataGridView>();
        public readonly PanMenuStrip mainMenu_dict = new PanMenuStrip();
        public readonly ToolStripMenuItem menuItem_BatchUpdate = new ToolStripMenuItem("批量修改(&U)");
        public readonly ToolStripButton toolStripButton_BatchUpdate = new ToolStripButton("批量修改");
        private readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
        private readonly Dictionary<string, string> links = new Dictionary<string, string>();
        private readonly Label gridTitle = new Label { Dock = DockStyle.Top, Height = 20, Visible = false };
        private readonly Label cardTitle = new Label { Dock = DockStyle.Top, Height = 20, Visible = false };
        private readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
        private bool selecting;

        public event BeforeHandle BeforeSave;
        public event BeforeHandle BeforeSubmit;
        public event BeforeHandle BeforePass;
        public event BeforeHandle BeforeReturn;
        public event AfterHandel AfterInsert;
        public event AfterHandel AfterGridInsert;
        public event AfterHandel AfterSave;
        public event AfterHandel AfterDelete;
        public event AfterHandel SelectRowChanged;
        /// <summary>Raised whenever the document or its state changes, so that the form can enable its commands.</summary>
        public event AfterHandel StateChanged;

        public PanRelGradeDict()
        {
            ShowMsg = true;
            panGridlRelGradeDict.Name = "panGridlRelGradeDict";
            panGridlRelGradeDict.Dock = DockStyle.Fill;
            panGridlRelGradeDict.ReadOnly = true;
            panGridlRelGradeDict.MultiSelect = true;
            panGridlRelGradeDict.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            panGridlRelGradeDict.CurrentRowChanged += delegate { if (!selecting) ShowCurrentRow(); };
            split.Panel1.Controls.Add(panGridlRelGradeDict);
            split.Panel1.Controls.Add(gridTitle);
            panDictCard.Name = "panDictCard";
            panDictCard.Dock = DockStyle.Fill;
            split.Panel2.Controls.Add(panDictCard);
            split.Panel2.Controls.Add(cardTitle);
            Controls.Add(split);
            menuItem_BatchUpdate.Visible = toolStripButton_BatchUpdate.Visible = false;
            menuItem_BatchUpdate.Click += delegate { BatchUpdate(); };
            toolStripButton_BatchUpdate.Click += delegate { BatchUpdate(); };
            ToolStripMenuItem operation = new ToolStripMenuItem("操作(&A)") { MergeAction = MergeAction.MatchOnly };
            operation.DropDownItems.Add(menuItem_BatchUpdate);
            mainMenu_dict.Items.Add(operation);
        }

        public string UiType { get; set; }
        public string CardTitle { get; set; }
        public bool DispCardTitle { get; set; }
        public bool DispGridTitle { get; set; }
        public bool ShowMsg { get; set; }
        public bool ImportData { get; set; }
        public PanEntityDataGridView ItemGrid { get; private set; }
        public DataRow CurrentDataRow { get { return panDictCard.CurrentDataRow; } }

        /// <summary>Builds the list, the card and the item grids from the UI type and loads the rows under the given SQL condition.</summary>
        public void Build(string uiType, string entity, string condition)
        {
            UiType = uiType;
            XmlElement type = UiTypeConfig.Get(uiType);
            panGridlRelGradeDict.UiType = uiType;
            panGridlRelGradeDict.Entity = string.IsNullOrEmpty(entity) ? type.GetAttribute("Entity") : entity;
            panGridlRelGradeDict.SqlCondition = condition ?? "";
            panGridlRelGradeDict.BuildStyle();
            panDictCard.BuildFields(uiType);
            int top = panDictCard.FieldsBottom;
            foreach (XmlElement g in type.SelectNodes("grid"))
            {
                string name = g.GetAttribute("Name");
                panDictCard.Controls.Add(new Label { Text = g.GetAttribute("Caption"), Location = new Point(8, top + 4), AutoSize = true });
                FlowLayoutPanel buttons = new FlowLayoutPanel { Name = name + "_ButtonPanel", Location = new Point(120, top), Size = new Size(300, 28) };
                PanEntityDataGridView grid = new PanEntityDataGridView { Name = name, ColumnNamePrefix = name + "_", UiType = g.GetAttribute("UiType"), Entity = g.GetAttribute("Entity") };
                foreach (string[] b in new string[][] { new string[] { "增加", "insert" }, new string[] { "删除", "delete" }, new string[] { "复制", "copy" } })
                {
                    Button button = new Button { Text = b[0], Tag = b[1], Size = new Size(60, 24) };
                    button.Click += delegate (object s, EventArgs e) { GridButton(grid, (string)((Button)s).Tag); };
                    buttons.Controls.Add(button);
                }
                grid.Location = new Point(8, top + 30);
                grid.Size = new Size(Math.Max(600, panDictCard.ClientSize.Width - 24), 180);
                grid.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                grid.BuildStyle();
                grid.ReadOnly = true;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                panDictCard.Controls.Add(buttons);
                panDictCard.Controls.Add(grid);
                ItemGrids[name] = grid;
                links[name] = g.GetAttribute("Link");
                if (ItemGrid == null)
                    ItemGrid = grid;
                top += 220;
            }
            split.SplitterDistance = Math.Max(120, split.Height / 3);
            gridTitle.Text = type.GetAttribute("Caption");
            gridTitle.Visible = DispGridTitle;
            cardTitle.Text = CardTitle;
            cardTitle.Visible = DispCardTitle && !string.IsNullOrEmpty(CardTitle);
            panGridlRelGradeDict.BindData();
            ShowCurrentRow();
        }


        /// <summary>An item grid's insert, delete or copy; a document not being edited is put into editing first.</summary>
        private void GridButton(PanEntityDataGridView grid, string command)
        {
            if (panDictCard.CardState == State.Browse)
                Modify();
            if (command == "insert")
                grid.InsertRow();
            else if (command == "delete")
                grid.DeleteSelectedRows();
            else if (grid.CurrentDataRow != null)
            {
                DataRow source = grid.CurrentDataRow.Row;
                grid.BatchInsert = false;
                DataRow copy = grid.InsertRow();
                foreach (DataColumn c in grid.Data.Columns)
                    if (c.ColumnName != "RowState" && c.ColumnName != grid.KeyColumn)
                        copy[c] = source[c];
            }
        }

        /// <summary>Shows the header grid's current row in the card, with its item rows.</summary>
        public void ShowCurrentRow()
        {
            DataRowView view = panGridlRelGradeDict.CurrentDataRow;
            panDictCard.BindRow(view == null ? null : view.Row);
            panDictCard.CardState = State.Browse;
            string key = view == null ? "0" : view[panGridlRelGradeDict.KeyColumn].ToString();
            foreach (KeyValuePair<string, PanEntityDataGridView> g in ItemGrids)
            {
                g.Value.Condition = "<" + links[g.Key] + ">" + (key == "" ? "0" : key) + "</" + links[g.Key] + ">";
                g.Value.BindData();
            }
            SetEditable(false);
            if (SelectRowChanged != null && view != null)
                SelectRowChanged();
            OnStateChanged();
        }

        public void BindCardData()
        {
            DataRowView view = panGridlRelGradeDict.CurrentDataRow;
            panDictCard.BindRow(view == null ? null : view.Row);
        }

        private void SetEditable(bool editable)
        {
            panDictCard.SetControlsEnabled(editable);
            foreach (PanEntityDataGridView g in ItemGrids.Values)
                g.ReadOnly = !editable;
        }

        private void OnStateChanged()
        {
            if (StateChanged != null)
                StateChanged();
        }

        public void AddDefaultValue(string name, string value)
        {
            defaults[name] = value;
        }

        public string GetValueByName(string name)
        {
            return CurrentDataRow == null ? "" : panDictCard.GetValueByName(name);
        }

        public void SetValueByName(string name, string value)
        {
            if (CurrentDataRow != null)
                panDictCard.SetValueByName(name, value);
        }

        /// <summary>Writes a field of the header grid's current row.</summary>
        public void SetGridValueByName(string name, string value)
        {
            SetValueByName(name, value);
        }

        /// <summary>Adds a header row with the default values and raises AfterGridInsert and AfterInsert.</summary>
        public void Insert()
        {
            DataTable data = panGridlRelGradeDict.Data;
            DataRow row = data.NewRow();
            row["RowState"] = State.Insert.ToString();
            data.Rows.Add(row);
            selecting = true;
            try
            {
                int index = panGridlRelGradeDict.IndexOf(row);
                if (index >= 0)
                    panGridlRelGradeDict.SelectRow(index);
            }
            finally
            {
                selecting = false;
            }
            panDictCard.BindRow(row);
            foreach (KeyValuePair<string, PanEntityDataGridView> g in ItemGrids)
            {
                g.Value.Condition = "<" + links[g.Key] + ">0</" + links[g.Key] + ">";
                g.Value.BindData();
            }
            panDictCard.CardState = State.Add;
            SetEditable(true);
            // The defaults reach the editable card as a user's entry does, so the forms' change handlers run on them.
            foreach (KeyValuePair<string, string> d in defaults)
                if (data.Columns.Contains(d.Key))
                    panDictCard.SetValueByName(d.Key, d.Value);
            if (AfterGridInsert != null)
                AfterGridInsert();
            if (AfterInsert != null)
                AfterInsert();
            OnStateChanged();
        }

        /// <summary>Makes the current document editable.</summary>
        public void Modify()
        {
            if (CurrentDataRow == null)
                return;
            if (panDictCard.CardState != State.Add)
                panDictCard.CardState = State.Modify;
            SetEditable(true);
            OnStateChanged();
        }

        /// <summary>Writes the header and every item grid in one go; a false BeforeSave cancels.</summary>
        public bool Save()
        {
            DataRow row = CurrentDataRow;
            if (row == null)
                return false;
            Validate();
            panGridlRelGradeDict.EndEdit();
            foreach (PanEntityDataGridView g in ItemGrids.Values)
                g.EndEdit();
            if (BeforeSave != null && !BeforeSave())
                return false;
            string entity = panGridlRelGradeDict.Entity, key = panGridlRelGradeDict.KeyColumn;
            selecting = true;
            try
            {
                AppServer.InTransaction(delegate
                {
                    string state = row["RowState"].ToString();
                    // A list edited in place (editable, or switched to HandleMode.MODIFY): every changed row of it is written.
                    if (!panGridlRelGradeDict.ReadOnly || panGridlRelGradeDict.HandleMode == HandleMode.MODIFY)
                        panGridlRelGradeDict.SaveRows(null);
                    else if (PanDataGridViewBase.IsInserted(state) || PanDataGridViewBase.IsModified(state) || panDictCard.CardState == State.Add)
                    {
                        Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        foreach (DataColumn c in row.Table.Columns)
                            values[c.ColumnName] = row[c];
                        if (PanDataGridViewBase.IsInserted(state))
                            values[key] = null;
                        row[key] = AppServer.SaveRow(entity, values).ToString();
                    }
                    foreach (KeyValuePair<string, PanEntityDataGridView> g in ItemGrids)
                    {
                        string link = links[g.Key];
                        g.Value.SaveRows(delegate (DataRow item) { item[link] = row[key]; });
                    }
                });
            }
            finally
            {
                selecting = false;
            }
            row["RowState"] = DBNull.Value;
            row.AcceptChanges();
            panDictCard.CardState = State.Browse;
            SetEditable(false);
            if (AfterSave != null)
                AfterSave();
            foreach (KeyValuePair<string, PanEntityDataGridView> g in ItemGrids)
            {
                g.Value.Condition = "<" + links[g.Key] + ">" + row[key] + "</" + links[g.Key] + ">";
                if (g.Value.RetrieveAfterSave)
                    g.Value.BindData();
            }
            OnStateChanged();
            return true;
        }

        /// <summary>Deletes the current document with its item rows.</summary>
        public void Delete()
        {
            DataRow row = CurrentDataRow;
            if (row == null)
                return;
            string key = row[panGridlRelGradeDict.KeyColumn].ToString();
            if (key != "" && key != "0")
                AppServer.InTransaction(delegate
                {
                    foreach (KeyValuePair<string, PanEntityDataGridView> g in ItemGrids)
                        AppServer.Execute("delete from [" + g.Value.Entity + "] where [" + links[g.Key] + "]=@p0", key);
                    AppServer.DeleteRow(panGridlRelGradeDict.Entity, key);
                });
            row.Delete();
            row.Table.AcceptChanges();
            ShowCurrentRow();
            if (AfterDelete != null)
                AfterDelete();
        }

        /// <summary>Cancels an insert or edit: the stored values come back.</summary>
        public void Cancel()
        {
            DataRow row = CurrentDataRow;
            if (row == null)
                return;
            if (PanDataGridViewBase.IsInserted(row["RowState"].ToString()))
            {
                row.Delete();
                row.Table.AcceptChanges();
            }
            else
            {
                row.RejectChanges();
                row["RowState"] = DBNull.Value;
                row.AcceptChanges();
            }
            ShowCurrentRow();
        }

        /// <summary>The document's workflow status ("status" field; empty counts as "1").</summary>
        public string Status
        {
            get
            {
                if (CurrentDataRow == null || !CurrentDataRow.Table.Columns.Contains("status"))
                    return "";
                string status = CurrentDataRow["status"].ToString();
                return status == "" ? "1" : status;
            }
        }

        /// <summary>Moves the workflow: submit 1 → 2, pass 2 → 100, return 2 → 1 (see README).</summary>
        public bool MoveStatus(string command)
        {
            if (CurrentDataRow == null)
                return false;
            if (panDictCard.CardState == State.Add || panDictCard.CardState == State.Modify)
                if (!Save())
                    return false;
            BeforeHandle check = command == "submit" ? BeforeSubmit : command == "pass" ? BeforePass : BeforeReturn;
            if (check != null && !check())
                return false;
            string status = command == "submit" ? "2" : command == "pass" ? "100" : "1";
            DataRow row = CurrentDataRow;
            AppServer.Execute("update [" + panGridlRelGradeDict.Entity + "] set status=@p0 where [" + panGridlRelGradeDict.KeyColumn + "]=@p1", status, row[panGridlRelGradeDict.KeyColumn].ToString());
            row["status"] = status;
            row.AcceptChanges();
            BindCardData();
            OnStateChanged();
            return true;
        }

        /// <summary>Shows the collected failures when ShowMsg is on.</summary>
        public void dealFalMsg(string message)
        {
            if (ShowMsg && !string.IsNullOrEmpty(message))
                MessageBox.Show(message, "提示信息");
        }

        /// <summary>Sets one value into the current column of every selected row of the list.</summary>
        private void BatchUpdate()
        {
            DataGridViewColumn column = panGridlRelGradeDict.CurrentCell == null ? null : panGridlRelGradeDict.CurrentCell.OwningColumn;
            if (column == null || column.ReadOnly)
                return;
            using (FormDataHelper input = new FormDataHelper { Text = column.HeaderText, DataType = "text" })
            {
                if (input.ShowDialog() != DialogResult.OK)
                    return;
                foreach (DataGridViewRow r in panGridlRelGradeDict.SelectedRows)
                    r.Cells[column.Index].Value = input.DataResult;
            }
        }
    }
}
