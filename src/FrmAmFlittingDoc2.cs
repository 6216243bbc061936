/*
 * Edits an asset transfer document in the base's panRelGradeDict1 grid-and-card pair, plus a
 * separate attachment grid, and each fill writes one asset's values into the current card. Toolbar
 * and menu tags are lowercased and routed through DoOperation. It fills the card's asset fields
 * from an import dialog, an asset lookup or a transfer-journal lookup, or runs the configured
 * check items. The form's Tag is an XML settings fragment, parsed on load and parsed again
 * whenever check items or the node type are needed. Load must run before any handler fires,
 * because it captures the original asset_No2 lookup tags and the card text boxes that the
 * department, asset and zmzm2 handlers use, and then wires those handlers. Saving is gated by
 * BeforeSave's field rules, and approval and submission by the check items in the pass and submit
 * hooks.
 */
using System;
using System.Xml;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Sylelin;
using Sylelin.UI;
using Sylelin.UI.Base;
using Sylelin.UI.Controls;
using BeldaNia.UI.AssetMgr;
using System.Collections.Generic;

namespace BeldaNia.UI.Disposal
{
    public class FrmAmFlittingDoc2 : DocBase
    {
        private ToolStrip toolBar_DisposalDoc;
        private ToolStripButton toolBarButton_ImpData;
        private ToolStripButton toolBarButton_SelectAsset;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStrip toolStrip_Dict;
        private ToolStripButton toolStripButton1;

        /// <summary>
        /// Sent to the import dialog both as the IMPORTEDNOTEID-OID query condition and as its
        /// DisposalID.
        /// </summary>
        private string disposalType = "9504"; //调拨
        /// <summary>
        /// Original lookup Tag of the grid's asset_No2 column, captured in Load. The department
        /// filters always edit a clone of it, so assigning it back undoes any filter.
        /// </summary>
        public XmlNode assetTag = null;
        /// <summary>
        /// Original Tag of the card's asset_No2 text box, captured in Load; dept1Changed restores
        /// it when dept1-OID is empty.
        /// </summary>
        public XmlNode cardAssetTag = null;
        /// <summary>
        /// Original Tag of the Helpasset_No2 button. It is restored separately because, while a
        /// filter applies, the button gets the clone made from cardAssetTag.
        /// </summary>
        public XmlNode assetButtonTag = null;
        private string changeEqui = string.Empty;
        /// <summary>
        /// Set from the ChangeAttachement setting in Load; the value "1" makes setInterface show
        /// the attachment panel's first three buttons.
        /// </summary>
        private string changeAttachement = string.Empty;
        /// <summary>
        /// Replaced in Load by ItemGrids["grid_attach"], whose events are then wired to the
        /// attachment handlers.
        /// </summary>
        private PanEntityDataGridView dgv_Attachement = new PanEntityDataGridView();
        /// <summary>
        /// True while the asset_No handler blanks asset_No2, so the CellValueChanged raised by that
        /// write returns at once.
        /// </summary>
        private bool gridCellChange = false;
        /// <summary>
        /// Card text boxes located by name in Load; they stay null until then. The ReadOnly flag of
        /// txtAsset_no serves as the test for whether the card may be edited.
        /// </summary>
        private TextBox txtAsset_no = null;
        private TextBox txtAsset_no2 = null;
        /// <summary>
        /// The card's dept1-No and dept2-No boxes; their TextChanged events drive the usage-unit
        /// lookups and the zmzm2 recomputation.
        /// </summary>
        private TextBox dept1 = null;
        private TextBox dept2 = null;
        private TextBox asset_id = null;
        private TextBox dept1_id = null;
        private TextBox dept2_id = null;
        private TextBox assetCate_id = null;
        private TextBox assetCate = null;
        /// <summary>
        /// True while dgv_Attachement_AfterInsert fills its defaults, so the attachment
        /// CellValueChanged handler ignores those writes.
        /// </summary>
        private bool itemInsert = false;
        /// <summary>
        /// Index of the main grid row recorded on load, insert or row change;
        /// textBox_assetNo_TextChanged clears asset_No2 only while the current row still has this
        /// index.
        /// </summary>
        private int rowIndex = 0;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmAmFlittingDoc2()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            toolBar_DisposalDoc.Items.Remove(toolBarButton_SelectAsset); //暂时不用这个功能
            // Handed to DocBase as its own toolbar; Load calls RefishSelfToolBar after the
            // settings are read.
            base.SelfToolBar = toolBar_DisposalDoc;
        }

        /// <summary>
        /// Makes sure the card can be edited, opens the import dialog limited to disposalType, and
        /// on OK copies the chosen asset into the card. It also registers InsertDisDocData as the
        /// dialog's RefreshADData callback, which is a second, XML-based route into the card.
        /// </summary>
        private void ImportCheckAsset()
        {
            if (!CheckDoc())
                return;
            
            FrmAssetDisposalImport frmImp = new FrmAssetDisposalImport();
            string queryConn = "";
            string GsberID = "";
            string UseDept = "";
            // Produces a single IMPORTEDNOTEID-OID element that wraps the current disposalType.
            queryConn = queryConn + "<IMPORTEDNOTEID-OID>" + disposalType + "</IMPORTEDNOTEID-OID>";
            frmImp.queryConn = queryConn;
            frmImp.RefreshADData = new FrmAssetDisposalImport.RefreshAssetDisposalData(InsertDisDocData);
            frmImp.DisposalID = disposalType;
            frmImp.GsberID = GsberID;
            frmImp.UseDept = UseDept;
            if (frmImp.ShowDialog() == DialogResult.OK)
            {
                InsertAssetDisData(frmImp.CheckResultDataBySelect);
            } 
            // The dialog is disposed whether or not the user confirmed.
            frmImp.Dispose();

        }

