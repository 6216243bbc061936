/*
 * Maintains a change document whose item rows pair an asset or equipment record with its values,
 * in one of two modes chosen by panRelGradeDict1.UiType. In the AssetInfoChangeDoc mode each row
 * names one field of a record and holds its current value in field_value and a proposed one in
 * new_field_value. In the other mode, SelectAsset copies a fixed set of asset columns into OLD_*
 * columns. Rows come in through SelectData, AppendField or AppendAsset, which read records and
 * field mappings through PubClass.sendInfo. Edits to new_field_value pass through
 * itemGrid_CellValueChanged, which normalizes and validates them against the cached mapInfo rows.
 * panRelGradeDict1_BeforeSave repeats the row and required-field checks over the whole grid before
 * a save.
 */
namespace BeldaNia.UI.Disposal

{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using Sylelin;
    using Sylelin.UI;
    using Sylelin.UI.Base;
    using Sylelin.UI.Controls;

    /// <summary>
    /// panRelGradeDict1, ItemGrid, DocHandle, FunctionCate and the other members used here without
    /// a declaration come from DocBase, since the class is not partial. The field set chosen in
    /// AppendField stays in htField, where AppendAsset reuses it until the document type changes.
    /// </summary>
    public class FrmAssetStatusChangeDoc :DocBase
    {
        /// <summary>
        /// Maps each record OID chosen in FrmSelectField to a comma-separated list of field names,
        /// as AppendField reads it. AppendAsset reuses the same map, and
        /// cmb_docType_SelectedIndexChanged sets it back to null.
        /// </summary>
        public Hashtable htField = null;
        public Hashtable htAsset = null;
        /// <summary>
        /// Re-entry guard for itemGrid_CellValueChanged. While it is true the handler returns at
        /// once, so the cell writes the handler makes itself are not validated a second time.
        /// </summary>
        bool valueChange = false;
        /// <summary>
        /// As a field initializer, this query runs when the form object is constructed, before the
        /// constructor body. It fetches the XiMapABMToXi mapping rows whose entity is AMSAP_ANLA.
        /// Each Item is read for Name, type, isobj, helper, filter, xiTemp_fieldNotNull and
        /// xiTemp_fieldLength by the small helpers below. The lookups in BeforeSave and
        /// itemGrid_CellValueChanged use only this cached copy.
        /// </summary>
        XmlNode mapInfo = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>XiMapABMToXi</EntityID><Condition><entity>AMSAP_ANLA</entity></Condition>");
        #region 设计
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip_Dict;
        private ToolStripButton toolStripButton_Append;
        private ToolStripButton toolStripButtonAsset;
        private PanMenuStrip mainMenu_DisposalDoc;
        private ToolStripMenuItem 操作ToolStripMenuItem;
        private ToolStripMenuItem menuItem_selectField;
        private ToolStripMenuItem menuItem_Asset;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmAssetStatusChangeDoc()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Registers the field-selection button with the base as a submit toolbar item. The
            // asset button is then taken off the strip, so the toolbar offers field selection
            // only, while the menu keeps entries for both operations.
            RegisterSubmitToolBar(toolStripButton_Append);
            toolStrip_Dict.Items.Remove(this.toolStripButtonAsset); 	//不显示被自己
            // Hands the strip to the base as the form's own toolbar; RefishSelfToolBar at the end
            // of the Load handler refreshes it.
            SelfToolBar = this.toolStrip_Dict;

            // The hidden mainMenu_DisposalDoc serves as the menu template; its items are merged
            // into mainMenu_DocBase when the form loads.
            CreateMenuTemplate(mainMenu_DisposalDoc);
        }

        /// <summary>
        /// Reads and writes htField directly, which is itself public; the property adds no checks.
        /// </summary>
        public Hashtable HtField
        {
            set { htField = value; }
            get { return htField; }
        }
        #endregion

        #region 操作事件

        /// <summary>
        /// Wires everything that depends on runtime state once the form loads: the UiType mode, the
        /// function category, the user's defaults and any supplied defaultValues. Only the
        /// AssetInfoChangeDoc mode gets the doc_type and ItemGridView handlers. The button column,
        /// CellClick and itemGrid_CellValueChanged are attached in every mode.
        /// </summary>
        private void FrmAssetStatusChangeDoc_Load(object sender, System.EventArgs e)
        {
            //打开文件打合菜单
            ToolStripManager.Merge(mainMenu_DisposalDoc, this.mainMenu_DocBase);

            // Hides the toolbar buttons unless the form is opened as a Task or an Audit.
            setInterface();
            // Only the field-maintenance mode follows the document type and looks up current
            // values when data_no or field_name change.
            if (this.panRelGradeDict1.UiType == "AssetInfoChangeDoc")
            {
                // The cast expects the card's doc_type control to be a ComboBox.
                ComboBox cmb_docType = (ComboBox)panRelGradeDict1.panDictCard.FindControlByName("doc_type");
                cmb_docType.SelectedIndexChanged += new EventHandler(cmb_docType_SelectedIndexChanged);
                // Applies the helpers for whatever doc_type the card already holds; SetColumnHelp
                // does nothing while doc_type is empty.
                SetColumnHelp();

                this.ItemGridView.CellValueChanged += new DataGridViewCellEventHandler(ItemGridView_CellValueChanged);
            }
            // Adds a data column and a bound button column, both named 选择, so that every row shows
            // a "..." button. itemGrid_CellClick recognizes the column by this name. The data
            // column's DefaultValue gives new rows the button text too.
            string columnName = "选择";
            DataColumn dataColumn = new DataColumn();
            dataColumn.ColumnName = columnName;
            dataColumn.DefaultValue = "...";
            this.panRelGradeDict1.ItemGrid.Data.Columns.Add(dataColumn);
            DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();
            buttonColumn.ToolTipText = "...";
            buttonColumn.Name = columnName;
            buttonColumn.Text = "...";
            // Puts the button at display position 13 with a width of 40 pixels.
            buttonColumn.DisplayIndex = 13;
            buttonColumn.Width = 40;
            buttonColumn.DataPropertyName = columnName;
            this.ItemGrid.Columns.Add(buttonColumn);
            // Both handlers are attached in every mode, unlike the mode-specific CellValueChanged
            // handler above.
            this.ItemGrid.CellClick += new DataGridViewCellEventHandler(itemGrid_CellClick);
            this.ItemGrid.CellValueChanged += new DataGridViewCellEventHandler(itemGrid_CellValueChanged);
            // Creation fields default to the logged-in user, today's date formatted as yyyy-MM-dd,
            // and the user's company.
            this.panRelGradeDict1.AddDefaultValue("creation_init-OID", AppGlobalVariable.g_UserID);
            this.panRelGradeDict1.AddDefaultValue("creation_init-No", AppGlobalVariable.g_UserNo);
            this.panRelGradeDict1.AddDefaultValue("creation_init-Name", AppGlobalVariable.g_UserName);
            this.panRelGradeDict1.AddDefaultValue("creation_date", System.DateTime.Now.ToString("yyyy-MM-dd"));
            this.panRelGradeDict1.AddDefaultValue("bukrs-OID", AppGlobalVariable.g_UserCorpID);
            // Department defaults are added only when UserDeptIsDetail is true.
            if (this.UserDeptIsDetail)
            {
                this.panRelGradeDict1.AddDefaultValue("dept-OID", AppGlobalVariable.g_UserDeptID);
                this.panRelGradeDict1.AddDefaultValue("dept-No", AppGlobalVariable.g_UserDeptNo);
                this.panRelGradeDict1.AddDefaultValue("dept-Name", AppGlobalVariable.g_UserDeptName);
            }
            // Extra defaults arrive as child nodes with name and value attributes and are added
            // after the built-in ones, in document order.
            if (defaultValues != null)
            {
                XmlNode defaultValNode = defaultValues.FirstChild;
                // FirstChild and then NextSibling walks every child node. A child that lacks
                // either attribute throws.
                for (; defaultValNode != null; defaultValNode = defaultValNode.NextSibling)
                {
                    this.panRelGradeDict1.AddDefaultValue(defaultValNode.Attributes["name"].Value, defaultValNode.Attributes["value"].Value);
                }
            }
                                    
            // The two menu entries follow the same Task or Audit rule that setInterface applies to
            // the toolbar buttons.
            menuItem_selectField.Visible = menuItem_Asset.Visible = (this.FunctionCate == FuncCate.Task || this.FunctionCate == FuncCate.Audit);
            
            this.RefishSelfToolBar();

            this.RefishBackValue();
        }

