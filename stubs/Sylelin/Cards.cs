// Stand-in for the outside framework (see README): cards that show one row of an entity.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Sylelin.UI.Controls
{
    public class PanCardBase : Panel
    {
        private const int CellWidth = 270, RowHeight = 28;
        protected readonly List<XmlElement> fields = new List<XmlElement>();
        private DataRow row;

        public PanCardBase()
        {
            AutoScroll = true;
            CardControlNamePrefix = "Edit";
            CardState = State.Browse;
        }

        public string CardControlNamePrefix { get; set; }
        /// <summary>Where the field controls end (item grids go below).</summary>
        public int FieldsBottom { get; private set; }
        public State CardState { get; set; }
        /// <summary>True while the card loads a row into its controls.</summary>
        public bool IsBinding { get; set; }
        public DataRow CurrentDataRow { get { return row; } }

        public static DataTable ComboItems(XmlElement field)
        {
            DataTable items = new DataTable();
            items.Columns.Add("Value");
            items.Columns.Add("Text");
            foreach (string pair in field.GetAttribute("Items").Split(';'))
                if (pair != "")
                    items.Rows.Add(pair.Split('=')[0], pair.Contains("=") ? pair.Substring(pair.IndexOf('=') + 1) : pair);
            return items;
        }

        /// <summary>Creates a label and a control (and a Help button for a lookup) per visible field.</summary>
        public void BuildFields(string uiType)
        {
            Controls.Clear();
            fields.Clear();
            int index = 0, top = 8;
            foreach (XmlElement field in UiTypeConfig.Fields(uiType))
            {
                fields.Add(field);
                if (field.GetAttribute("Visible") == "0")
                    continue;
                string name = field.GetAttribute("Name");
                int x = 8 + (index % 3) * CellWidth, y = top + (index / 3) * RowHeight;
                Controls.Add(new Label { Text = field.HasAttribute("Caption") ? field.GetAttribute("Caption") : name, Location = new Point(x, y + 4), Size = new Size(90, 18) });
                Control control;
                switch (field.GetAttribute("Kind"))
                {
                    case "check":
                        CheckBox check = new CheckBox();
                        check.CheckedChanged += delegate { ControlChanged(field); };
                        control = check;
                        break;
                    case "combo":
                        ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text", ValueMember = "Value" };
                        combo.DataSource = ComboItems(field);
                        combo.SelectedIndexChanged += delegate { ControlChanged(field); };
                        control = combo;
                        break;
                    default:
                        TextBox text = new TextBox();
                        text.TextChanged += delegate { ControlChanged(field); };
                        control = text;
                        break;
                }
                control.Name = CardControlNamePrefix + name;
                control.Tag = field;
                control.Location = new Point(x + 92, y);
                control.Size = new Size(field.SelectSingleNode("Helper") == null ? 150 : 126, 22);
                Controls.Add(control);
                if (field.SelectSingleNode("Helper") != null)
                {
                    Button help = new Button { Name = "Help" + name, Text = "…", Location = new Point(x + 220, y), Size = new Size(24, 22), Tag = field.CloneNode(true) };
                    help.Click += delegate { HelpClicked(help); };
                    Controls.Add(help);
                }
                index++;
            }
            FieldsBottom = top + ((index + 2) / 3) * RowHeight + 8;
            SetControlsEnabled(false);
        }

        private void HelpClicked(Button help)
        {
            if (row == null || !help.Enabled)
                return;
            UiTypeConfig.Lookup((XmlNode)help.Tag, SetValueByName);
        }

        private void ControlChanged(XmlElement field)
        {
            if (IsBinding || row == null)
                return;
            string name = field.GetAttribute("Name");
            string value = ReadControl(FindControlByName(name), field);
            if (row[name].ToString() == value)
                return;
            row[name] = value;
            if (row["RowState"].ToString() == "")
                row["RowState"] = State.Modify.ToString();
        }

        private static string ReadControl(Control c, XmlElement field)
        {
            if (c is CheckBox)
                return ((CheckBox)c).Checked ? (field.HasAttribute("TrueValue") ? field.GetAttribute("TrueValue") : "1") : (field.HasAttribute("FalseValue") ? field.GetAttribute("FalseValue") : "0");
            if (c is ComboBox)
                return ((ComboBox)c).SelectedValue == null ? "" : ((ComboBox)c).SelectedValue.ToString();
            return c.Text;
        }

        private void WriteControl(Control c, XmlElement field, string value)
        {
            if (c is CheckBox)
                ((CheckBox)c).Checked = value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) || (field.HasAttribute("TrueValue") && value == field.GetAttribute("TrueValue"));
            else if (c is ComboBox)
            {
                if (value == "")
                    ((ComboBox)c).SelectedIndex = -1;
                else
                    ((ComboBox)c).SelectedValue = value;
            }
            else
                c.Text = value;
        }

        /// <summary>Shows the row in the controls (IsBinding while it loads).</summary>
        public void BindRow(DataRow dataRow)
        {
            row = dataRow;
            IsBinding = true;
            try
            {
                foreach (XmlElement field in fields)
                {
                    Control c = FindControlByName(field.GetAttribute("Name"));
                    if (c != null)
                        WriteControl(c, field, dataRow == null || !dataRow.Table.Columns.Contains(field.GetAttribute("Name")) ? "" : dataRow[field.GetAttribute("Name")].ToString());
                }
            }
            finally
            {
                IsBinding = false;
            }
        }

        public Control FindControlByName(string name)
        {
            return PubClass.FindControl(this, CardControlNamePrefix + name);
        }

        public string GetValueByName(string name)
        {
            if (row != null)
                return row[name] == DBNull.Value ? "" : row[name].ToString();
            Control c = FindControlByName(name);
            return c == null ? "" : ReadControl(c, (XmlElement)c.Tag);
        }

        public string GetTextByName(string name)
        {
            Control c = FindControlByName(name);
            return c == null ? GetValueByName(name) : c.Text;
        }

        /// <summary>Writes the value into the row and its control; the control's own change events fire. Writes made
        /// while the card loads a row (by change handlers) are not edits and are dropped.</summary>
        public void SetValueByName(string name, string value)
        {
            if (IsBinding)
                return;
            if (row != null)
            {
                row[name] = value;
                if (row["RowState"].ToString() == "")
                    row["RowState"] = State.Modify.ToString();
            }
            Control c = FindControlByName(name);
            if (c != null)
                WriteControl(c, (XmlElement)c.Tag, value ?? "");
        }

        /// <summary>Editable fields become editable (read-only ones never do); lookups follow.</summary>
        public virtual void SetControlsEnabled(bool enabled)
        {
            foreach (Control c in Controls)
            {
                XmlElement field = c.Tag as XmlElement;
                if (field == null || c is Label)
                    continue;
                bool editable = enabled && field.GetAttribute("ReadOnly") != "1";
                if (c is TextBox)
                    ((TextBox)c).ReadOnly = !editable;
                else
                    c.Enabled = editable;
            }
        }
    }

    /// <summary>The card of a PanRelGradeDict: the header fields above the item grids.</summary>
    public class PanRefGradeDictCard : PanCardBase
    {
    }

    /// <summary>A stand-alone card built from a UI type over one row of Data (a new row when Data is null).</summary>
    public class PanCard : PanCardBase
    {
        public PanCard()
        {
            CurrentRowIndex = -1;
            RetrieveAfterSave = true;
        }

        public string UiType { get; set; }
        public string Entity { get; set; }
        public string StyleXml { get; set; }
        public string CardTitle { get; set; }
        public int CurrentRowIndex { get; set; }
        public DataTable Data { get; set; }
        public bool RetrieveAfterSave { get; set; }
        /// <summary>Given SQL that picks the rows BindData loads.</summary>
        public string SqlCondition { get; set; }

        /// <summary>Loads the entity's rows that meet SqlCondition and shows the first.</summary>
        public void BindData()
        {
            Data = AppServer.SelectEntity(Entity, null, SqlCondition);
            CurrentRowIndex = 0;
            BuildStyle();
        }

        public void BuildStyle()
        {
            BuildFields(UiType);
            if (Data == null)
            {
                Data = new DataTable();
                Data.Columns.Add("RowState");
                Data.Rows.Add(Data.NewRow());
                CurrentRowIndex = 0;
            }
            foreach (XmlElement field in fields)
                if (!Data.Columns.Contains(field.GetAttribute("Name")))
                    Data.Columns.Add(field.GetAttribute("Name"));
            if (!Data.Columns.Contains("RowState"))
                Data.Columns.Add("RowState");
            BindRow(CurrentRowIndex >= 0 && CurrentRowIndex < Data.Rows.Count ? Data.Rows[CurrentRowIndex] : null);
        }
    }
}