        /// <summary>
        /// Copies one selected import row into the card. Rows with a non-blank equi_no are skipped,
        /// and the loop stops after the first row it writes, so any later selections are ignored.
        /// Source columns are renamed on the way (JZ to zcjz, ZCJZ to ytjzzb, ZCJE to zmje), the
        /// same mapping the other fill methods use.
        /// </summary>
        private void InsertAssetDisData(Sylelin.UI.Controls.DataSelectionResultCollection checkDataRows)
        {
            if (checkDataRows == null)
                return;
            if (base.ItemGrid == null)
                return;
            foreach (DataSelectionResult checkRow in checkDataRows)
            {
                DataRowView rowData = checkRow.Tag as DataRowView;

                if (!string.IsNullOrEmpty(rowData["equi_no"].ToString().Trim()))
                {
                    continue;
                }

                panRelGradeDict1.SetValueByName("asset_OID", rowData["ASSET_ID"].ToString());
                panRelGradeDict1.SetValueByName("asset_No", rowData["ANLN1"].ToString());
                panRelGradeDict1.SetValueByName("asset_No2", rowData["ANLN2"].ToString());
                panRelGradeDict1.SetValueByName("asset_Name", rowData["TXT50"].ToString());
                panRelGradeDict1.SetValueByName("asset_cost_center_No", rowData["KOSTL-No"].ToString());
                panRelGradeDict1.SetValueByName("asset_cost_center_Name", rowData["KOSTL-Name"].ToString());
                panRelGradeDict1.SetValueByName("asset_TXA50", rowData["TXA50"].ToString());
                panRelGradeDict1.SetValueByName("asset_HERST", rowData["HERST"].ToString());
                panRelGradeDict1.SetValueByName("asset_AKTIV", rowData["AKTIV"].ToString());
                panRelGradeDict1.SetValueByName("asset_NDJAR", rowData["NDJAR"].ToString());
                panRelGradeDict1.SetValueByName("ysynx", rowData["YSYNX"].ToString());
                panRelGradeDict1.SetValueByName("zcyz", rowData["ZCYZ"].ToString());
                panRelGradeDict1.SetValueByName("zcljzj", rowData["ZCLJZJ"].ToString());
                panRelGradeDict1.SetValueByName("zcjz", rowData["JZ"].ToString());
                panRelGradeDict1.SetValueByName("ytjzzb", rowData["ZCJZ"].ToString());
                panRelGradeDict1.SetValueByName("zmje", rowData["ZCJE"].ToString());
                panRelGradeDict1.SetValueByName("zcyzj", rowData["YZJ"].ToString());
                // The import row's own OID is stored as jour_id; SelectFlittingJour stores its row
                // OID as db_jour_id instead.
                panRelGradeDict1.SetValueByName("jour_id", rowData["OID"].ToString());
                panRelGradeDict1.SetValueByName("asset_USEDEPT_OID", rowData["CurrUseDept-OID"].ToString());
                panRelGradeDict1.SetValueByName("asset_GSBER_OID", rowData["GSBER-OID"].ToString());
                panRelGradeDict1.SetValueByName("sl", rowData["sl"].ToString());
                break;
            }



           
        }


