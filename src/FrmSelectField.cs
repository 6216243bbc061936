/*
 * Builds a list of records and a set of ticked fields, then gives them to the caller as two tables
 * keyed by each record's OID text. OnLoad loads the field list once, from the XiMapABMToXi rows of
 * the matching entity flagged used and visible. Records come from repeated picks through the
 * selection helper and are never added twice. Accept needs at least one record, gives every record
 * the same comma-joined field list, and closes with OK. type must be set before the form loads,
 * because the entity, the pick dialog and the messages all depend on it.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Sylelin.UI;
using Sylelin.UI.Controls;

namespace BeldaNia.UI.Disposal
{
    /// <summary>
    /// Chooses the records (type "a" assets, "e" equipment) and the fields of the XiMapABMToXi mapping an
    /// information change will set. On OK, Asset_Field maps each record's OID to its fields ("field,field")
    /// and htAsset maps it to the record's number.
    /// </summary>
    public class FrmSelectField : Form
    {
        /// <summary>
        /// Only "e" selects equipment; any other value, not just "a", is treated as assets.
        /// </summary>
        public string type = "a";
        public Hashtable Asset_Field;
        public Hashtable htAsset;

        public readonly DataGridView gridRecords = new DataGridView();
        public readonly CheckedListBox listFields = new CheckedListBox();
        /// <summary>
        /// All three columns hold text, so an OID is stored as its string form.
        /// </summary>
        private readonly DataTable records = new DataTable();

        public FrmSelectField()
        {
            Text = "选择变更字段";
            Size = new Size(620, 460);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            records.Columns.Add("OID");
            records.Columns.Add("No");
            records.Columns.Add("Name");
            gridRecords.Dock = DockStyle.Fill;
            gridRecords.ReadOnly = true;
            gridRecords.AllowUserToAddRows = false;
            gridRecords.DataSource = records;
            listFields.Dock = DockStyle.Right;
            listFields.Width = 220;
            listFields.CheckOnClick = true;
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 34 };
            Button pick = new Button { Text = "选择数据(&S)", Location = new Point(8, 5), Width = 100 };
            pick.Click += delegate { PickRecords(); };
            Button ok = new Button { Text = "确定(&O)", Location = new Point(420, 5) };
            ok.Click += delegate { Accept(); };
            Button cancel = new Button { Text = "取消(&C)", Location = new Point(510, 5), DialogResult = DialogResult.Cancel };
            buttons.Controls.AddRange(new Control[] { pick, ok, cancel });
            Controls.Add(gridRecords);
            Controls.Add(listFields);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        private string Entity
        {
            get { return type == "e" ? "PMSAP_EQUI" : "AMSAP_ANLA"; }
        }

        protected override void OnLoad(EventArgs e)
        {
            foreach (XmlNode field in PubClass.sendInfo("公用控件.取实体数据", "<EntityID>XiMapABMToXi</EntityID><Condition><entity>" + Entity + "</entity><is_used>1</is_used><visible>1</visible></Condition>").ChildNodes)
                listFields.Items.Add(field.SelectSingleNode("Name").InnerText);
            base.OnLoad(e);
        }

        /// <summary>Adds picked assets or equipment to the records (each once).</summary>
        public void PickRecords()
        {
            // A null answer leaves the record list unchanged.
            DataSelectionResultCollection picked = DataSelectionHelper.GetDataSelectionResult(type == "e" ? "设备" : "资产", null);
            if (picked == null)
                return;
            foreach (DataSelectionResult p in picked)
                if (records.Select("OID = '" + p.OID + "'").Length == 0)
                    records.Rows.Add(p.OID.ToString(), p.No, p.Name);
        }

        private void Accept()
        {
            // The record list must not be empty. Ticked fields are not required: with none ticked,
            // every record gets an empty field list.
            if (records.Rows.Count == 0)
            {
                MessageBox.Show("请选择要变更的" + (type == "e" ? "设备" : "资产") + "!", "提示信息");
                return;
            }
            ArrayList fields = new ArrayList();
            foreach (object f in listFields.CheckedItems)
                fields.Add(f.ToString());
            // Example: ticking fields X and Y, in that order in the list, gives "X,Y" for every
            // record.
            string fieldList = string.Join(",", (string[])fields.ToArray(typeof(string)));
            // Both tables are built fresh on every accept, so they hold exactly the records in the
            // grid at that moment.
            Asset_Field = new Hashtable();
            htAsset = new Hashtable();
            foreach (DataRow r in records.Rows)
            {
                // The keys are OID strings, not numbers, so the caller must look them up by text.
                Asset_Field[r["OID"].ToString()] = fieldList;
                htAsset[r["OID"].ToString()] = r["No"].ToString();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
