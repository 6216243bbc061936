// Stand-in for the outside framework (see README): pick lists over the selections of
// src/Config/selections.xml, lookups that answer from them, and typed value entry.
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Sylelin.UI.Controls
{
    public class DataSelectionResult
    {
        public long OID;
        public string No;
        public string Name;
        public object Tag;
    }

    public class DataSelectionResultCollection : ArrayList
    {
        public new DataSelectionResult this[int index]
        {
            get { return (DataSelectionResult)base[index]; }
            set { base[index] = value; }
        }
    }

    public static class DataSelectionHelper
    {
        private static XmlDocument selections;

        private static XmlElement Selection(string name)
        {
            if (selections == null)
            {
                XmlDocument read = new XmlDocument();
                read.Load(Path.Combine(AppServer.ConfigDir, "selections.xml"));
                selections = read;
            }
            foreach (XmlElement s in selections.DocumentElement.SelectNodes("selection"))
                if (s.GetAttribute("Name") == name)
                    return s;
            throw new ArgumentException("未定义的数据选择: " + name);
        }

        /// <summary>The rows of a selection; the caller's filter is given SQL ("and ..." or a whole expression).</summary>
        public static DataTable Query(string name, string filter)
        {
            string sql = Selection(name).InnerText.Trim();
            filter = XmlUtil.UnformatXmlText(filter ?? "").Trim();
            if (filter != "")
            {
                string lower = filter.ToLower();
                sql += lower.StartsWith("and ") || lower.StartsWith("or ") ? " " + filter : " and (" + filter + ")";
            }
            return AppServer.Query(sql);
        }

        public static DataSelectionResultCollection GetDataSelectionResult(string name)
        {
            return GetDataSelectionResult(name, null, true);
        }

        public static DataSelectionResultCollection GetDataSelectionResult(string name, string filter)
        {
            return GetDataSelectionResult(name, filter, true);
        }

        /// <summary>Opens the pick list; multiSelect false lets the user pick one row. Null on cancel.</summary>
        public static DataSelectionResultCollection GetDataSelectionResult(string name, string filter, bool multiSelect)
        {
            using (DataSelectionForm form = new DataSelectionForm(Selection(name).GetAttribute("Caption"), Query(name, filter), multiSelect))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return null;
                return form.Result;
            }
        }
    }

    /// <summary>The pick list dialog: the selection's rows, a text filter, OK and Cancel.</summary>
    public class DataSelectionForm : Form
    {
        public readonly DataGridView Grid = new DataGridView();
        public readonly TextBox FilterBox = new TextBox();
        private readonly DataTable rows;

        public DataSelectionForm(string caption, DataTable rows, bool multiSelect)
        {
            this.rows = rows;
            Text = string.IsNullOrEmpty(caption) ? "数据选择" : caption;
            Size = new Size(760, 480);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Panel top = new Panel { Dock = DockStyle.Top, Height = 30 };
            top.Controls.Add(new Label { Text = "查找:", Location = new Point(6, 8), AutoSize = true });
            FilterBox.Location = new Point(50, 4);
            FilterBox.Width = 300;
            FilterBox.TextChanged += delegate { ApplyFilter(); };
            top.Controls.Add(FilterBox);
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button ok = new Button { Text = "确定(&O)", Location = new Point(560, 6), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "取消(&C)", Location = new Point(650, 6), DialogResult = DialogResult.Cancel };
            bottom.Controls.Add(ok);
            bottom.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Grid.Dock = DockStyle.Fill;
            Grid.ReadOnly = true;
            Grid.AllowUserToAddRows = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.MultiSelect = multiSelect;
            Grid.DataSource = rows.DefaultView;
            Grid.CellDoubleClick += delegate (object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) { DialogResult = DialogResult.OK; } };
            Controls.Add(Grid);
            Controls.Add(top);
            Controls.Add(bottom);
        }

        private void ApplyFilter()
        {
            string text = FilterBox.Text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            string filter = "";
            if (text != "")
                foreach (DataColumn c in rows.Columns)
                    filter += (filter == "" ? "" : " or ") + "[" + c.ColumnName.Replace("]", "\\]") + "] like '%" + text + "%'";
            rows.DefaultView.RowFilter = filter;
        }

        /// <summary>The selected rows (the current row when none is selected).</summary>
        public DataSelectionResultCollection Result
        {
            get
            {
                DataSelectionResultCollection result = new DataSelectionResultCollection();
                ArrayList picked = new ArrayList();
                foreach (DataGridViewRow r in Grid.SelectedRows)
                    picked.Add(r);
                if (picked.Count == 0 && Grid.CurrentRow != null)
                    picked.Add(Grid.CurrentRow);
                picked.Sort(new RowIndexComparer());
                foreach (DataGridViewRow r in picked)
                {
                    DataRowView view = (DataRowView)r.DataBoundItem;
                    DataSelectionResult item = new DataSelectionResult();
                    long oid;
                    if (rows.Columns.Contains("OID") && long.TryParse(view["OID"].ToString(), out oid))
                        item.OID = oid;
                    item.No = rows.Columns.Contains("No") ? view["No"].ToString() : "";
                    item.Name = rows.Columns.Contains("Name") ? view["Name"].ToString() : "";
                    item.Tag = view;
                    result.Add(item);
                }
                return result.Count == 0 ? null : result;
            }
        }

        private class RowIndexComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                return ((DataGridViewRow)x).Index.CompareTo(((DataGridViewRow)y).Index);
            }
        }
    }

    public static class GroupHelper
    {
        /// <summary>True when the selection named by group (its part before ':') has a row whose column equals value under where.</summary>
        public static bool ExistByWhere(string group, string value, string column, string where)
        {
            DataTable rows = DataSelectionHelper.Query(group.Split(':')[0], where);
            foreach (DataRow r in rows.Rows)
                if (r[column].ToString() == value)
                    return true;
            return false;
        }
    }

    /// <summary>Typed value entry: DataType date, int, decimal, bool or text; DataResult holds the entered value.</summary>
    public class FormDataHelper : Form
    {
        private readonly TextBox textBox = new TextBox();
        private readonly DateTimePicker datePicker = new DateTimePicker();
        private readonly CheckBox checkBox = new CheckBox();

        public string DataType { get; set; }
        public string DataValue { get; set; }
        public string DataResult { get; set; }

        public FormDataHelper()
        {
            Text = "数据录入";
            Size = new Size(320, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            foreach (Control c in new Control[] { textBox, datePicker, checkBox })
            {
                c.Location = new Point(12, 14);
                c.Width = 280;
                Controls.Add(c);
            }
            datePicker.Format = DateTimePickerFormat.Custom;
            datePicker.CustomFormat = "yyyy-MM-dd";
            Button ok = new Button { Text = "确定(&O)", Location = new Point(130, 56) };
            Button cancel = new Button { Text = "取消(&C)", Location = new Point(215, 56), DialogResult = DialogResult.Cancel };
            ok.Click += delegate { Accept(); };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            string type = (DataType ?? "").ToLower();
            datePicker.Visible = type == "date";
            checkBox.Visible = type == "bool";
            textBox.Visible = !datePicker.Visible && !checkBox.Visible;
            DateTime date;
            if (datePicker.Visible && DateTime.TryParse(DataValue, out date))
                datePicker.Value = date;
            checkBox.Checked = DataValue == "1" || DataValue == "X" || string.Equals(DataValue, "true", StringComparison.OrdinalIgnoreCase);
            textBox.Text = DataValue ?? "";
            base.OnLoad(e);
        }

        /// <summary>Takes the entered value; a text that does not fit an int or decimal type is refused.</summary>
        public void Accept()
        {
            string type = (DataType ?? "").ToLower();
            if (type == "date")
                DataResult = datePicker.Value.ToString("yyyy-MM-dd");
            else if (type == "bool")
                DataResult = checkBox.Checked ? "1" : "0";
            else if ((type == "int" && !long.TryParse(textBox.Text, out _)) || (type == "decimal" && !decimal.TryParse(textBox.Text, out _)))
            {
                MessageBox.Show("请输入" + (type == "int" ? "整数" : "数值") + "!", "提示信息");
                return;
            }
            else
                DataResult = textBox.Text;
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>The file column of attachment grids: a picked file is copied into the attachments folder
    /// (setting AttachmentDir) under Dir, named with Prefix; the row keeps the stored name.</summary>
    public class PanLinkControl : DataGridViewTextBoxColumn
    {
        public static string Filter = "";
        public static string Dir = "";
        public static string Prefix = "";

        public void Pick(DataGridView grid, int rowIndex)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = string.IsNullOrEmpty(Filter) ? "所有文件(*.*)|*.*" : Filter;
                if (dialog.ShowDialog() == DialogResult.OK)
                    Attach(grid, rowIndex, dialog.FileName);
            }
        }

        public void Attach(DataGridView grid, int rowIndex, string file)
        {
            grid.Rows[rowIndex].Cells[Index].Value = Store(file);
        }

        /// <summary>Copies the file into the attachments folder; returns its stored name (Dir/Prefix_time_name).</summary>
        public static string Store(string file)
        {
            string folder = Path.Combine(Path.Combine(AppServer.BaseDir, PubClass.GetConfig("AttachmentDir")), Dir);
            Directory.CreateDirectory(folder);
            string name = Prefix + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Path.GetFileName(file);
            File.Copy(file, Path.Combine(folder, name));
            return string.IsNullOrEmpty(Dir) ? name : Dir + "/" + name;
        }
    }
}
