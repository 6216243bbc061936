/*
 * Windows Forms document form for barcode print requests: a header card held by panRelGradeDict1
 * plus item rows in ItemGrid, one per check barcode. Toolbar buttons, tool strip items and menu
 * items all reduce their Tag to a lower-case code and route it through DoOperation. Selecting data
 * first makes the header editable and requires an applying department, then copies chosen asset
 * rows into ItemGrid while skipping barcodes already present. AfterInsert fills defaults on a new
 * header, and BeforeSave rejects an item grid that is empty or repeats a check barcode before
 * stamping the modifier fields.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using Sylelin.UI;
using Sylelin.UI.Controls;
using Sylelin.UI.Base;

namespace BeldaNia.UI.Disposal
{
    public partial class FrmAssetLabelPrintDoc : DocBase
    {
        public FrmAssetLabelPrintDoc()
        {
            InitializeComponent();
        }
        private void toolBar_DisposalDoc_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Buttons without a Tag are ignored, so ToString is never called on null.
            if (e.Button.Tag == null) return;
            this.DoOperation(e.Button.Tag.ToString().ToLower());
        }
        private void menuItem_Click(object sender, EventArgs e)
        {
            // The Tag is lower-cased here, so a Tag of "SelectAll" arrives as "selectall".
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }
        private void DoOperation(string operCode)
        {
            // Only "exit" and "selectasset" are handled; any other code passes through with no
            // action.
            switch (operCode)
            { 
                case "exit":
                    this.Close();
                    break;
                case "selectasset":
                    this.SelectData();
                    break;
            }
        }

        public override void SelectData()
        {
            // CheckDoc has side effects: it may insert or open the header for editing even when it
            // then returns false.
            if (this.ItemGrid == null || !CheckDoc()) return;
            // Picker rows whose check barcode is '0' are excluded from the choices.
            string strwhere = " [CHECKBARCODE]!='0'";

            DataSelectionResultCollection results = DataSelectionHelper.GetDataSelectionResult("条码", strwhere);
            if (results == null) return;
            // Every new item row is linked to the current header through its OID.
            string refID = panRelGradeDict1.GetValueByName("OID");
            foreach (DataSelectionResult result in results)
            {
                DataRowView dataRow = (DataRowView)result.Tag;
                // A picked barcode that already has an item row is skipped, and the loop moves on
                // to the next result.
                if (!this.AllowInsertAsset(dataRow["CHECKBARCODE"].ToString())) continue;

                DataRow newRow = this.ItemGrid.InsertRow();
                newRow["doc-OID"] = refID;
                // An OID of 0 marks the item row as not yet saved.
                newRow["OID"] = 0;
                // Source picker columns map to item columns under different names, for example
                // ANLN1 to asset-No and USEDEPT-OID to dept-OID.
                newRow["checkbarcode"] = dataRow["CHECKBARCODE"].ToString();
                newRow["asset-OID"] = dataRow["OID"].ToString();
                newRow["asset-No"] = dataRow["ANLN1"].ToString();
                newRow["asset-ANLN2"] = dataRow["ANLN2"].ToString();
                newRow["asset-Name"] = dataRow["TXT50"].ToString();
                newRow["asset_barcode"] = dataRow["BARCODE"].ToString();
                newRow["equi-OID"] = dataRow["EQUI_ID"].ToString();
                newRow["equi-No"] = dataRow["EQUNR"].ToString();
                newRow["equi-Name"] = dataRow["EQKTX"].ToString();
                newRow["equi_barcode"] = dataRow["EQUI_BARCODE"].ToString();
                newRow["kostl-OID"] = dataRow["KOSTL-OID"].ToString();
                newRow["kostl-No"] = dataRow["KOSTL-No"].ToString();
                newRow["kostl-Name"] = dataRow["KOSTL-Name"].ToString();
                newRow["dept-OID"] = dataRow["USEDEPT-OID"].ToString();
                newRow["dept-No"] = dataRow["USEDEPT-No"].ToString();
                newRow["dept-Name"] = dataRow["USEDEPT-Name"].ToString();
            }
        }

        private bool AllowInsertAsset(string checkbarcode)
        {
            // Filtering a copy made with ToTable leaves the grid's own DefaultView filter
            // untouched.
            DataView dataView = this.ItemGrid.Data.DefaultView.ToTable().DefaultView;
            dataView.RowFilter = "[checkbarcode] = " + checkbarcode;
            // Returns true only when no item row matches; with an existing row for 1001, a second
            // 1001 yields false.
            if (dataView.Count < 1) return true;
            return false;
        }

        private bool CheckDoc()
        {
            // With no header row a new one is inserted, and a header in Browse state is switched
            // to Modify, so item rows are always added to an editable header.
            if (this.panRelGradeDict1.panGridlRelGradeDict.Rows.Count <= 0)
                panRelGradeDict1.Insert();
            else
                if (panRelGradeDict1.panDictCard.CardState == State.Browse)
                    panRelGradeDict1.Modify();

            // An empty dept-No blocks selection until the user chooses an applying department.
            if (panRelGradeDict1.GetValueByName("dept-No") == "")
            {
                MessageBox.Show("请指定申请单位!", "提示信息");
                return false;
            }
            return true;
        }

        private void panRelGradeDict1_AfterInsert()
        {
            panRelGradeDict1.SetValueByName("creation_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetValueByName("creation_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetValueByName("creation_init-Name", AppGlobalVariable.g_UserName);
            // creation_date comes from the local clock, while app_date comes from the
            // application's g_CurrentDate.
            panRelGradeDict1.SetValueByName("creation_date", DateTime.Now.ToString("yyyy-MM-dd"));
            panRelGradeDict1.SetValueByName("app_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            panRelGradeDict1.SetValueByName("bukrs-OID", AppGlobalVariable.g_UserCorpID.ToString());
            panRelGradeDict1.SetValueByName("status", "1");
            panRelGradeDict1.SetValueByName("doc_type", "1");

            // When UserDeptIsDetail is false the department stays blank, so CheckDoc will stop
            // selection until one is entered.
            if (this.UserDeptIsDetail)
            {
                panRelGradeDict1.SetValueByName("dept-OID", AppGlobalVariable.g_UserDeptID);
                panRelGradeDict1.SetValueByName("dept-No", AppGlobalVariable.g_UserDeptNo);
                panRelGradeDict1.SetValueByName("dept-Name", AppGlobalVariable.g_UserDeptName);
            }
        }


        private bool panRelGradeDict1_BeforeSave()
        {

            // View mode saves with no validation.
            if (this.FunctionCate == FuncCate.View) return true;

            bool unique = true;

            // In Browse state nothing is checked and the method returns true.
            if (panRelGradeDict1.panDictCard.CardState != State.Browse)
            {
                PanEntityDataGridView grid = (PanEntityDataGridView)PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_1");



                // EndEdit commits a pending cell edit so that the checks below read its value.
                grid.EndEdit();
                if (grid.Rows.Count == 0)
                {
                    MessageBox.Show("至少要选择一个条码！", "提示信息");
                    return false;
                }
                else if (grid.RowCount > 0){

                    // Each pair of rows is compared once: for barcodes A, B, A the match is found
                    // at x = 0 and y = 2.
                    if (unique  &&  grid.RowCount  > 1)
                    {
                        for (int x = 0; x < grid.RowCount - 1; x++)
                        {
                            string barcode = grid.Rows[x].Cells["grid_1_checkbarcode"].Value.ToString();
                            for (int y = x + 1; y < grid.RowCount; y++)
                            {
                                string otherBarcode = grid.Rows[y].Cells["grid_1_checkbarcode"].Value.ToString();
                                if (barcode == otherBarcode)
                                {
                                    unique = false;
                                    // This break leaves only the inner loop. The outer loop keeps
                                    // running, but unique stays false.
                                    break;
                                }
                            }
                        }
                    }
                     if (!unique)
                    {
                        MessageBox.Show("单据行中盘点条码不允许重复!", "提示信息");
                        return false;
                    }
                    // Modifier fields are stamped only after the grid has passed both the empty
                    // check and the duplicate check.
                    panRelGradeDict1.SetValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
                    panRelGradeDict1.SetValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
                    panRelGradeDict1.SetValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
                    panRelGradeDict1.SetValueByName("modi_date", DateTime.Now.ToString("yyyy-MM-dd"));
                }
            }
            return unique;
        }

        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null) return;
            this.DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        private void FrmAssetLabelPrintDoc_Load(object sender, EventArgs e)
        {
            // The select-data menu item is shown only when the form is opened to add or modify a
            // document.
            this.menuItem_SelectData.Visible = this.FunctionCate == FuncCate.Modify || this.FunctionCate == FuncCate.Add;
            this.RefishSelfToolBar();
        }

    }
}