        //单据类型改变时清空数据
        private void cmb_docType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen field set is cleared on every document type change, so a later append
            // does not reuse fields chosen for the other type; the rows' lookups follow the type.
            htField = null;
            // SetColumnHelp is called before the early returns below, so the data_no and
            // field_name helpers switch entity even on a new card.
            SetColumnHelp();
            // A new card keeps its rows untouched, and so does a card without a doc_type.
            if (this.panRelGradeDict1.panDictCard.CardState == State.New) return;
            string doc_type = this.panRelGradeDict1.GetValueByName("doc_type");
            if (string.IsNullOrEmpty(doc_type)) return;
            // AcceptChanges commits any pending edits in the item table before the rows are
            // visited.
            this.ItemGrid.Data.AcceptChanges();

            // Nothing is asked when the grid is empty. On Yes, every row gets RowState
            // State.Delete; the rows are marked, not removed from the table.
            if (this.ItemGrid.Rows.Count > 0)
            {
                DialogResult dr = MessageBox.Show("单据类型发生改变,是否清空单据行?", "提示信息", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    // The view's RowFilter is cleared so that rows hidden by it are marked as
                    // well, and it is restored afterwards.
                    string rowFilter = this.ItemGrid.Data.DefaultView.RowFilter;
                    this.ItemGrid.Data.DefaultView.RowFilter = "";
                    foreach (DataRowView dataItem in this.ItemGrid.Data.DefaultView)
                    {
                        dataItem["RowState"] = State.Delete;
                        dataItem.EndEdit();
                        this.ItemGrid.GridState = State.Browser;
                    }
                    this.ItemGrid.Data.DefaultView.RowFilter = rowFilter;
                }
            }
        }
        //单据行列改变时，数据自动获取
        private void ItemGridView_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {

            // Any exception, such as a missing cell or a field node absent from the record, is
            // swallowed. Steps already done before the failure stay done.
            try
            {
                // Item grid column names carry the grid_1_ prefix here.
                string columnPrefix = "grid_1_";
                string entity = "AMSAP_ANLA";
                // The current value is looked up only when data_no or field_name changed, because
                // those two cells identify which value to read.
                if (this.ItemGrid.RowCount > 0 && (this.ItemGrid.CurrentCell.OwningColumn.Name == columnPrefix + "data_no" || this.ItemGrid.CurrentCell.OwningColumn.Name == columnPrefix + "field_name"))
                {
                    // Both the record id and the field code must be set; otherwise there is
                    // nothing to look up yet.
                    if (this.ItemGrid.CurrentRow.Cells[columnPrefix + "data_id"].Value == null || this.ItemGrid.CurrentRow.Cells[columnPrefix + "data_id"].Value.ToString() == "" || this.ItemGrid.CurrentRow.Cells[columnPrefix + "field_no"].Value == null || this.ItemGrid.CurrentRow.Cells[columnPrefix + "field_no"].Value.ToString() == "")
                        return;
                    string data_id = this.ItemGrid.CurrentRow.Cells[columnPrefix + "data_id"].Value.ToString();
                    string field_no = this.ItemGrid.CurrentRow.Cells[columnPrefix + "field_no"].Value.ToString();
                    string sIsobj = this.ItemGrid.CurrentRow.Cells[columnPrefix + "isobj"].Value.ToString();
                    string doc_type = this.panRelGradeDict1.GetValueByName("doc_type");
                    // Object-type fields (isobj "1") are read from the record child named after
                    // the field code plus -No. For example, field code X with isobj 1 reads node
                    // X-No.
                    if (sIsobj == "1")
                        field_no += "-No";
                    // doc_type e reads from the equipment entity; every other value reads from the
                    // asset entity.
                    if (doc_type == "e") entity = "PMSAP_EQUI";
                    XmlNode xNode = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>" + entity + "</EntityID><Condition><OID>" + data_id + "</OID></Condition>");
                    if (xNode.ChildNodes.Count > 0)
                    {
                        // Takes the first returned record. A field node missing from it throws,
                        // and the catch below ends the handler.
                        string data_value = xNode.ChildNodes[0].SelectSingleNode(field_no).InnerText;
                        // Writing the cell raises this handler again; an unchanged value ends it.
                        if (this.ItemGrid.CurrentRow.Cells[columnPrefix + "field_value"].Value.ToString() == data_value) return;
                        this.ItemGrid.CurrentRow.Cells[columnPrefix + "field_value"].Value = data_value;
                        if (this.ItemGrid.CurrentRow.Cells[columnPrefix + "new_field_value"].Value.ToString() != "")
                        this.ItemGrid.CurrentRow.Cells[columnPrefix + "new_field_value"].Value = "";//数据行中的数据发生改变,源值被改变,则将新值清空
                    }
                }
            }
            catch
            {
            }
        }

        //作帮助
        private void SetColumnHelp()
        {
            // With no doc_type, the helpers keep whatever settings they had before.
            string doc_type = this.panRelGradeDict1.GetValueByName("doc_type");
            if (string.IsNullOrEmpty(doc_type)) return;
            // The asset settings apply to any doc_type other than e. Each ReturnColumn list has as
            // many names as its SetRefValue list: four for assets and three for equipment, where
            // the equipment set has no second number.
            string _entity = "AMSAP_ANLA";
            string columnReturn = "No--OID--ANLN2--Name";
            string columnSetValue = "data_no,data_id,data_no2,data_name";
            string fieldNameFilter = "entity = 'AMSAP_ANLA'";
            if (doc_type == "e")
            {
                _entity = "PMSAP_EQUI";
                columnReturn = "No--OID--Name";
                columnSetValue = "data_no,data_id,data_name";
                fieldNameFilter = "entity = 'PMSAP_EQUI'";

            }
            //单据编号帮助
            DataGridViewColumn dataNoColumn = this.ItemGrid.Columns[this.ItemGrid.ColumnNamePrefix + "data_no"];
            // Each column's Tag holds an XML node whose Helper child configures its lookup. The
            // attributes are edited in place, so the change lasts until the next call.
            XmlNode dataNoHelper = ((XmlNode)dataNoColumn.Tag).SelectSingleNode("Helper");
            dataNoHelper.Attributes["Group"].Value = _entity;
            dataNoHelper.Attributes["ReturnColumn"].Value = columnReturn;
            dataNoHelper.Attributes["SetRefValue"].Value = columnSetValue;

            //设置字段名过滤
            DataGridViewColumn fieldNameColumn = this.ItemGrid.Columns[this.ItemGrid.ColumnNamePrefix + "field_name"];
            XmlNode fieldNameHelper = ((XmlNode)fieldNameColumn.Tag).SelectSingleNode("Helper");
            // The field-name lookup offers only mapping rows of the current entity.
            fieldNameHelper.Attributes["WhereList"].Value = fieldNameFilter;
        }

        /// <summary>
        /// 选择主数据
        /// </summary>
        public override void SelectData()
        {
            // The mode decides whether added rows carry field columns or the OLD_* snapshot
            // columns.
            if (this.panRelGradeDict1.UiType == "AssetInfoChangeDoc")
            {
                SelectAssetOrEqui();
            }
            else
                this.SelectAsset();
        }

        /// <summary>
        /// 选择资产
        /// </summary>
        private void SelectAsset()
        {
            if (this.ItemGrid == null)
                return;
            // Only records whose data_source matches the fixed value are offered in the asset
            // selection.
            string filter = "[data_source] = 'sap'";
            DataSelectionResultCollection selResult = DataSelectionHelper.GetDataSelectionResult("资产", filter, false);//平台支持直接传入附加过滤
            // A null result adds nothing.
            if (selResult == null)
                return;
            // Every inserted row takes the card's OID as doc-OID and 0 as its own OID.
            string objid = this.panRelGradeDict1.GetValueByName("OID");

            foreach (DataSelectionResult dr in selResult)
            {
                DataRowView selectedRow = (DataRowView)dr.Tag;
                // AllowInsertAsset rejects a record whose OID is already in the asset-OID column,
                // so in this mode each asset appears once.
                if (AllowInsertAsset(selectedRow["OID"].ToString()))
                {
                    DataRow drInsert = this.ItemGrid.InsertRow();
                    drInsert["doc-OID"] = objid;
                    drInsert["OID"] = 0;
                    drInsert["asset-OID"] = selectedRow["OID"].ToString();
                    drInsert["asset-No"] = selectedRow["No"].ToString();
                    drInsert["asset-ANLN2"] = selectedRow["ANLN2"].ToString();
                    // The OLD_* columns copy the selected asset's values at selection time.
                    // Object-type values are copied as their -OID, -No and -Name triples, and a
                    // missing source column throws.
                    drInsert["OLD_NAME"] = selectedRow["Name"].ToString();
                    drInsert["OLD_STATUS-OID"] = selectedRow["ORD43-OID"].ToString();
                    drInsert["OLD_STATUS-No"] = selectedRow["ORD43-No"].ToString();
                    drInsert["OLD_STATUS-Name"] = selectedRow["ORD43-Name"].ToString();
                    drInsert["OLD_TXA50"] = selectedRow["TXA50"].ToString();
                    drInsert["OLD_ANLHTXT"] = selectedRow["ANLHTXT"].ToString();
                    drInsert["OLD_MENGE"] = selectedRow["MENGE"].ToString();
                    drInsert["OLD_MEINS-OID"] = selectedRow["MEINS-OID"].ToString();
                    drInsert["OLD_MEINS-Name"] = selectedRow["MEINS-Name"].ToString();
                    drInsert["OLD_GDLGRP-OID"] = selectedRow["GDLGRP-OID"].ToString();
                    drInsert["OLD_GDLGRP-No"] = selectedRow["GDLGRP-No"].ToString();
                    drInsert["OLD_GDLGRP-Name"] = selectedRow["GDLGRP-Name"].ToString();
                    drInsert["OLD_ORD41-OID"] = selectedRow["ORD41-OID"].ToString();
                    drInsert["OLD_ORD41-No"] = selectedRow["ORD41-No"].ToString();
                    drInsert["OLD_ORD41-Name"] = selectedRow["ORD41-Name"].ToString();
                    drInsert["OLD_USEDEPT-OID"] = selectedRow["USEDEPT-OID"].ToString();
                    drInsert["OLD_USEDEPT-No"] = selectedRow["USEDEPT-No"].ToString();
                    drInsert["OLD_USEDEPT-Name"] = selectedRow["USEDEPT-Name"].ToString();
                    drInsert["OLD_KFZKZ"] = selectedRow["KFZKZ"].ToString();
                    drInsert["OLD_KOSTL-OID"] = selectedRow["KOSTL-OID"].ToString();
                    drInsert["OLD_KOSTL-No"] = selectedRow["KOSTL-No"].ToString();
                    drInsert["OLD_KOSTL-Name"] = selectedRow["KOSTL-Name"].ToString();
                }
            }
        }

        /// <summary>
        /// Adds one row per selected record, with no field, in the AssetInfoChangeDoc mode.
        /// doc_type a opens the 资产 selection; any other value opens 设备. Only assets get data_no2.
        /// SelectData calls this only in that mode, so AllowInsertAsset returns true and the same
        /// record can be added again.
        /// </summary>
        private void SelectAssetOrEqui()
        {
            if (this.ItemGrid == null)
                return;
            string type = this.panRelGradeDict1.GetValueByName("doc_type");
            string objid = this.panRelGradeDict1.GetValueByName("OID");
            DataSelectionResultCollection selResult = null;
            if (type == "a")
            {
                selResult = DataSelectionHelper.GetDataSelectionResult("资产", null);
            }
            else
            {
                selResult = DataSelectionHelper.GetDataSelectionResult("设备", null);
            }
            if (selResult == null)
                return;
            // The inserts are placed between BeforeBatchInsert and AfterBatchInsert, with
            // BatchInsert set.
            this.ItemGrid.BatchInsert = true;
            this.ItemGrid.BeforeBatchInsert();
            foreach (DataSelectionResult dr in selResult)
            {
                DataRowView selectedRow = (DataRowView)dr.Tag;
                if (AllowInsertAsset(selectedRow["OID"].ToString()))
                {
                    DataRow drInsert = this.ItemGrid.InsertRow();
                    drInsert["doc-OID"] = objid;
                    drInsert["OID"] = 0;
                    drInsert["data_id"] = selectedRow["OID"].ToString();
                    drInsert["data_no"] = selectedRow["No"].ToString();
                    if (type == "a")
                        drInsert["data_no2"] = selectedRow["ANLN2"].ToString();
                    drInsert["data_name"] = selectedRow["Name"].ToString();

                }
            }
            this.ItemGrid.AfterBatchInsert();
        }
        /// <summary>
        /// 检查编号是否已经被添加
        /// </summary>
        /// <param name="assetId"></param>
        private bool AllowInsertAsset(string assetId)
        {
            //对资产变动单新增时增加对数据是否重复的判断
            string columnName = "asset-OID";
            //是否资产信息维护单据判断 
            if (this.panRelGradeDict1.UiType == "AssetInfoChangeDoc") return true;
            // ToTable copies the rows the current view shows, and the copy's view is then filtered
            // on asset-OID, so the check sees only the rows the grid's own filter lets through.
            // Example: a visible row with asset-OID 57 and assetId "57" give the filter
            // [asset-OID] = 57, a count of 1 and false.
            DataView dvTemp = this.ItemGrid.Data.DefaultView.ToTable().DefaultView;
            dvTemp.RowFilter = "[" + columnName + "] = " + assetId;
            if (dvTemp.Count >= 1) return false;//表示已经存在该对象的列数据
            return true;
        }

        /// <summary>
        /// 插入对象之后的逻辑
        /// </summary>
        private void panRelGradeDict1_AfterInsert()
        {
        }

        /// <summary>
        /// 保存之前的逻辑
        /// </summary>
        /// <returns></returns>
        private bool panRelGradeDict1_BeforeSave()
        {
            // Checks the whole grid before a save and returns whether it passed. Every problem is
            // collected into one message instead of stopping at the first.
            bool valid = true;
            string errorMsg = "";
            // A new card is not checked.
            if (panRelGradeDict1.panDictCard.CardState == State.New) return true;
            // Messages are suppressed during the checks unless ImportData is set. ShowMsg is
            // turned back on only when a row fails the field checks.
            if (!this.panRelGradeDict1.ImportData)
                this.panRelGradeDict1.ShowMsg = false;
            PanEntityDataGridView itemGrid = (PanEntityDataGridView)PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_1");
            // EndEdit commits the cell being edited, so its value takes part in the checks.
            itemGrid.EndEdit();
            if (itemGrid.Rows.Count == 0)
            {
                errorMsg += "至少要选择一条主数据！\r\n";
                valid = false;
            }
            //如果单据行大于1行，则需要进行单据行中的重复检查，资产信息维护单据除外
            if (itemGrid.RowCount > 1 && this.panRelGradeDict1.UiType != "AssetInfoChangeDoc")
            {
                //添加一个判断，单据行大于1的时候，需要进行编号重复的判断，否则无法单据上无法添加相同编号的数据
                string column_Name = "grid_1_ASSET_OID";//默认第一列为编号，主键
                // Compares ASSET_OID pairwise over all rows, except in the AssetInfoChangeDoc
                // mode, where a record may appear once per field. Every equal pair is reported
                // with 1-based row numbers. Example: in three rows where rows 1 and 3 hold the
                // same asset, i = 0 and j = 2 match, and the message names rows 1 and 3.
                for (int i = 0; i < itemGrid.RowCount - 1; i++)
                {
                    //数据单据行中主对象第一列的值
                    string value_One = itemGrid.Rows[i].Cells[column_Name].Value.ToString();
                    for (int j = i + 1; j < itemGrid.RowCount; j++)
                    {
                        //数据单据行中主对象第二行的值
                        string value_Two = itemGrid.Rows[j].Cells[column_Name].Value.ToString();
                        if (value_One == value_Two)
                        {
                            errorMsg += "单据行中第" + (i + 1) + "与第" + (j + 1) + "数据重复选择数据重复！\r\n";
                            valid = false;
                        }
                    }
                }
            }
            string errorValue = "";
            string errorCur;
            // The field checks run for every row. A row whose field_name has no exact match in
            // mapInfo is skipped.
            for (int rowindex = 0; rowindex < itemGrid.RowCount; rowindex++)
            {
                errorCur = "";
                string No = itemGrid.Rows[rowindex].Cells[itemGrid.ColumnNamePrefix + "data_no"].Value.ToString();
                string name = itemGrid.Rows[rowindex].Cells[itemGrid.ColumnNamePrefix + "field_name"].Value.ToString();
                string newValueBack = itemGrid.Rows[rowindex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value.ToString();
                XmlNode mapInfoNode = null;
                // The XPath contains() only narrows the candidates. The loop below keeps the first
                // item whose Name matches exactly, so a field name that is a substring of another
                // is not confused with it. A row whose field is not mapped (none chosen, as in the
                // status mode) has nothing to check.
                XmlNodeList itemList = mapInfo.SelectNodes("//Item[contains(Name,'" + name + "')]");
                foreach (XmlNode node in itemList)
                {
                    if (node.SelectSingleNode("Name").InnerText == name)
                    {
                        mapInfoNode = node;
                        break;
                    }
                }
                if (mapInfoNode == null) continue;
                if (errorMsg == null) valid = false;
                // An empty int or decimal new value is written back as 0 before the required
                // check, so it never fails as empty.
                if (AddZero(name, newValueBack, mapInfoNode))
                    itemGrid.Rows[rowindex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value = newValueBack = "0";
                //判断该列是否必填
                if (ColumnIsNotNull(mapInfoNode) && string.IsNullOrEmpty(newValueBack))
                {
                    // Only required fields with an empty new value fail here. The length and type
                    // checks run in itemGrid_CellValueChanged when the value is edited.
                    errorCur = "[" + name + "]是必填项，值不能为空；\r\n";
                }
                if (errorCur != "")
                {
                    // Errors are grouped by row, each tagged with the row's 1-based index and its
                    // data_no.
                    errorValue += "第" + (rowindex + 1) + "行，编号为[" + No + "]数据格式不正确：\r\n    " + errorCur;
                }
            }
            if (errorValue != "")
            {
                if (!this.panRelGradeDict1.ImportData)
                    this.panRelGradeDict1.ShowMsg = true;
                errorMsg += "下列数据是非法数据，当前无法进行保存，请修改后再次保存：\r\n" + errorValue + "\r\n";
                valid = false;
            }
            // The modifier fields are stamped with the user and today's date even when validation
            // fails.
            panRelGradeDict1.SetGridValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.SetGridValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.SetGridValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.SetGridValueByName("modi_date", System.DateTime.Now.ToString("yyyy-MM-dd"));
            // errorMsg gathers the empty-grid, duplicate and field messages, and dealFalMsg
            // receives them together.
            if (errorMsg != "")
                panRelGradeDict1.dealFalMsg(errorMsg);

            return valid;
        }

        /// <summary>
        /// Returns an empty string when value passes, and one message otherwise. The caller passes
        /// the row's note as newValueBack, which holds the last accepted value. When value equals
        /// it, only the required and length checks apply. A failed type check replaces any required
        /// or length message, because result is assigned, not appended.
        /// </summary>
        private string CheckFieldValue(string name, string value, XmlNode mapInfo, string newValueBack, string oldValue)
        {
            string result = "";
            if (ColumnIsNotNull(mapInfo) && string.IsNullOrEmpty(value))
            {
                result = "[" + name + "]是必填项，值不能为空；\r\n";
            }
            else
                if (StringUtil.LengthInBytes(value) > GetColumnLength(mapInfo))
                {
                    result = "[" + name + "]的值过长，允许长度为" + GetColumnLength(mapInfo) + "，实际长度为" + StringUtil.LengthInBytes(value) + "；\r\n";
                }
            //判断非ABAP字典字段
            if (value == newValueBack)   //表示该字段是firstInput
                return result;//返回该字段的长度判断即必输项
            else //表示需要进行ABAP字典式的判断了
            {
                if (!string.IsNullOrEmpty(value))
                {
                    string columnType = GetColumnType(mapInfo);
                    switch (columnType)
                    {
                        case "date":
                            // A date must be exactly eight characters that parse as yyyyMMdd in
                            // the en-US culture and also as an Int32. A seven-digit value fails
                            // the length test. The expected format shown in the message is today's
                            // date.
                            if (value.Length == 8)
                            {
                                try
                                {
                                    IFormatProvider format = new System.Globalization.CultureInfo("en-US", true);
                                    DateTime dateObj = DateTime.ParseExact(value, "yyyyMMdd", format);//跟转换期望的格式相同
                                    int dateIntObj = System.Int32.Parse(value);
                                }
                                catch
                                {
                                    result = "[" + name + "]是日期类型，格式不正确（正确格式应该为" + System.DateTime.Now.ToString("yyyyMMdd") + "）；\r\n";
                                }
                            }
                            else
                                result = "[" + name + "]是日期类型，格式不正确（正确格式应该为" + System.DateTime.Now.ToString("yyyyMMdd") + "）；\r\n";
                            break;
                        case "int":
                            // Any parse failure gives the integer message, including values beyond
                            // the Int32 range.
                            try
                            {
                                int intObj = System.Int32.Parse(value);
                            }
                            catch
                            {
                                result = "[" + name + "]是整数类型，格式不正确；\r\n";
                            }
                            break;
                        case "decimal":
                            try
                            {
                                decimal decimalObj = Decimal.Parse(value);
                            }
                            catch
                            {
                                result = "[" + name + "]是小数类型，格式不正确；\r\n";
                            }
                            break;
                        case "bool":
                            // Booleans are X for yes and an empty string or one space for no.
                            // itemGrid_CellValueChanged maps 1 and 0 to these forms first.
                            if (!((value == "X") || (value == "") || (value == " ")))
                            {
                                result = "[" + name + "]是布尔类型，格式不正确（正确格式：“是”为“X”，否为“ ”空格）；\r\n";
                            }
                            break;
                        default:
                            // Other types are checked only for object fields, where a non-blank
                            // value must exist in the field's dictionary.
                            if (ColumnIsObject(mapInfo))
                            {
                                if (!string.IsNullOrEmpty(value.Trim()) && !ColumnValueInDict(mapInfo, value))
                                {
                                    result = "值为“" + value + "”的数据在[" + name + "]字典中不存在；\r\n";
                                }
                                else if (mapInfo.SelectSingleNode("Name").InnerText == "资产类别")
                                {
                                    if (oldValue.Length >= 4 && value.Length >= 4)
                                    {
                                        if (oldValue.Substring(0, 4) != value.Substring(0, 4))
                                        {
                                            result = "资产类别的前两级（前4位）不允许修改，请重新输入！";
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                return result;
            }
        }

        //根据插入值业数据库中的类型 判断是否是可以
        private bool AddZero(string name, string value, XmlNode mapInfo)
        {
            // Returns true only for an empty value of an int or decimal field. The callers then
            // store 0 in its place.
            if (GetColumnType(mapInfo) == "int" || GetColumnType(mapInfo) == "decimal")
            {
                if (string.IsNullOrEmpty(value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads isobj from a mapping Item; "1" marks an object field whose value is a dictionary
        /// code.
        /// </summary>
        private bool ColumnIsObject(XmlNode info)
        {
            string isObject = info.SelectSingleNode("isobj").InnerText;
            return isObject == "1";
        }
        /// <summary>
        /// "1" in xiTemp_fieldNotNull marks a required field.
        /// </summary>
        private bool ColumnIsNotNull(XmlNode info)
        {
            string notnull = info.SelectSingleNode("xiTemp_fieldNotNull").InnerText;
            return notnull == "1";
        }
        private string GetColumnType(XmlNode info)
        {
            return info.SelectSingleNode("type").InnerText;
        }
        private string GetColumnHelper(XmlNode info)
        {
            return info.SelectSingleNode("helper").InnerText;
        }
        private string GetColumnFilter(XmlNode info)
        {
            return info.SelectSingleNode("filter").InnerText;
        }
        /// <summary>
        /// Convert.ToInt16 limits the length to 32767; larger or non-numeric text throws.
        /// </summary>
        private int GetColumnLength(XmlNode info)
        {
            return Convert.ToInt16(info.SelectSingleNode("xiTemp_fieldLength").InnerText);
        }

        /// <summary>
        /// 值是否在指定字典中
        /// </summary>
        /// <param name="info"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool ColumnValueInDict(XmlNode info, string value)
        {
            // Appends :1 to the helper name unless it already contains it. It then asks
            // GroupHelper whether a row whose No equals value exists under the stored filter.
            string helper = GetColumnHelper(info);
            string filter = GetColumnFilter(info);
            try
            {
                if (!helper.Contains(":1"))
                    helper += ":1";
                return GroupHelper.ExistByWhere(helper, value, "No", filter);
            }
            catch
            {
                // Any exception counts as not found, which CheckFieldValue reports as missing from
                // the dictionary.
                return false;
            }
        }
        /// <summary>
        /// 菜单操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Click(object sender, EventArgs e)
        {
            // The item's Tag is lower-cased before dispatch, so selectField becomes selectfield
            // and Asset becomes asset.
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }

        /// <summary>
        /// 操作工具栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStrip_Dict_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items without a Tag are ignored.
            if (e.ClickedItem.Tag == null)
                return;

            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="operCode"></param>
        private void DoOperation(string operCode)
        {
            // Unknown codes do nothing.
            switch (operCode)
            {
                case "selectfield":
                    this.AppendField();
                    break;
                case "asset":
                    this.AppendAsset();
                    break;
            }
        }

        /// <summary>
        /// Without a field set from AppendField, adds one row per picked record. With a set, it
        /// adds one row per record and field and fills in field_no, isobj and the current value.
        /// Each row's doc-OID is DocHandle.
        /// </summary>
        private void AppendAsset()
        {
            // Needs at least one card row and a status below 10.
            if (this.ItemGrid == null || this.panRelGradeDict1.panGridlRelGradeDict.RowCount == 0)
                return;

            if (Int32.Parse(this.panRelGradeDict1.GetValueByName("status")) >= 10)//已生效后的资产不允许选择
                return;
            string doc_type = this.panRelGradeDict1.GetValueByName("doc_type");

            string entity = "";
            DataSelectionResultCollection selResult = null;
            // doc_type a chooses the asset selection and entity; any other value chooses the
            // equipment ones.
            if (doc_type == "a")
            {
                selResult = DataSelectionHelper.GetDataSelectionResult("资产", null);//平台支持直接传入附加过滤
                entity = "AMSAP_ANLA";
            }
            else
            {
                selResult = DataSelectionHelper.GetDataSelectionResult("设备", null);
                entity = "PMSAP_EQUI";
            }
            if (selResult == null)
                return;
            string objid = this.panRelGradeDict1.GetValueByName("OID");

            foreach (DataSelectionResult dr in selResult)
            {
                DataRowView selectedRow = (DataRowView)dr.Tag;
                if (!AllowInsertAsset(selectedRow["OID"].ToString()))
                {
                }
                else if (this.htField == null || this.htField.Count == 0)
                {
                    DataRow drInsert = this.ItemGrid.InsertRow();
                    drInsert["doc-OID"] = this.DocHandle;
                    drInsert["OID"] = 0;
                    drInsert["data_id"] = selectedRow["OID"].ToString();
                    drInsert["data_no"] = selectedRow["No"].ToString();
                    if (doc_type == "a")
                        drInsert["data_no2"] = selectedRow["ANLN2"].ToString();
                    drInsert["data_name"] = selectedRow["Name"].ToString();

                }
                else//处理多字段
                {
                    //遍历字段，暂时用单层方式
                    // htField maps each record to its comma-separated field names (as AppendField
                    // reads it); each name is taken once.
                    OrderedDictionary fields = new OrderedDictionary();
                    // Example: the values "A,B" and "B,C" give A, B and C, each once, and empty
                    // names are dropped. Every picked record then gets all of these fields, not
                    // only the ones chosen for a particular record.
                    foreach (object names in htField.Values)
                        foreach (string name in names.ToString().Split(','))
                            if (name != "" && !fields.Contains(name))
                                fields.Add(name, name);
                    IDictionaryEnumerator field = fields.GetEnumerator();
                    while (field.MoveNext())
                    {
                        string fieldNo = "";
                        string sIsobj = "";
                        string fieldValue = "";
                        // One row per record and field; the record's identifiers are repeated on
                        // each row.
                        DataRow drInsert = this.ItemGrid.InsertRow();
                        drInsert["doc-OID"] = this.DocHandle;
                        drInsert["OID"] = 0;
                        drInsert["data_id"] = selectedRow["OID"].ToString();
                        drInsert["data_no"] = selectedRow["No"].ToString();
                        if (doc_type == "a")
                            drInsert["data_no2"] = selectedRow["ANLN2"].ToString();
                        drInsert["data_name"] = selectedRow["Name"].ToString();
                        drInsert["field_name"] = field.Value.ToString();
                        // 取字段编码信息
                        // The field code and object flag come from the mapping table, matched by
                        // display name and filtered on the entity.
                        XmlNode xNodeInfo = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>XiMapABMToXi</EntityID><Condition><name>" + field.Value.ToString() + "</name><entity>" + entity + "</entity><is_used>1</is_used><visible>1</visible></Condition>");
                        // Without a mapping row, field_no and isobj stay empty, and so does the
                        // current value.
                        if (xNodeInfo.ChildNodes.Count > 0)
                        {
                            fieldNo = xNodeInfo.ChildNodes[0].SelectSingleNode("No").InnerText;
                            sIsobj = xNodeInfo.ChildNodes[0].SelectSingleNode("isobj").InnerText;
                        }
                        drInsert["field_no"] = fieldNo;
                        drInsert["isobj"] = sIsobj;
                        if (sIsobj == "1")//对象型字段
                            fieldNo += "-No";
                        // 取存储字段
                        XmlNode xNode = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>" + entity + "</EntityID><Condition><OID>" + selectedRow["OID"].ToString() + "</OID></Condition>");
                        // A field whose code isn't found keeps an empty current value.
                        if (xNode.ChildNodes.Count > 0 && fieldNo != "")
                        {
                            fieldValue = xNode.ChildNodes[0].SelectSingleNode(fieldNo).InnerText;
                        }
                        // Records and the mapping are queried again for each field of each record.
                        drInsert["field_value"] = fieldValue;
                    }
                }
            }
        }
        /// <summary>
        /// Opens FrmSelectField for the current doc_type. On OK it adds rows for each chosen
        /// record: one per field in its list, or a single row without a field when the list is
        /// empty. The choice stays in htField for later AppendAsset calls. The dialog is disposed
        /// after the rows are added, however it closed.
        /// </summary>
        private void AppendField()
        {
            // Same preconditions as AppendAsset: at least one card row and a status below 10.
            if (this.ItemGrid == null || this.panRelGradeDict1.panGridlRelGradeDict.RowCount == 0)
                return;

            if (Int32.Parse(this.panRelGradeDict1.GetValueByName("status")) >= 10)//已生效后的资产不允许选择
                return;
            FrmSelectField frm = new FrmSelectField();
            string doc_type = this.panRelGradeDict1.GetValueByName("doc_type");
            //传入类型，资产，设备，物料
            frm.type = doc_type;
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                htField = frm.Asset_Field;
                htAsset = frm.htAsset;
                // A null or empty choice adds nothing.
                if (htField != null && htField.Count != 0)
                {
                    //1、遍历资产或者设备台账，可能有多个资产或者设备台账
                    //2、字段再遍历
                    IDictionaryEnumerator asset = htField.GetEnumerator();
                    string fieldNo = "";
                    string sIsobj = "";
                    string fieldValue = "";
                    string entity = "";
                    if (doc_type == "a")
                        entity = "AMSAP_ANLA";
                    else
                        entity = "PMSAP_EQUI";
                    //遍历资产或者设备对象集
                    while (asset.MoveNext())
                    {
                        string key = asset.Key.ToString();
                        // Example: a value of "" splits to one empty string, so values[0] is empty
                        // and the record gets a single row without a field.
                        string[] values = asset.Value.ToString().Split(new char[] { ',' });//每种对象对应的字段集合

                        // 取存储字段
                        // The record itself is fetched by OID from the asset or equipment entity.
                        XmlNode xNode = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>" + entity + "</EntityID><Condition><OID>" + key + "</OID></Condition>");
                        if (xNode.ChildNodes.Count > 0)
                        {
                            if (values.Length > 0 && !string.IsNullOrEmpty(values[0]))
                            {
                                foreach (string value in values)//选择该资产对象中的特定字段
                                {
                                    // fieldNo and sIsobj are reset for each field, so a field
                                    // without a mapping row does not inherit the previous field's
                                    // code.
                                    fieldNo = sIsobj = "";
                                    DataRow drInsert = this.ItemGrid.InsertRow();
                                    drInsert["doc-OID"] = this.DocHandle;
                                    drInsert["OID"] = 0;
                                    // The identifiers come from the fetched record, not from the
                                    // key.
                                    drInsert["data_id"] = xNode.ChildNodes[0].SelectSingleNode("OID").InnerText;
                                    drInsert["data_no"] = xNode.ChildNodes[0].SelectSingleNode("No").InnerText;
                                    if (doc_type == "a")
                                        drInsert["data_no2"] = xNode.ChildNodes[0].SelectSingleNode("ANLN2").InnerText;
                                    drInsert["data_name"] = xNode.ChildNodes[0].SelectSingleNode("Name").InnerText;
                                    drInsert["field_name"] = value;
                                    // 取字段编码信息
                                    // Here the mapping is matched on Name against the entity code,
                                    // not the doc_type code.
                                    XmlNode xNodeInfo = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>XiMapABMToXi</EntityID><Condition><Name>" + value + "</Name><entity>" + entity + "</entity><is_used>1</is_used></Condition>");
                                    if (xNodeInfo.ChildNodes.Count > 0)
                                    {
                                        fieldNo = xNodeInfo.ChildNodes[0].SelectSingleNode("No").InnerText;
                                        sIsobj = xNodeInfo.ChildNodes[0].SelectSingleNode("isobj").InnerText;
                                    }
                                    drInsert["field_no"] = fieldNo;
                                    drInsert["isobj"] = sIsobj;
                                    // -No is added only for object fields and only when a code was
                                    // found.
                                    if (sIsobj == "1" && fieldNo != "")//对象型字段
                                        fieldNo += "-No";

                                    // A field node missing from the record gives an empty current
                                    // value instead of an exception.
                                    if (!string.IsNullOrEmpty(fieldNo) && xNode.FirstChild.SelectSingleNode(fieldNo) != null)
                                    {
                                        fieldValue = xNode.FirstChild.SelectSingleNode(fieldNo).InnerText;
                                    }
                                    else
                                        fieldValue = "";

                                    drInsert["field_value"] = fieldValue;
                                }
                            }
                            else
                            {
                                DataRow drInsert = this.ItemGrid.InsertRow();
                                drInsert["doc-OID"] = this.DocHandle;
                                drInsert["OID"] = 0;
                                drInsert["data_id"] = xNode.ChildNodes[0].SelectSingleNode("OID").InnerText;
                                drInsert["data_no"] = xNode.ChildNodes[0].SelectSingleNode("No").InnerText;
                                if (doc_type == "a")
                                    drInsert["data_no2"] = xNode.ChildNodes[0].SelectSingleNode("ANLN2").InnerText;
                                drInsert["data_name"] = xNode.ChildNodes[0].SelectSingleNode("Name").InnerText;
                            }
                        }
                        else
                            MessageBox.Show("不存在编号为" + key + "的资产或设备!", "提示信息");
                    }
                }
            }
            frm.Dispose();

        }
        /// <summary>
        /// 设置界面
        /// </summary>
        private void setInterface()
        {
            // Task and Audit keep the buttons as they are; every other category hides both of
            // them.
            if (this.FunctionCate == FuncCate.Task || this.FunctionCate == FuncCate.Audit)
            {
                //接收任务，审批任务
            }
            else
            {
                this.toolStripButton_Append.Visible = false;
                this.toolStripButtonAsset.Visible = false;
            }
        }

        /// <summary>
        /// 选择数据（绝对值）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemGrid_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Header clicks carry negative indexes and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            PanEntityDataGridView itemGrid = (PanEntityDataGridView)sender;
            TextBox txtBox_Name = (TextBox)panRelGradeDict1.panDictCard.FindControlByName("Name");
            // When the card's Name box is read-only, the click does nothing.
            if (txtBox_Name.ReadOnly) return;
            if (itemGrid.Columns[e.ColumnIndex].Name == "选择")
            {
                string name = itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "field_name"].Value.ToString();
                string newValueBack = itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value.ToString();
                // Rows without a field have nothing to pick.
                if (name == "") return;
                // The field is looked up by Name in the mapping for the AMSAP_ANLA entity, and the
                // first Item decides which editor opens.
                XmlNode fieldNode = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>XiMapABMToXi</EntityID><Condition><Name>" + name + "</Name><entity>AMSAP_ANLA</entity></Condition>");
                string isObject = fieldNode.SelectSingleNode("Item/isobj").InnerText;
                //判断是否是可弹出字典查询的字段，非则弹出输入框
                if (isObject=="1")
                {
                        // Object fields open the dictionary named by the field's helper; only the
                        // No of the first selected row is used.
                        string helper = fieldNode.SelectSingleNode("Item/helper").InnerText;
                        DataSelectionResultCollection selResult = DataSelectionHelper.GetDataSelectionResult(helper, "", false);
                        //如果选择取消，返回null，有些字典查询不支持的不显示按钮
                        if (selResult == null)
                            return;
                        //单选 ，不是列数据选择，而弹出多选
                        DataRowView selectedRow = (DataRowView)selResult[0].Tag;
                        // Writing new_field_value raises itemGrid_CellValueChanged, which
                        // validates the picked code.
                        itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value = selectedRow["No"].ToString();
                }
                else
                {
                    // Other fields open FormDataHelper with the field's type and its current new
                    // value; only OK writes the result back.
                    string sType = fieldNode.SelectSingleNode("Item/type").InnerText;
                    FormDataHelper frm = new FormDataHelper();
                    frm.DataType = sType;
                    frm.DataValue = newValueBack;
                    frm.Text = name;
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value = frm.DataResult;
                    frm.Dispose();
                }
            }
        }
        #endregion


        #region 数据维护处理
        private void RefishBackValue()
        {
        }

        //换行时更新后退信息
        private void panRelGradeDict1_SelectRowChanged()
        {
            // Row change, save and delete all go through RefishBackValue.
            RefishBackValue();
        }

        //保存后更新后退信息
        private void panRelGradeDict1_AfterSave()
        {
            RefishBackValue();
        }

        //删除后更新后退信息
        private void panRelGradeDict1_AfterDelete()
        {
            RefishBackValue();
        }
        #endregion

        /// <summary>
        /// Normalizes and validates edits to new_field_value, and clears data_no2 when data_no
        /// changes. The note cell holds the last accepted new value: a value that passes is copied
        /// into note, and one that fails is replaced by note's value. Example: for an int field
        /// whose note is 5, typing 5x fails Int32.Parse, the message is shown and the cell returns
        /// to 5.
        /// </summary>
        private void itemGrid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (valueChange)//解决通过代码修改自己造成的循环调用
                return;
            valueChange = true;
            // Messages stay hidden unless a check below fails.
            this.panRelGradeDict1.ShowMsg = false;
            PanEntityDataGridView itemGrid = this.panRelGradeDict1.ItemGrid;
            //数据变化时修改状态
            if (itemGrid.Columns[e.ColumnIndex].Name == itemGrid.ColumnNamePrefix + "new_field_value")
            {
                string errorMsg = "";
                string errorCur = "";
                string No = itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "data_no"].Value.ToString();
                string name = itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "field_name"].Value.ToString();
                XmlNode mapInfoNode = null;
                // This is the same lookup as in BeforeSave: contains() narrows the candidates,
                // then an exact Name match picks the mapping row. A row whose field is not mapped
                // (none chosen yet) has nothing to check.
                XmlNodeList itemList = mapInfo.SelectNodes("//Item[contains(Name,'" + name + "')]");
                foreach (XmlNode node in itemList)
                {
                    if (node.SelectSingleNode("Name").InnerText == name)
                    {
                        mapInfoNode = node;
                        break;
                    }
                }
                // valueChange is reset before this return; otherwise the handler would ignore
                // every later edit.
                if (mapInfoNode == null) { valueChange = false; return; }
                // Date input loses dots and dashes, so yyyy.MM.dd or yyyy-MM-dd becomes yyyyMMdd
                // before the eight-character check.
                if (GetColumnType(mapInfoNode) == "date")
                {
                    valueChange = true;
                    itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value = itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value.ToString().Replace(".", "").Replace("-", "").Trim();
                    valueChange = false;
                }
                // A bool input of 1 becomes X and 0 becomes a single space, the forms
                // CheckFieldValue accepts.
                if (GetColumnType(mapInfoNode) == "bool")
                {
                    if (itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value.ToString() == "1")
                    {
                        valueChange = true;
                        itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value = "X";
                        valueChange = false;
                    }
                    if (itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value.ToString() == "0")
                    {
                        valueChange = true;
                        itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value = " ";
                        valueChange = false;
                    }
                }
                string newValueBack = itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value.ToString();
                // An empty int or decimal value is stored as 0 before validation.
                if (AddZero(name, newValueBack, mapInfoNode))
                    itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "new_field_value"].Value = newValueBack = "0";
                string oldValue = itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "field_value"].Value.ToString();
                string note = itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "note"].Value.ToString();
                // note is passed as the last accepted value, so re-entering that value skips the
                // type checks.
                errorCur = CheckFieldValue(name, newValueBack, mapInfoNode, note, oldValue);
                if (errorCur != "")
                {
                    errorMsg += "第" + (e.RowIndex + 1) + "行，编号为[" + No + "]数据格式不正确：\r\n    " + errorCur;
                    if (!this.panRelGradeDict1.ImportData)
                        this.panRelGradeDict1.ShowMsg = true;
                    panRelGradeDict1.dealFalMsg(errorMsg);
                }
                valueChange = true;
                if (string.IsNullOrEmpty(errorCur))
                    itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "note"].Value = itemGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                else
                    itemGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "note"].Value;
                valueChange = false;
            }
            else if (itemGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].OwningColumn.Name == (itemGrid.ColumnNamePrefix + "data_no"))
            {
                // A changed data_no clears data_no2.
                itemGrid.Rows[e.RowIndex].Cells[itemGrid.ColumnNamePrefix + "data_no2"].Value = "";
            }
            // The flag is cleared on every path that reaches the end, so the next edit is handled.
            valueChange = false;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when disposing, then lets the base release its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager Resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAssetStatusChangeDoc));
            this.toolStrip_Dict = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Append = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAsset = new System.Windows.Forms.ToolStripButton();
            this.mainMenu_DisposalDoc = new Sylelin.UI.PanMenuStrip();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_selectField = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Asset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_Dict.SuspendLayout();
            this.mainMenu_DisposalDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 24);
            this.panRelGradeDict1.Size = new System.Drawing.Size(931, 618);
            this.panRelGradeDict1.AfterDelete += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterDelete);
            this.panRelGradeDict1.AfterSave += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterSave);
            this.panRelGradeDict1.BeforeSave += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforeSave);
            this.panRelGradeDict1.AfterInsert += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterInsert);
            panRelGradeDict1.SelectRowChanged += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_SelectRowChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(Resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "Add.ico");
            this.imageList1.Images.SetKeyName(1, "Card.ico");
            this.imageList1.Images.SetKeyName(2, "ConditionOut.ico");
            this.imageList1.Images.SetKeyName(3, "Delete.ico");
            this.imageList1.Images.SetKeyName(4, "Exit.ico");
            this.imageList1.Images.SetKeyName(5, "ExportToExcel.ico");
            this.imageList1.Images.SetKeyName(6, "Filtrate.ico");
            this.imageList1.Images.SetKeyName(7, "Image.ico");
            this.imageList1.Images.SetKeyName(8, "Print.ico");
            this.imageList1.Images.SetKeyName(9, "Save.ico");
            this.imageList1.Images.SetKeyName(10, "SaveAs.ico");
            this.imageList1.Images.SetKeyName(11, "Tree.ico");
            // 
            // toolStrip_Dict
            // 
            this.toolStrip_Dict.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_Dict.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Dict.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Append,
            this.toolStripButtonAsset});
            this.toolStrip_Dict.Location = new System.Drawing.Point(436, 306);
            this.toolStrip_Dict.Name = "toolStrip_Dict";
            this.toolStrip_Dict.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip_Dict.Size = new System.Drawing.Size(49, 25);
            this.toolStrip_Dict.TabIndex = 26;
            this.toolStrip_Dict.Tag = "1";
            this.toolStrip_Dict.Text = "toolStrip1";
            this.toolStrip_Dict.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_Dict_ItemClicked);
            // 
            // toolStripButton_Append
            // 
            this.toolStripButton_Append.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Append.Image = ((System.Drawing.Image)(Resources.GetObject("toolStripButton_Append.Image")));
            this.toolStripButton_Append.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Append.Name = "toolStripButton_Append";
            this.toolStripButton_Append.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Append.Tag = "selectField";
            this.toolStripButton_Append.Text = "选择数据";
            this.toolStripButton_Append.ToolTipText = "选择数据及维护字段";
            // 
            // toolStripButtonAsset
            // 
            this.toolStripButtonAsset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAsset.Image = ((System.Drawing.Image)(Resources.GetObject("toolStripButtonAsset.Image")));
            this.toolStripButtonAsset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAsset.Name = "toolStripButtonAsset";
            this.toolStripButtonAsset.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAsset.Tag = "Asset";
            this.toolStripButtonAsset.Text = "选择台账";
            this.toolStripButtonAsset.ToolTipText = "选择资产台账";
            // 
            // mainMenu_DisposalDoc
            // 
            this.mainMenu_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.操作ToolStripMenuItem});
            this.mainMenu_DisposalDoc.Location = new System.Drawing.Point(0, 24);
            this.mainMenu_DisposalDoc.Name = "mainMenu_DisposalDoc";
            this.mainMenu_DisposalDoc.Size = new System.Drawing.Size(931, 24);
            this.mainMenu_DisposalDoc.TabIndex = 27;
            this.mainMenu_DisposalDoc.Visible = false;
            // 
            // 操作ToolStripMenuItem
            // 
            this.操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_selectField,
            this.menuItem_Asset});
            this.操作ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.操作ToolStripMenuItem.Name = "操作ToolStripMenuItem";
            this.操作ToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.操作ToolStripMenuItem.Text = "操作(&A)";
            // 
            // menuItem_selectField
            // 
            this.menuItem_selectField.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_selectField.MergeIndex = 402;
            this.menuItem_selectField.Name = "menuItem_selectField";
            this.menuItem_selectField.Size = new System.Drawing.Size(196, 22);
            this.menuItem_selectField.Tag = "selectField";
            this.menuItem_selectField.Text = "选择数据及维护字段(&B)";
            this.menuItem_selectField.Visible = false;
            this.menuItem_selectField.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_Asset
            // 
            this.menuItem_Asset.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_Asset.MergeIndex = 401;
            this.menuItem_Asset.Name = "menuItem_Asset";
            this.menuItem_Asset.Size = new System.Drawing.Size(196, 22);
            this.menuItem_Asset.Tag = "Asset";
            this.menuItem_Asset.Text = "选择资产或设备台账(&J)";
            this.menuItem_Asset.Visible = false;
            this.menuItem_Asset.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // FrmAssetStatusChangeDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 642);
            this.Controls.Add(this.mainMenu_DisposalDoc);
            this.Controls.Add(this.toolStrip_Dict);
            this.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip = this.mainMenu_DisposalDoc;
            this.Name = "FrmAssetStatusChangeDoc";
            this.Text = "FrmAssetStatusChangeDoc";
            this.Load += new System.EventHandler(this.FrmAssetStatusChangeDoc_Load);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.Controls.SetChildIndex(this.toolStrip_Dict, 0);
            this.Controls.SetChildIndex(this.mainMenu_DisposalDoc, 0);
            this.toolStrip_Dict.ResumeLayout(false);
            this.toolStrip_Dict.PerformLayout();
            this.mainMenu_DisposalDoc.ResumeLayout(false);
            this.mainMenu_DisposalDoc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