        private string GetGridViewRowValue(DataGridViewRow curRow, string colName)
        {
            if (curRow.Cells[colName].Value != null)
                return curRow.Cells[colName].Value.ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// XML counterpart of InsertAssetDisData. It walks the children of docData, skips those
        /// whose equi-OID is non-empty, and writes only the first remaining child into the card.
        /// Missing child elements come back as empty strings, so the matching card fields are set
        /// to empty.
        /// </summary>
        private void InsertDisDocData(XmlNode docData)
        {
            if (docData == null)
                return;
            if (base.ItemGrid == null)
                return;

            XmlNode node = docData.FirstChild;
           
            while (node != null)
            {
                if (!string.IsNullOrEmpty(GetXmlNodeInnerText(node, "equi-OID")))
                {
                    // The node must advance before continue; otherwise the loop would test the
                    // same node forever.
                    node = node.NextSibling;
                    continue;
                }


                panRelGradeDict1.SetValueByName("asset_OID", GetXmlNodeInnerText(node, "asset-OID"));
                panRelGradeDict1.SetValueByName("asset_No", GetXmlNodeInnerText(node, "asset-No"));
                panRelGradeDict1.SetValueByName("asset_Name", GetXmlNodeInnerText(node, "asset-Name"));
                panRelGradeDict1.SetValueByName("asset_No2", GetXmlNodeInnerText(node, "asset-No2"));
                panRelGradeDict1.SetValueByName("asset_cost_center_No", GetXmlNodeInnerText(node, "kostl-No"));
                panRelGradeDict1.SetValueByName("asset_cost_center_Name", GetXmlNodeInnerText(node, "kostl-Name"));
                panRelGradeDict1.SetValueByName("asset_TXA50", GetXmlNodeInnerText(node, "asset-TXA50"));
                panRelGradeDict1.SetValueByName("asset_HERST", GetXmlNodeInnerText(node, "asset-HERST"));
                panRelGradeDict1.SetValueByName("asset_AKTIV", GetXmlNodeInnerText(node, "asset-AKTIV"));
                panRelGradeDict1.SetValueByName("asset_NDJAR", GetXmlNodeInnerText(node, "asset-NDJAR"));
                panRelGradeDict1.SetValueByName("ysynx", GetXmlNodeInnerText(node, "ysynx"));
                panRelGradeDict1.SetValueByName("zcyz", GetXmlNodeInnerText(node, "zcyz"));
                panRelGradeDict1.SetValueByName("zcljzj", GetXmlNodeInnerText(node, "zcljzj"));
                panRelGradeDict1.SetValueByName("zcjz", GetXmlNodeInnerText(node, "zcjz"));
                panRelGradeDict1.SetValueByName("ytjzzb", GetXmlNodeInnerText(node, "ytjzzb"));
                panRelGradeDict1.SetValueByName("zmje", GetXmlNodeInnerText(node, "zmje"));
                panRelGradeDict1.SetValueByName("zcyzj", GetXmlNodeInnerText(node, "zcyzj"));
                panRelGradeDict1.SetValueByName("asset_USEDEPT_OID", GetXmlNodeInnerText(node, "UseDept-OID"));
                panRelGradeDict1.SetValueByName("asset_GSBER_OID", GetXmlNodeInnerText(node, "GSBER-OID"));
                panRelGradeDict1.SetValueByName("sl", GetXmlNodeInnerText(node, "sl"));
                break;
            }
        }

        /// <summary>
        /// Returns the inner text of the first node that matches the XPath xnName under xn, or ""
        /// when nothing matches. xn itself must not be null.
        /// </summary>
        public static string GetXmlNodeInnerText(XmlNode xn, string xnName)
        {
            if (xn.SelectSingleNode(xnName) == null)
                return "";
            else
                return xn.SelectSingleNode(xnName).InnerText;
        }


        /// <summary>
        /// Prepares the card for editing: with no rows it inserts one, otherwise it switches a card
        /// in Read state to Modify. It always returns true, so callers go on.
        /// </summary>
        private bool CheckDoc()
        {
            if (panRelGradeDict1.panGridlRelGradeDict.Rows.Count == 0)
                panRelGradeDict1.Insert();
            else
            {
                if (panRelGradeDict1.panDictCard.CardState == State.Read)
                    panRelGradeDict1.Modify();
            }
            return true;
        }

        /// <summary>
        /// Lets the user pick from the asset lookup and copies the first result into the card. It
        /// reads the asset table's own column names (OID, No, Name, used_years, ZCYZJ, MENGE)
        /// rather than the import ones.
        /// </summary>
        private void SelectAsset()
        {
            if (panRelGradeDict1 == null)
                return;
            if (!CheckDoc())
                return;
            // Limits the lookup to assets whose manage_status is one of the three listed codes and
            // that have no am_flitting_jour row with data_status 1 for the same asset.
            string exp = " [manage_status] in ('5101','5103','5110') and not exists (select asset_id from am_flitting_jour  where data_status = 1 and asset_id= [OID]) ";
            DataSelectionResultCollection aResults = DataSelectionHelper.GetDataSelectionResult("资产", exp,false);				
            if (aResults == null || aResults.Count == 0)
                return;

            // Only the first selected row is used.
            DataRowView rowData = aResults[0].Tag as DataRowView;
            panRelGradeDict1.SetValueByName("asset_OID", rowData["OID"].ToString());
            panRelGradeDict1.SetValueByName("asset_No", rowData["No"].ToString());
            panRelGradeDict1.SetValueByName("asset_No2", rowData["ANLN2"].ToString());
            panRelGradeDict1.SetValueByName("asset_Name", rowData["Name"].ToString());
            panRelGradeDict1.SetValueByName("asset_cost_center_No", rowData["KOSTL-No"].ToString());
            panRelGradeDict1.SetValueByName("asset_cost_center_Name", rowData["KOSTL-Name"].ToString());
            panRelGradeDict1.SetValueByName("asset_TXA50", rowData["TXA50"].ToString());
            panRelGradeDict1.SetValueByName("asset_HERST", rowData["HERST"].ToString());
            panRelGradeDict1.SetValueByName("asset_AKTIV", rowData["AKTIV"].ToString());
            panRelGradeDict1.SetValueByName("asset_NDJAR", rowData["NDJAR"].ToString());
            panRelGradeDict1.SetValueByName("ysynx", rowData["used_years"].ToString());
            panRelGradeDict1.SetValueByName("zcyz", rowData["ZCYZ"].ToString());
            panRelGradeDict1.SetValueByName("zcljzj", rowData["ZCLJZJ"].ToString());
            panRelGradeDict1.SetValueByName("zcjz", rowData["JZ"].ToString());
            panRelGradeDict1.SetValueByName("ytjzzb", rowData["ZCJZ"].ToString());
            panRelGradeDict1.SetValueByName("zmje", rowData["ZCJE"].ToString());
            panRelGradeDict1.SetValueByName("zcyzj", rowData["ZCYZJ"].ToString());
            panRelGradeDict1.SetValueByName("asset_USEDEPT_OID", rowData["UseDept-OID"].ToString());
            panRelGradeDict1.SetValueByName("asset_GSBER_OID", rowData["GSBER-OID"].ToString());
            panRelGradeDict1.SetValueByName("sl", rowData["MENGE"].ToString());



        }


         /// <summary>
         /// Fills the card from the first selected transfer-journal row. Compared with the other
         /// fill methods, it also copies bfyy and stores the journal row's OID as db_jour_id.
         /// </summary>
         private void SelectFlittingJour()
         {

             if (!CheckDoc())
                 return;
             // Open transfer journal rows: active rows that are either unfinished with status 100,
             // or in status 101.
             string exp = "[data_status]=1 and (([finished]=0 and [status]=100) or [status] =101 )";
             DataSelectionResultCollection aResults = DataSelectionHelper.GetDataSelectionResult("SelectFlittingJour", Sylelin.XmlUtil.FormatXmlText(exp));

             if (aResults == null || aResults.Count == 0)
                 return;
            
             DataRowView row = (DataRowView)aResults[0].Tag;
                 
             panRelGradeDict1.SetValueByName("asset_OID", row["ASSET_ID"].ToString());
             panRelGradeDict1.SetValueByName("asset_No", row["ANLN1"].ToString());
             panRelGradeDict1.SetValueByName("asset_No2", row["ANLN2"].ToString());
             panRelGradeDict1.SetValueByName("asset_Name", row["TXT50"].ToString());
             panRelGradeDict1.SetValueByName("asset_cost_center_No", row["kostl-No"].ToString());
             panRelGradeDict1.SetValueByName("asset_cost_center_Name", row["kostl-Name"].ToString());
             panRelGradeDict1.SetValueByName("asset_TXA50", row["TXA50"].ToString());
             panRelGradeDict1.SetValueByName("asset_HERST", row["HERST"].ToString());
             panRelGradeDict1.SetValueByName("asset_AKTIV", row["AKTIV"].ToString());
             panRelGradeDict1.SetValueByName("asset_NDJAR", row["NDJAR"].ToString());
             panRelGradeDict1.SetValueByName("ysynx", row["ysynx"].ToString());
             panRelGradeDict1.SetValueByName("zcyz", row["zcyz"].ToString());
             panRelGradeDict1.SetValueByName("zcljzj", row["zcljzj"].ToString());
             panRelGradeDict1.SetValueByName("zcjz", row["jz"].ToString());
             panRelGradeDict1.SetValueByName("ytjzzb", row["zcjz"].ToString());
             panRelGradeDict1.SetValueByName("zmje", row["zcje"].ToString());
             panRelGradeDict1.SetValueByName("zcyzj", row["zcyzj"].ToString());
             panRelGradeDict1.SetValueByName("sl", row["sl"].ToString());
             panRelGradeDict1.SetValueByName("asset_USEDEPT_OID", row["USEDEPT-OID"].ToString());
             panRelGradeDict1.SetValueByName("asset_GSBER_OID", row["GSBER-OID"].ToString());
             panRelGradeDict1.SetValueByName("bfyy", row["bfyy"].ToString());
             panRelGradeDict1.SetValueByName("db_jour_id", row["OID"].ToString());
         }
        /// <summary>
        /// Routes a menu item by its lowercased Tag. Unlike the toolbar handlers, it does not skip
        /// items with no Tag, so the Tag must be set.
        /// </summary>
        private void menuItem_Click(object sender, System.EventArgs e)
        {
            DoOperation((sender as ToolStripMenuItem).Tag.ToString().ToLower());
        }

        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items without a Tag, such as the separator, do nothing.
            if (e.ClickedItem.Tag == null)
                return;
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        /// <summary>
        /// Re-reads the form's XML settings on every call, so the check list and NodeType follow
        /// the current Tag. It then dispatches "impdata", "selectasset", "selectscrapjour" or
        /// "check"; any other code does nothing.
        /// </summary>
        private void DoOperation(string operCode)
        {
            string CheckItems = "";
            string CheckList = "";
            string Function_CheckList = "";
            string function_cate = "";
            string nodeType = "";

            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<arg>" + Tag.ToString() + "</arg>");
            for (XmlNode node = doc.DocumentElement.FirstChild; node != null; node = node.NextSibling)
            {
                switch (node.Name)
                {
                    case "NodeCheckList":
                        CheckList = node.InnerText;
                        break;
                    case "FuncCheckList":
                        Function_CheckList = node.InnerText;
                        break;
                    case "function_cate": 
                        function_cate = node.InnerText;
                        break;
                    case "NodeType":
                        nodeType = node.InnerText;
                        break;
                }
            }
            // In verify mode the node-level check list applies; in every other mode the
            // function-level list applies.
            if (FunctionCate == Sylelin.UI.Base.FuncCate.Verify)
                CheckItems = CheckList;
            else
                CheckItems = Function_CheckList;
            string check_type = "";
            switch (operCode)
            {
                case "impdata":
                    ImportCheckAsset();
                    break;
                case "selectasset":
                    SelectAsset();
                    break;

                case "selectscrapjour":
                    SelectFlittingJour();
                    break;

                case "check":
                    if (string.IsNullOrEmpty(CheckItems))
                    {
                        BeldaNia.UI.AssetMgr.AssetMgr.ShowWarningMessage("尚未定义校验项目!");
                        break;
                    }

                    // NodeType "2" or a missing NodeType runs the submit-level check, and NodeType
                    // "1" runs the ordinary one. Any other value also leaves check_type empty.
                    if (nodeType == "2" || nodeType == "")
                        check_type = "submit";
                    if (nodeType == "1")
                        check_type = "";

                    BeldaNia.UI.AssetMgr.AssetMgr.CheckDataSucceed(panRelGradeDict1, CheckItems, "DB", check_type);
                    // The report is shown after the check whatever its result.
                    BeldaNia.UI.AssetMgr.AssetMgr.ShowCheckReport(this);
                    break;
            }

        }

        /// <summary>
        /// Makes the same check-list choice as DoOperation, for the pass and submit hooks; the
        /// result is an empty string when the chosen element is absent.
        /// </summary>
        private string GetCheckList()
        {
            string CheckItems = "";
            string CheckList = "";
            string Function_CheckList = "";
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<arg>" + Tag.ToString() + "</arg>");
            for (XmlNode node = doc.DocumentElement.FirstChild; node != null; node = node.NextSibling)
            {
                switch (node.Name)
                {
                    case "NodeCheckList":
                        CheckList = node.InnerText;
                        break;
                    case "FuncCheckList":
                        Function_CheckList = node.InnerText;
                        break;
                }
            }
            if (FunctionCate == Sylelin.UI.Base.FuncCate.Verify)
                CheckItems = CheckList;
            else
                CheckItems = Function_CheckList;
            return CheckItems;

        }

        /// <summary>
        /// Records the new current row and rebuilds the grid's asset_No2 filter from that row's
        /// dept1_OID.
        /// </summary>
        private void panRelGradeDict1_AfterInsert()
        {
            if (panRelGradeDict1.panGridlRelGradeDict.CurrentRow != null)
                rowIndex = panRelGradeDict1.panGridlRelGradeDict.CurrentRow.Index;
            resetGridCondition();

        }

        /// <summary>
        /// On each row change, rebuilds the asset_No2 filter for the new row, re-shows the
        /// attachment buttons if allowed, and returns focus to the grid. CurrentRow must be
        /// non-null here.
        /// </summary>
        private void panRelGradeDict1_SelectRowChanged()
        {
            rowIndex = panRelGradeDict1.panGridlRelGradeDict.CurrentRow.Index;
            resetGridCondition();
            setInterface();
            panRelGradeDict1.panGridlRelGradeDict.Focus();
        }

        /// <summary>
        /// Shows the first three controls of grid_attach_ButtonPanel when the mode is neither
        /// Browse nor VerifyCheck and ChangeAttachement is "1". It never hides them, so in other
        /// modes the panel keeps whatever visibility it already has.
        /// </summary>
        private void setInterface()
        {
            if (FunctionCate != Sylelin.UI.Base.FuncCate.Browse && FunctionCate != Sylelin.UI.Base.FuncCate.VerifyCheck)
            {
                if (changeAttachement == "1")
                {
                    (PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_attach_ButtonPanel").Controls[0]).Visible = true;
                    (PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_attach_ButtonPanel").Controls[1]).Visible = true;
                    (PubClass.FindControl(panRelGradeDict1.panDictCard, "grid_attach_ButtonPanel").Controls[2]).Visible = true;
                }

            }
        }

        /// <summary>
        /// Narrows the grid's asset_No2 lookup to the current row's dept1_OID by adding a
        /// USEDEPT_id condition to every Helper node's WhereList. For dept1Id 42, an empty
        /// WhereList becomes "USEDEPT_id = 42" and "a=1" becomes "a=1 and USEDEPT_id = 42". It does
        /// nothing until Load has set assetTag, and an empty dept1_OID puts the original tag back.
        /// </summary>
        private void resetGridCondition()
        {
            PanEntityDataGridView dgv = panRelGradeDict1.panGridlRelGradeDict;
            if (dgv.CurrentRow != null && assetTag != null)
            {
                string dept1Id = dgv.CurrentRow.Cells["dept1_OID"].Value.ToString();
                //将XmlNode进行深度复制
                XmlNode refTag = assetTag.Clone();
                // Editing only the clone keeps assetTag unchanged, so conditions do not pile up
                // across row changes and the unfiltered tag can always be restored.
                if (!string.IsNullOrEmpty(dept1Id))
                {
                    foreach (XmlNode node in refTag.ChildNodes)
                    {
                        if (node.Name == "Helper")
                        {
                            // Every Helper node must carry a WhereList attribute, or this read
                            // throws.
                            string exp = node.Attributes["WhereList"].Value;
                            if (exp.Trim() == "")
                                node.Attributes["WhereList"].Value = "USEDEPT_id = " + dept1Id;
                            else
                                node.Attributes["WhereList"].Value = exp + " and USEDEPT_id = " + dept1Id;
                        }
                    }

                    dgv.Columns["asset_No2"].Tag = refTag;
                }
                else
                    dgv.Columns["asset_No2"].Tag = assetTag; //维持原状
            }
        }

        /// <summary>
        /// Collects every rule failure into one message. Any failure is shown through dealFalMsg
        /// and cancels the save; on success, the current user and date are stamped as the modifier.
        /// Within this method the local dept1 and dept2 strings hide the TextBox fields of the same
        /// name.
        /// </summary>
        private bool panRelGradeDict1_BeforeSave()
        {
            string msg = "";
            string dept1 = panRelGradeDict1.GetValueByName("dept1-No");
            string dept2 = panRelGradeDict1.GetValueByName("dept2-No");
            // Two empty department numbers are equal too, so they are reported as a duplicate.
            if (dept1 == dept2)
                msg += "调入单位与调出单位重复,请重新选择！" + Environment.NewLine;
            string asset_cost_center1OID = panRelGradeDict1.GetValueByName("ANLUE1-No");
            string cost_center1OID = panRelGradeDict1.GetValueByName("cost_center1-No");
            if (!string.IsNullOrEmpty(asset_cost_center1OID) && !string.IsNullOrEmpty(cost_center1OID))
            {
                // When both values are long enough, the first four characters of the usage unit
                // are compared with characters 1 to 4 of the cost center, so unit "1234" and cost
                // center "X1234" match. Shorter values must be equal in full, and an empty value
                // on either side skips the rule.
                if (asset_cost_center1OID.Length >= 4 && cost_center1OID.Length >= 5)
                {
                    string asset_cost_center1 = asset_cost_center1OID.Substring(0, 4);
                    string cost_center1 = cost_center1OID.Substring(1, 4);
                    if (asset_cost_center1 != cost_center1)
                        msg += "调出成本中心[" + cost_center1OID + "]与调出使用单位[" + asset_cost_center1OID + "]不匹配!" + Environment.NewLine;
                }
                else
                {
                    if (asset_cost_center1OID != cost_center1OID)
                    {
                        msg += "调出成本中心[" + cost_center1OID + "]与调出使用单位[" + asset_cost_center1OID + "]不匹配!" + Environment.NewLine;
                    }
                }
            }
            string asset_cost_center2OID = panRelGradeDict1.GetValueByName("ANLUE2-No");
            string cost_center2OID = panRelGradeDict1.GetValueByName("cost_center2-No");
            if (!string.IsNullOrEmpty(asset_cost_center2OID) && !string.IsNullOrEmpty(cost_center2OID))
            {
                // Same rule for the receiving side, using ANLUE2-No and cost_center2-No.
                if (asset_cost_center2OID.Length >= 4 && cost_center2OID.Length >= 5)
                {
                    string asset_cost_center2 = asset_cost_center2OID.Substring(0, 4);
                    string cost_center2 = cost_center2OID.Substring(1, 4);
                    if (asset_cost_center2 != cost_center2)
                        msg += "调入成本中心[" + cost_center2OID + "]与调入使用单位[" + asset_cost_center2OID + "]不匹配!" + Environment.NewLine;
                }
                else
                {
                    if (asset_cost_center2OID != cost_center2OID)
                    {
                        msg += "调入成本中心[" + cost_center2OID + "]与调入使用单位[" + asset_cost_center2OID + "]不匹配!" + Environment.NewLine;
                    }
                }
            }


            string profit_center1 = panRelGradeDict1.GetValueByName("profit_center1-No");
            string profit_center2 = panRelGradeDict1.GetValueByName("profit_center2-No");

            string kostl_v2 = panRelGradeDict1.GetValueByName("KOSTLV2-No");
            // Profit centers that differ, including one empty and one set, require KOSTLV2-No to
            // be filled.
            if (profit_center1 != profit_center2 && string.IsNullOrEmpty(kostl_v2))
                msg += "跨利润中心调拨时调入管理部门必填!" + Environment.NewLine;



            if (!string.IsNullOrEmpty(msg))
            {
                panRelGradeDict1.dealFalMsg(msg);
                return false;
            }
            else
            {
                // The modifier fields are refreshed only when every rule passes.
                panRelGradeDict1.SetGridValueByName("modi_init-OID",AppGlobalVariable.g_UserID);
                panRelGradeDict1.SetGridValueByName("modi_init-No",AppGlobalVariable.g_UserNo);
                panRelGradeDict1.SetGridValueByName("modi_init-Name",AppGlobalVariable.g_UserName);
                panRelGradeDict1.SetGridValueByName("modi_date",AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
                return true;
            }
        }

        /// <summary>
        /// Editing asset_No clears asset_No2, because the sub-number belongs to the old main
        /// number. Editing dept1_OID re-filters the asset_No2 lookup, the same way
        /// resetGridCondition does.
        /// </summary>
        private void panGridlRelGradeDict_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (gridCellChange)
                return;
            if (panRelGradeDict1.panGridlRelGradeDict.Rows[e.RowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "asset_No")
            {
                // Writing asset_No2 raises CellValueChanged again; this flag makes that nested
                // call return before it reaches this branch.
                gridCellChange = true;
                panRelGradeDict1.panGridlRelGradeDict.Rows[e.RowIndex].Cells["asset_No2"].Value = "";
                gridCellChange = false;
                // The card's asset_No2 box is cleared too, which relies on txtAsset_no2 having
                // been found in Load.
                txtAsset_no2.Clear();
            }
            PanEntityDataGridView dgv = panRelGradeDict1.panGridlRelGradeDict;
            if (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].OwningColumn.Name == "dept1_OID")
            {
                string dept1Id = dgv.Rows[e.RowIndex].Cells["dept1_OID"].Value.ToString();
                // Same filtering as resetGridCondition, applied to the edited row. assetTag is
                // already set here, because Load attaches this handler only after capturing it.
                XmlNode refTag = assetTag.Clone(); //将XmlNode进行深度复制
                if (!string.IsNullOrEmpty(dept1Id))
                {
                    foreach (XmlNode node in refTag.ChildNodes)
                    {
                        if (node.Name == "Helper")
                        {
                            string exp = node.Attributes["WhereList"].Value;
                            if (exp.Trim() == "")
                                node.Attributes["WhereList"].Value = "USEDEPT_id = " + dept1Id;
                            else
                                node.Attributes["WhereList"].Value = exp + " and USEDEPT_id = " + dept1Id;
                        }
                    }
                    panRelGradeDict1.panGridlRelGradeDict.Columns["asset_No2"].Tag = refTag;
                }
                else
                    panRelGradeDict1.panGridlRelGradeDict.Columns["asset_No2"].Tag = assetTag; //维持原状
            }
        }
        /// <summary>
        /// Runs when the card's dept1-No text changes, and once from Load. While the card is
        /// editable and a grid row is current, it filters the card's asset_No2 box and its help
        /// button by dept1-OID and copies dept1-OID into the row's dept1_OID cell. It then looks up
        /// the outgoing usage unit (ANLUE1) and recomputes zmzm2.
        /// </summary>
        private void dept1Changed(object sender, EventArgs e)
        {
            if (txtAsset_no.ReadOnly)
                return;
            if (panRelGradeDict1.panGridlRelGradeDict.CurrentRow == null)
                return;
            TextBox helpControl = PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "asset_No2") as TextBox;
            Button btn = PubClass.FindControl(panRelGradeDict1.panDictCard, "Helpasset_No2") as Button;
            PanRefGradeDictCard card = panRelGradeDict1.panDictCard;
            string dept1Id = card.GetTextByName("dept1-OID");
            XmlNode refTag = cardAssetTag.Clone(); //将XmlNode进行深度复制
            if (!string.IsNullOrEmpty(dept1Id))
            {
                foreach (XmlNode node in refTag.ChildNodes)
                {
                    if (node.Name == "Helper")
                    {
                        string exp = node.Attributes["WhereList"].Value;
                        if (exp == "")
                            node.Attributes["WhereList"].Value = " USEDEPT_id =" + dept1Id;
                        else
                            node.Attributes["WhereList"].Value = exp + " and USEDEPT_id =" + dept1Id;
                    }
                }
                // With a filter, the text box and the button share one clone; without one, each
                // gets back its own original tag.
                helpControl.Tag = refTag;
                btn.Tag = refTag;
            }
            else
            {
                helpControl.Tag = cardAssetTag;
                btn.Tag = assetButtonTag;
            }

            // Writing this cell raises the grid's CellValueChanged, which also re-filters the
            // asset_No2 column for that row.
            panRelGradeDict1.panGridlRelGradeDict.CurrentRow.Cells["dept1_OID"].Value =
                dept1Id;

            string dept1 = panRelGradeDict1.GetValueByName("dept1-No");
            // The lookup key drops the first character of dept1-No, so "X12345" queries No
            // "12345". Only the first match fills ANLUE1; with no match, the ANLUE1 fields keep
            // their old values.
            if (dept1.Length >= 5)
            {
                XmlNode usageUnits = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>PUBSAP_T087V</EntityID><Condition><No>" + dept1.Substring(1, dept1.Length - 1) + "</No><data_source>SAP</data_source></Condition>");
                if (usageUnits.ChildNodes.Count > 0)
                {
                    panRelGradeDict1.SetValueByName("ANLUE1-OID", usageUnits.FirstChild.SelectSingleNode("OID").InnerText);
                    panRelGradeDict1.SetValueByName("ANLUE1-No", usageUnits.FirstChild.SelectSingleNode("No").InnerText);
                    panRelGradeDict1.SetValueByName("ANLUE1-Name", usageUnits.FirstChild.SelectSingleNode("Name").InnerText);
                }

            }
            setZmzm2();

        }



        /// <summary>
        /// Recomputes zmzm2 whenever the category, either department id or the asset id on the card
        /// changes.
        /// </summary>
        private void pub_textChange(object sender, System.EventArgs e)
        {
            setZmzm2();
        }

        /// <summary>
        /// Reads the form settings, locates the card controls, captures the original lookup tags,
        /// wires the handlers and registers the defaults for new rows. Order matters: assetTag is
        /// read before the grid's CellValueChanged is hooked, and txtAsset_no and both card tags
        /// are set before dept1Changed runs.
        /// </summary>
        private void FrmAmFlittingDoc2_Load(object sender, System.EventArgs e)
        {
            toolBarButton_ImpData.Visible = false;
            XmlDocument doc = new XmlDocument();
            try
            {
                // Tag holds sibling elements with no root, so it is wrapped in <arg>; malformed
                // settings stop the load with a message carrying the parse error.
                doc.LoadXml("<arg>" + Tag.ToString() + "</arg>");
            }
            catch (Exception exc)
            {
                throw new Exception("功能参数格式不正确，" + exc.Message);
            }
            for (XmlNode node = doc.DocumentElement.FirstChild; node != null; node = node.NextSibling)
            {
                switch (node.Name)
                {
                    case "condition":
                        break;
                    case "doc_column":
                        break;
                    case "view":
                        break;
                    case "build":
                        break;
                    case "edit":
                        // An edit element with a dept attribute makes the user's own department
                        // the default receiving department (dept2), but only when UserDeptIsDetail
                        // is true.
                        if (node.Attributes["dept"] != null)
                        {
                            if (base.UserDeptIsDetail)
                            {
                                panRelGradeDict1.AddDefaultValue("dept2-No", AppGlobalVariable.g_UserDeptNo);
                                panRelGradeDict1.AddDefaultValue("dept2-Name", AppGlobalVariable.g_UserDeptName);
                                panRelGradeDict1.AddDefaultValue("dept2-OID", AppGlobalVariable.g_UserDeptID);
                            }
                        }
                        break;
                    case "ChangeEqui":
                        changeEqui = node.InnerText;
                        break;
                    case "ChangeAttachement":
                        changeAttachement = node.InnerText;
                        break;
                }
            }

            base.RefishSelfToolBar();
            // Captured before any filtering, so resetGridCondition and the grid handler can
            // restore it.
            assetTag = (XmlNode)panRelGradeDict1.panGridlRelGradeDict.Columns["asset_No2"].Tag;
            panRelGradeDict1.panGridlRelGradeDict.CellValueChanged +=
                new DataGridViewCellEventHandler(panGridlRelGradeDict_CellValueChanged);
            dept1 = PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "dept1-No") as TextBox;
            dept2 = PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "dept2-No") as TextBox;
            dept1_id = PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "dept1-OID") as TextBox;
            dept2_id = PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "dept2-OID") as TextBox;
            asset_id = PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "asset_OID") as TextBox;
            assetCate_id = PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "asset_cate-OID") as TextBox;


            assetCate = PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "asset_cate-No") as TextBox;

            assetCate.TextChanged += new EventHandler(pub_textChange);
            assetCate_id.TextChanged += new EventHandler(pub_textChange);
            dept1_id.TextChanged += new EventHandler(pub_textChange);
            dept2_id.TextChanged += new EventHandler(pub_textChange);
            asset_id.TextChanged += new EventHandler(pub_textChange);

            txtAsset_no = PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "asset_No") as TextBox;
            txtAsset_no2 = PubClass.FindControl(panRelGradeDict1.panDictCard, panRelGradeDict1.panDictCard.CardControlNamePrefix + "asset_No2") as TextBox;

            txtAsset_no.TextChanged += new EventHandler(textBox_assetNo_TextChanged);
            Button btn = PubClass.FindControl(panRelGradeDict1.panDictCard, "Helpasset_No2") as Button;
            assetButtonTag = (XmlNode)btn.Tag;

            cardAssetTag = (XmlNode)txtAsset_no2.Tag;
            dept1.TextChanged += new EventHandler(dept1Changed);
            dept2.TextChanged += new EventHandler(dept2_TextChanged);

            // Applies the initial asset_No2 filter, ANLUE1 lookup and zmzm2 values for the loaded
            // row.
            dept1Changed(sender, e);
            setInterface();


            // grid_attach must exist and have history and is_delete columns; both are hidden from
            // the user and default to "0" on insert.
            dgv_Attachement = (PanEntityDataGridView)base.ItemGrids["grid_attach"];
            dgv_Attachement.Columns[dgv_Attachement.ColumnNamePrefix + "history"].Visible = false;
            dgv_Attachement.Columns[dgv_Attachement.ColumnNamePrefix + "is_delete"].Visible = false;
            dgv_Attachement.AfterInsert += new AfterHandel(dgv_Attachement_AfterInsert);
            dgv_Attachement.CellValueChanged += new DataGridViewCellEventHandler(dgv_Attachement_CellValueChanged);
            dgv_Attachement.CurrentRowChanged += new AfterHandel(dgv_Attachement_CurrentRowChanged);

            if (panRelGradeDict1.panGridlRelGradeDict.RowCount > 0 && panRelGradeDict1.panGridlRelGradeDict.CurrentRow != null)
                rowIndex = panRelGradeDict1.panGridlRelGradeDict.CurrentRow.Index;

            panRelGradeDict1.AddDefaultValue("app_dept-OID", AppGlobalVariable.g_UserDeptID);
            panRelGradeDict1.AddDefaultValue("app_dept-No", AppGlobalVariable.g_UserDeptNo);
            panRelGradeDict1.AddDefaultValue("app_dept-Name", AppGlobalVariable.g_UserDeptName);

            panRelGradeDict1.AddDefaultValue("applicant-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.AddDefaultValue("applicant-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.AddDefaultValue("applicant-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.AddDefaultValue("app_date",AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));

            panRelGradeDict1.AddDefaultValue("creation_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.AddDefaultValue("creation_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.AddDefaultValue("creation_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.AddDefaultValue("creation_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));


            panRelGradeDict1.AddDefaultValue("modi_init-OID", AppGlobalVariable.g_UserID);
            panRelGradeDict1.AddDefaultValue("modi_init-No", AppGlobalVariable.g_UserNo);
            panRelGradeDict1.AddDefaultValue("modi_init-Name", AppGlobalVariable.g_UserName);
            panRelGradeDict1.AddDefaultValue("modi_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));

            panRelGradeDict1.AddDefaultValue("status", "1");
            // Each child of defaultValues adds its name and value attributes as one more default,
            // after the fixed ones above.
            if (defaultValues != null)
            {
                XmlNode node = defaultValues.FirstChild;
                while (node != null)
                {
                    panRelGradeDict1.AddDefaultValue(node.Attributes["name"].Value, node.Attributes["value"].Value);
                    node = node.NextSibling;
                }
            }

        }

        /// <summary>
        /// Fills empty history and is_delete cells with "0", always sets attach_type to "Flit2",
        /// and defaults obj_type to "asset". Only when it supplies that default does it also set
        /// PanLinkControl: the asset file filter, a year-and-month folder, and a prefix such as
        /// "1234_asset" for a department number "X1234". The user's department number must have at
        /// least five characters.
        /// </summary>
        private void dgv_Attachement_AfterInsert()
        {
            // Stops dgv_Attachement_CellValueChanged from reacting while these cells are written.
            itemInsert = true;
            if (dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "history"].Value.ToString() == "")
                dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "history"].Value = "0";
            if (dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "is_delete"].Value.ToString() == "")
                dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "is_delete"].Value = "0";
            dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "attach_type"].Value = "Flit2";
            if (dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "obj_type"].Value.ToString() == "")
            {
                dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "obj_type"].Value = "asset";
                PanLinkControl.Filter = BeldaNia.UI.AssetMgr.AssetMgr.GetFileType("asset");
                PanLinkControl.Dir = System.DateTime.Now.ToString("yyyyMM");
                PanLinkControl.Prefix = AppGlobalVariable.g_UserDeptNo.Substring(1, 4) + "_" + dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "obj_type"].Value.ToString();
            }
            itemInsert = false;
        }

        /// <summary>
        /// When obj_type is edited, rebuilds PanLinkControl's prefix, folder and file filter from
        /// the new type; events with a RowIndex below zero are ignored.
        /// </summary>
        private void dgv_Attachement_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (itemInsert)
                return;
            if (e.RowIndex < 0)
                return;
            if (dgv_Attachement.Columns[e.ColumnIndex].Name == dgv_Attachement.ColumnNamePrefix + "obj_type")
            {
                string fileType = dgv_Attachement.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                PanLinkControl.Prefix = AppGlobalVariable.g_UserDeptNo.Substring(1, 4) + "_" + dgv_Attachement.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                PanLinkControl.Dir = System.DateTime.Now.ToString("yyyyMM");
                PanLinkControl.Filter = BeldaNia.UI.AssetMgr.AssetMgr.GetFileType(fileType);

            }
        }

        /// <summary>
        /// Keeps PanLinkControl in step with the obj_type of whichever attachment row becomes
        /// current.
        /// </summary>
        private void dgv_Attachement_CurrentRowChanged()
        {
            setDgv_AttachementFileType();
        }

        private void setDgv_AttachementFileType()
        {
            // There is nothing to configure without rows or a current row.
            if (dgv_Attachement.RowCount == 0 || dgv_Attachement.CurrentRow == null)
                return;
            PanLinkControl.Prefix = AppGlobalVariable.g_UserDeptNo.Substring(1, 4) + "_" + dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "obj_type"].Value.ToString();
            PanLinkControl.Dir = System.DateTime.Now.ToString("yyyyMM");
            string fileType = dgv_Attachement.CurrentRow.Cells[dgv_Attachement.ColumnNamePrefix + "obj_type"].Value.ToString();
            PanLinkControl.Filter = BeldaNia.UI.AssetMgr.AssetMgr.GetFileType(fileType);
        }

        /// <summary>
        /// Ignored while the card is binding loaded values. A change on the row recorded in
        /// rowIndex clears the card's asset_No2; in both cases zmzm2 is recomputed afterwards.
        /// </summary>
        private void textBox_assetNo_TextChanged(object sender, System.EventArgs e)
        {
            if (panRelGradeDict1.panDictCard.IsBinding)
                return;
            if (panRelGradeDict1.panGridlRelGradeDict.CurrentRow != null && rowIndex == panRelGradeDict1.panGridlRelGradeDict.CurrentRow.Index)
                txtAsset_no2.Clear();
            setZmzm2();
        }

        /// <summary>
        /// Receiving-side counterpart of the ANLUE1 lookup in dept1Changed. With the card editable
        /// and dept2-No at least five characters long, the first match for dept2-No without its
        /// first character fills ANLUE2. zmzm2 is then recomputed.
        /// </summary>
        private void dept2_TextChanged(object sender, System.EventArgs e)
        {
            if (txtAsset_no.ReadOnly)
                return;
            if (dept2.Text.Length >= 5)
            {
                XmlNode usageUnits = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>PUBSAP_T087V</EntityID><Condition><No>" + dept2.Text.Substring(1, dept2.Text.Length - 1) + "</No><data_source>SAP</data_source></Condition>");
                if (usageUnits.ChildNodes.Count > 0)
                {
                    panRelGradeDict1.SetValueByName("ANLUE2-OID", usageUnits.FirstChild.SelectSingleNode("OID").InnerText);
                    panRelGradeDict1.SetValueByName("ANLUE2-No", usageUnits.FirstChild.SelectSingleNode("No").InnerText);
                    panRelGradeDict1.SetValueByName("ANLUE2-Name", usageUnits.FirstChild.SelectSingleNode("Name").InnerText);
                }

            }
            setZmzm2();
        }

        /// <summary>
        /// Clears zmzm2, then refills it only for a qualifying transfer between departments. It
        /// needs a category number of at least four characters, dept1-No and dept2-No that differ
        /// in their first five characters, and an asset number of exactly 12 characters. Because it
        /// clears first, no stale value survives once any condition fails.
        /// </summary>
        private void setZmzm2()
        {
            if (txtAsset_no.ReadOnly)
                return;
            panRelGradeDict1.SetValueByName("zmzm2-OID", "");
            panRelGradeDict1.SetValueByName("zmzm2-No", "");
            panRelGradeDict1.SetValueByName("zmzm2-Name", "");
            string cate = panRelGradeDict1.GetValueByName("asset_cate-No");
            if (cate.Length >= 4 && dept1.Text.Length >= 5 && dept2.Text.Length >= 5 && dept1.Text.Substring(0, 5) != dept2.Text.Substring(0, 5) && txtAsset_no.Text.Length == 12)
            {
                cate = cate.Substring(0, 4);
                // The first four category characters must parse as a number from 101 to 105;
                // "0103" gives 103 and qualifies, while a non-numeric prefix makes decimal.Parse
                // throw.
                if (decimal.Parse(cate) >= 101 && decimal.Parse(cate) <= 105)
                {
                    // Makes two chained SimpleNumber lookups. Characters 1 to 4 of dept2-No are
                    // looked up in category 98, and the Name of the first hit is then looked up in
                    // category 7, whose first hit supplies zmzm2.
                    XmlNode no98 = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>SimpleNumber</EntityID><Condition><Category-OID>98</Category-OID><No>" + dept2.Text.Substring(1, 4) + "</No></Condition>");
                    if (no98.ChildNodes.Count != 0)
                    {
                        XmlNode nos = PubClass.sendInfo("公用控件.取实体数据", "<EntityID>SimpleNumber</EntityID><Condition><Category-OID>7</Category-OID><No>" + no98.FirstChild.SelectSingleNode("Name").InnerText + "</No></Condition>");
                        if (nos.ChildNodes.Count != 0)
                        {
                            panRelGradeDict1.SetValueByName("zmzm2-OID", nos.FirstChild.SelectSingleNode("OID").InnerText);
                            panRelGradeDict1.SetValueByName("zmzm2-No", nos.FirstChild.SelectSingleNode("No").InnerText);
                            panRelGradeDict1.SetValueByName("zmzm2-Name", nos.FirstChild.SelectSingleNode("Name").InnerText);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The check button on this strip carries the tag "Check", which reaches DoOperation as
        /// "check".
        /// </summary>
        private void toolStrip_Dict_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null)
                return;
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        /// <summary>
        /// Runs the configured checks before approval when AssetMgr.NeedCheckData is set. At
        /// NodeType "1", a failed ordinary check lets the user view the report and then still
        /// approve; at NodeType "2", a failed submit-level check always blocks. Any other NodeType,
        /// or checks switched off, lets the approval go ahead.
        /// </summary>
        private bool panRelGradeDict1_BeforePass()
        {
            string nodeType = "";
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<arg>" + Tag.ToString() + "</arg>");
            XmlNode node = doc.DocumentElement.FirstChild;
            while (node != null)
            {
                switch (node.Name)
                {
                    case "NodeType":
                        nodeType = node.InnerText;
                        break;

                }

                node = node.NextSibling;
            }

            if (BeldaNia.UI.AssetMgr.AssetMgr.NeedCheckData)
            {
                string items = GetCheckList();
                if (nodeType == "1")
                {
                    if (!BeldaNia.UI.AssetMgr.AssetMgr.CheckDataSucceed(panRelGradeDict1, items, "DB", ""))
                    {
                        if (MessageBox.Show("数据校验未通过，是否查看校验报告？", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            BeldaNia.UI.AssetMgr.AssetMgr.ShowCheckReport(this);

                        if (MessageBox.Show("是否继续审批通过？", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            return false;
                    }
                }
                if (nodeType == "2")
                {
                    if (!BeldaNia.UI.AssetMgr.AssetMgr.CheckDataSucceed(panRelGradeDict1, items, "DB", "submit"))
                    {
                        if (MessageBox.Show("数据校验未通过，是否查看校验报告？", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            BeldaNia.UI.AssetMgr.AssetMgr.ShowCheckReport(this);
                        return false;
                    }
              
                }
            }

            return true;
        }

        /// <summary>
        /// Blocks submission when the submit-level check fails, offering the report first; with
        /// checks switched off, submission is always allowed.
        /// </summary>
        private bool panRelGradeDict1_BeforeSubmit()
        {
            if (BeldaNia.UI.AssetMgr.AssetMgr.NeedCheckData)
            {
                string items = GetCheckList();
                if (BeldaNia.UI.AssetMgr.AssetMgr.CheckDataSucceed(panRelGradeDict1, items, "DB", "submit"))
                {
                    return true; //数据没问题
                }
                else
                {
                    if (MessageBox.Show("数据校验未通过，无法进行提交操作，是否查看校验报告？", "信息提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        BeldaNia.UI.AssetMgr.AssetMgr.ShowCheckReport(this);
                    return false;
                }
            }
            else
                return true;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmFlittingDoc2));
            this.toolBar_DisposalDoc = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButton_SelectAsset = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_ImpData = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_Dict = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolBar_DisposalDoc.SuspendLayout();
            this.toolStrip_Dict.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 24);
            this.panRelGradeDict1.Size = new System.Drawing.Size(931, 618);
            this.panRelGradeDict1.BeforeSave += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforeSave);
            this.panRelGradeDict1.BeforePass += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforePass);
            this.panRelGradeDict1.AfterInsert += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterInsert);
            this.panRelGradeDict1.SelectRowChanged += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_SelectRowChanged);
            this.panRelGradeDict1.BeforeSubmit += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforeSubmit);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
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
            this.imageList1.Images.SetKeyName(10, "Tree.ico");
            this.imageList1.Images.SetKeyName(11, "Tree.ico");
            // 
            // toolBar_DisposalDoc
            // 
            this.toolBar_DisposalDoc.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar_DisposalDoc.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4,
            this.toolBarButton_SelectAsset,
            this.toolBarButton_ImpData});
            this.toolBar_DisposalDoc.Location = new System.Drawing.Point(84, 79);
            this.toolBar_DisposalDoc.Name = "toolBar_DisposalDoc";
            this.toolBar_DisposalDoc.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBar_DisposalDoc.Size = new System.Drawing.Size(32, 25);
            this.toolBar_DisposalDoc.TabIndex = 3;
            this.toolBar_DisposalDoc.Tag = "1";
            this.toolBar_DisposalDoc.Text = "toolStrip1";
            this.toolBar_DisposalDoc.Visible = false;
            this.toolBar_DisposalDoc.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_DisposalDoc_ItemClicked);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBarButton_SelectAsset
            // 
            this.toolBarButton_SelectAsset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectAsset.Image = global::BeldaNia.UI.Disposal.Properties.Resources.batAdd16;
            this.toolBarButton_SelectAsset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectAsset.Name = "toolBarButton_SelectAsset";
            this.toolBarButton_SelectAsset.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_SelectAsset.Tag = "SelectAsset";
            this.toolBarButton_SelectAsset.Text = "资产台账";
            this.toolBarButton_SelectAsset.ToolTipText = "选择资产台帐数据";
            // 
            // toolBarButton_ImpData
            // 
            this.toolBarButton_ImpData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_ImpData.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_ImpData.Image")));
            this.toolBarButton_ImpData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_ImpData.Name = "toolBarButton_ImpData";
            this.toolBarButton_ImpData.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_ImpData.Tag = "ImpData";
            this.toolBarButton_ImpData.Text = "导入资产";
            this.toolBarButton_ImpData.ToolTipText = "从盘点结果或数据收集导入资产";
            this.toolBarButton_ImpData.Visible = false;
            // 
            // toolStrip_Dict
            // 
            this.toolStrip_Dict.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_Dict.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Dict.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1});
            this.toolStrip_Dict.Location = new System.Drawing.Point(452, 309);
            this.toolStrip_Dict.Name = "toolStrip_Dict";
            this.toolStrip_Dict.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip_Dict.Size = new System.Drawing.Size(26, 25);
            this.toolStrip_Dict.TabIndex = 30;
            this.toolStrip_Dict.Tag = "1";
            this.toolStrip_Dict.Text = "toolStrip1";
            this.toolStrip_Dict.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_Dict_ItemClicked);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Tag = "Check";
            this.toolStripButton1.Text = "校验";
            this.toolStripButton1.ToolTipText = "校验数据合法性";
            // 
            // FrmAmFlittingDoc2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(931, 642);
            this.Controls.Add(this.toolStrip_Dict);
            this.Controls.Add(this.toolBar_DisposalDoc);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmAmFlittingDoc2";
            this.Load += new System.EventHandler(this.FrmAmFlittingDoc2_Load);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.Controls.SetChildIndex(this.toolBar_DisposalDoc, 0);
            this.Controls.SetChildIndex(this.toolStrip_Dict, 0);
            this.toolBar_DisposalDoc.ResumeLayout(false);
            this.toolBar_DisposalDoc.PerformLayout();
            this.toolStrip_Dict.ResumeLayout(false);
            this.toolStrip_Dict.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
