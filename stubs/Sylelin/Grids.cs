// Stand-in for the outside framework (see README): the entity data grids.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace Sylelin.UI.Controls
{
    public class PanDataGridViewBase : DataGridView
    {
        public const string DefaultRowFilter = " ((RowState <> 'Delete' and RowState <>'Deleted') or RowState is null) and 1=1 ";

        private DataTable data;
        private int lastRowIndex = -1;
        /// <summary>True while CellValueChanged is raised for a cell being edited, i.e. while the grid commits the edit.</summary>
        private bool endingEdit;
        protected bool Loading;

        public PanDataGridViewBase()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AutoGenerateColumns = false;
            ColumnNamePrefix = "";
            InitRowFilter = DefaultRowFilter;
            GridState = State.Browse;
        }

        public string ColumnNamePrefix { get; set; }
        public bool IsAppendColumnNamePrefix { get; set; }
        public bool BatchInsert { get; set; }
        public string InitRowFilter { get; set; }
        public State GridState { get; set; }
        public int HandleMode { get; set; }

        public event BeforeHandle BeforeDelete;
        public event AfterHandel AfterInsert;
        public event AfterHandel AfterDelete;
        public event AfterHandel CurrentRowChanged;

        public DataTable Data
        {
            get { return data; }
            set
            {
                data = value;
                if (value == null)
                    return;
                if (!value.Columns.Contains("RowState"))
                    value.Columns.Add("RowState", typeof(string));
                value.DefaultView.RowFilter = InitRowFilter;
            }
        }

        public State InsertState { get { return HandleMode == Sylelin.UI.Controls.HandleMode.MODIFY ? State.Add : State.Insert; } }
        public State ModifyState { get { return HandleMode == Sylelin.UI.Controls.HandleMode.MODIFY ? State.Update : State.Modify; } }
        public State DeleteState { get { return HandleMode == Sylelin.UI.Controls.HandleMode.MODIFY ? State.Delete : State.Deleted; } }

        public static bool IsInserted(string rowState) { return rowState == "Insert" || rowState == "Add"; }
        public static bool IsModified(string rowState) { return rowState == "Modify" || rowState == "Update"; }
        public static bool IsDeleted(string rowState) { return rowState == "Delete" || rowState == "Deleted"; }

        /// <summary>Returns at once while the grid is already ending an edit: under Mono an EndEdit from a CellValueChanged
        /// handler during the commit would commit again, without end.</summary>
        public new bool EndEdit()
        {
            return endingEdit || base.EndEdit();
        }

        public DataRowView CurrentDataRow
        {
            get { return CurrentRow == null ? null : CurrentRow.DataBoundItem as DataRowView; }
        }

        public void BeforeBatchInsert()
        {
            BatchInsert = true;
        }

        public void AfterBatchInsert()
        {
            BatchInsert = false;
            if (Rows.Count > 0)
                SelectRow(Rows.Count - 1);
        }

        /// <summary>Adds a new row to the data and, outside a batch, makes it current and raises AfterInsert.</summary>
        public DataRow InsertRow()
        {
            DataRow row = Data.NewRow();
            row["RowState"] = InsertState.ToString();
            Data.Rows.Add(row);
            GridState = ModifyState;
            if (!BatchInsert)
            {
                int index = IndexOf(row);
                if (index >= 0)
                    SelectRow(index);
                if (AfterInsert != null)
                    AfterInsert();
            }
            return row;
        }

        public int IndexOf(DataRow row)
        {
            for (int i = 0; i < Rows.Count; i++)
            {
                DataRowView view = Rows[i].DataBoundItem as DataRowView;
                if (view != null && view.Row == row)
                    return i;
            }
            return -1;
        }

        public void SelectRow(int index)
        {
            foreach (DataGridViewColumn c in Columns)
            {
                if (c.Visible)
                {
                    try { CurrentCell = Rows[index].Cells[c.Index]; }
                    catch (InvalidOperationException) { }
                    return;
                }
            }
        }

        /// <summary>Marks the current row deleted; a false BeforeDelete cancels.</summary>
        public void DeleteRow()
        {
            if (CurrentRow == null)
                return;
            MarkDeleted(new DataGridViewRow[] { CurrentRow });
        }

        public void DeleteSelectedRows()
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow r in SelectedRows)
                rows.Add(r);
            if (rows.Count == 0 && CurrentRow != null)
                rows.Add(CurrentRow);
            if (rows.Count > 0)
                MarkDeleted(rows.ToArray());
        }

        private void MarkDeleted(DataGridViewRow[] rows)
        {
            if (BeforeDelete != null && !BeforeDelete())
                return;
            List<DataRowView> views = new List<DataRowView>();
            foreach (DataGridViewRow r in rows)
                if (r.DataBoundItem is DataRowView)
                    views.Add((DataRowView)r.DataBoundItem);
            foreach (DataRowView v in views)
            {
                v.Row["RowState"] = DeleteState.ToString();
                v.Row.EndEdit();
            }
            GridState = ModifyState;
            if (AfterDelete != null)
                AfterDelete();
        }

        /// <summary>An edited cell marks its row modified before the form's handlers see the change.</summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (!Loading && e.RowIndex >= 0 && e.RowIndex < Rows.Count)
            {
                DataRowView view = Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (view != null && view.Row.RowState != DataRowState.Detached && view.Row["RowState"].ToString() == "")
                {
                    view.Row["RowState"] = ModifyState.ToString();
                    GridState = ModifyState;
                }
            }
            bool ending = endingEdit;
            endingEdit |= IsCurrentCellInEditMode;
            try { base.OnCellValueChanged(e); }
            finally { endingEdit = ending; }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            int index = CurrentRow == null ? -1 : CurrentRow.Index;
            if (index != lastRowIndex)
            {
                lastRowIndex = index;
                if (CurrentRowChanged != null)
                    CurrentRowChanged();
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            PanCheckBoxCell cell = e.RowIndex < 0 || e.ColumnIndex < 0 || e.Handled ? null : Rows[e.RowIndex].Cells[e.ColumnIndex] as PanCheckBoxCell;
            if (cell == null)
                return;
            e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
            ControlPaint.DrawCheckBox(e.Graphics, e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2, 13, 13,
                cell.IsTrue(e.Value) ? ButtonState.Checked : ButtonState.Normal);
            e.Handled = true;
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }
    }

    /// <summary>A grid over the rows of an entity, with columns built from a UI type.</summary>
    public class PanEntityDataGridView : PanDataGridViewBase
    {
        private bool allowEdit;

        public PanEntityDataGridView()
        {
            ValidateBeforeSave = true;
            RetrieveAfterSave = true;
            AllowEdit = true;
            Condition = "";
            SqlCondition = "";
        }

        public string UiType { get; set; }
        public string Entity { get; set; }
        /// <summary>XML condition: each child element is a [field] = value test.</summary>
        public string Condition { get; set; }
        /// <summary>Given SQL appended to the condition.</summary>
        public string SqlCondition { get; set; }
        public bool ValidateBeforeSave { get; set; }
        public bool RetrieveAfterSave { get; set; }
        /// <summary>False makes every column read-only (the form may then open single columns again); true gives the
        /// columns back their fields' ReadOnly.</summary>
        public bool AllowEdit
        {
            get { return allowEdit; }
            set
            {
                allowEdit = value;
                foreach (DataGridViewColumn c in Columns)
                    c.ReadOnly = !value || (c.Tag is XmlElement && ((XmlElement)c.Tag).GetAttribute("ReadOnly") == "1");
            }
        }
        public bool AllowSorting { get; set; }
        public bool NeedPage { get; set; }
        public int CurrentPage { get; set; }
        public int PageCountCached { get; set; }
        public int PageRowCount { get; set; }
        public string JoinSql { get; set; }
        public string RefFunction { get; set; }
        public string SortList { get; set; }
        public string StyleXml { get; set; }
        public string SysStyleXml { get; set; }

        public string KeyColumn { get { return AppServer.KeyColumn(Entity); } }

        /// <summary>Builds the columns and an empty data table from the UI type.</summary>
        public void BuildStyle()
        {
            XmlElement type = UiTypeConfig.Get(UiType);
            if (string.IsNullOrEmpty(Entity))
                Entity = type.GetAttribute("Entity");
            Columns.Clear();
            DataTable table = Data ?? new DataTable(Entity);
            foreach (XmlElement field in UiTypeConfig.Fields(UiType))
            {
                string name = field.GetAttribute("Name");
                if (!table.Columns.Contains(name))
                    table.Columns.Add(name, typeof(string));
                if (field.HasAttribute("Default"))
                    table.Columns[name].DefaultValue = field.GetAttribute("Default");
                Columns.Add(CreateColumn(field));
            }
            if (!string.IsNullOrEmpty(Entity))
                foreach (DataRow info in AppServer.TableInfo(Entity).Rows)
                    if (!table.Columns.Contains(info["name"].ToString()))
                        table.Columns.Add(info["name"].ToString(), typeof(string));
            Data = table;
            DataSource = table.DefaultView;
        }

        private DataGridViewColumn CreateColumn(XmlElement field)
        {
            string name = field.GetAttribute("Name");
            DataGridViewColumn column;
            switch (field.GetAttribute("Kind"))
            {
                case "check":
                    DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn { CellTemplate = new PanCheckBoxCell() };
                    check.TrueValue = field.HasAttribute("TrueValue") ? field.GetAttribute("TrueValue") : "1";
                    check.FalseValue = field.HasAttribute("FalseValue") ? field.GetAttribute("FalseValue") : "0";
                    column = check;
                    break;
                case "combo":
                    DataGridViewComboBoxColumn combo = new DataGridViewComboBoxColumn();
                    combo.DataSource = PanCardBase.ComboItems(field);
                    combo.ValueMember = "Value";
                    combo.DisplayMember = "Text";
                    combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    column = combo;
                    break;
                case "link":
                    column = new PanLinkControl();
                    break;
                default:
                    column = new DataGridViewTextBoxColumn();
                    break;
            }
            column.Name = ColumnNamePrefix + BaseControlPubClass.FormatColumnName(name);
            column.DataPropertyName = name;
            column.HeaderText = field.HasAttribute("Caption") ? field.GetAttribute("Caption") : name;
            column.Tag = field;
            column.Visible = field.GetAttribute("Visible") != "0";
            column.ReadOnly = field.GetAttribute("ReadOnly") == "1";
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            return column;
        }

        /// <summary>Loads the entity's rows that meet Condition and SqlCondition.</summary>
        public void BindData()
        {
            if (Data == null)
                BuildStyle();
            XmlDocument condition = new XmlDocument();
            condition.LoadXml("<Condition>" + Condition + "</Condition>");
            DataTable rows = AppServer.SelectEntity(Entity, condition.DocumentElement, SqlCondition);
            Loading = true;
            try
            {
                Data.Rows.Clear();
                foreach (DataRow r in rows.Rows)
                {
                    DataRow row = Data.NewRow();
                    foreach (DataColumn c in rows.Columns)
                        if (Data.Columns.Contains(c.ColumnName))
                            row[c.ColumnName] = r[c];
                    Data.Rows.Add(row);
                }
                Data.AcceptChanges();
                Data.DefaultView.RowFilter = InitRowFilter;
                if (DataSource != Data.DefaultView)
                    DataSource = Data.DefaultView;
            }
            finally
            {
                Loading = false;
            }
            GridState = State.Browse;
        }

        /// <summary>Writes the pending rows (by RowState) to the entity.</summary>
        public bool SaveRow()
        {
            if (ValidateBeforeSave)
                EndEdit();
            AppServer.InTransaction(delegate { SaveRows(null); });
            if (RetrieveAfterSave)
                BindData();
            return true;
        }

        /// <summary>Writes one grid row, as an update unless it is new or deleted.</summary>
        public bool SaveRow(DataGridViewRow gridRow)
        {
            EndEdit();
            DataRowView view = gridRow.DataBoundItem as DataRowView;
            if (view == null)
                return false;
            if (view.Row["RowState"].ToString() == "")
                view.Row["RowState"] = ModifyState.ToString();
            SaveDataRow(view.Row);
            view.Row.AcceptChanges();
            return true;
        }

        /// <summary>Saves every pending row; new rows get their key and, when given, the link field.</summary>
        public void SaveRows(Action<DataRow> beforeInsert)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow r in Data.Rows)
                if (r.RowState != DataRowState.Deleted)
                    rows.Add(r);
            foreach (DataRow row in rows)
            {
                if (beforeInsert != null && IsInserted(row["RowState"].ToString()))
                    beforeInsert(row);
                SaveDataRow(row);
            }
            Data.AcceptChanges();
            GridState = State.Browse;
        }

        private void SaveDataRow(DataRow row)
        {
            string state = row["RowState"].ToString();
            string key = KeyColumn;
            if (IsDeleted(state))
            {
                if (Data.Columns.Contains(key) && row[key].ToString() != "" && row[key].ToString() != "0")
                    AppServer.DeleteRow(Entity, row[key].ToString());
                row.Delete();
                return;
            }
            if (!IsInserted(state) && !IsModified(state))
                return;
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (DataColumn c in Data.Columns)
                values[c.ColumnName] = row[c];
            if (IsInserted(state))
                values[key] = null;
            long id = AppServer.SaveRow(Entity, values);
            Loading = true;
            try
            {
                if (Data.Columns.Contains(key))
                    row[key] = id.ToString();
                row["RowState"] = DBNull.Value;
            }
            finally
            {
                Loading = false;
            }
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || ReadOnly || Columns[e.ColumnIndex].ReadOnly)
                return;
            DataRowView view = Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (view == null)
                return;
            // The double-click's second click has put the cell into editing: the edit ends before a pick writes the cell.
            EndEdit();
            if (Columns[e.ColumnIndex] is PanLinkControl)
            {
                ((PanLinkControl)Columns[e.ColumnIndex]).Pick(this, e.RowIndex);
                return;
            }
            int row = e.RowIndex;
            UiTypeConfig.Lookup(Columns[e.ColumnIndex].Tag as XmlNode, delegate (string field, string value)
            {
                string column = ColumnNamePrefix + BaseControlPubClass.FormatColumnName(field);
                if (Columns.Contains(column))
                    Rows[row].Cells[column].Value = value;
                else
                    view[field] = value;
            });
            EndEdit();
        }
    }

    /// <summary>A check box over a text value: ticked when it is the TrueValue (or "1" / "True"); a click writes TrueValue or
    /// FalseValue. The grid paints it (Mono's own check box cell paints only bool values).</summary>
    public class PanCheckBoxCell : DataGridViewCheckBoxCell
    {
        public bool IsTrue(object value)
        {
            string text = value == null ? "" : value.ToString();
            return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase) || (TrueValue != null && text == TrueValue.ToString());
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter,
            System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return IsTrue(value);
        }

        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            if (!ReadOnly)
                Value = IsTrue(Value) ? (FalseValue ?? "0") : (TrueValue ?? "1");
        }

        /// <summary>While the cell is edited (a click on the current cell), the editing value is its current state, so that the
        /// commit keeps what the click set.</summary>
        public override object GetEditingCellFormattedValue(DataGridViewDataErrorContexts context)
        {
            return IsTrue(Value);
        }

        /// <summary>A ticked box parses back to TrueValue, an unticked one to FalseValue.</summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter,
            System.ComponentModel.TypeConverter valueTypeConverter)
        {
            return true.Equals(formattedValue) ? (TrueValue ?? "1") : (FalseValue ?? "0");
        }
    }
}
