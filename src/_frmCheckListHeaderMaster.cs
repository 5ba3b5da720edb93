/*
 * Loads the object types into the combo box, and choosing one queries CHKL_HDR_MSTR for that type
 * and binds the DESCR and CHK_ID rows to the tree list. Selecting a node copies its description
 * into the text box, and Add, Update, Delete and Item Details then work from that text and the
 * first selected node. The methods pass data through shared instance fields (sSQL, iRet, sErr,
 * iObjectSelected, sObjectTypeSelected) rather than parameters, so nested calls overwrite them.
 * Adding first takes the next id from MaxNo and the date from GetCurrentDate, then inserts and
 * requeries. Each button handler calls one private routine that reports failures by throwing,
 * shows the message and logs it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using WBizLogics;
using WMsg;
using WSecurity;
using Search;
using DevExpress.XtraTreeList;

namespace CheckList
{
    /// <summary>
    /// All data access, message text, localization and error logging go through the single
    /// Shared.Tools instance held in oTools.
    /// </summary>
    public class _frmCheckListHeaderMaster : System.Windows.Forms.Form
    {

        #region  "Windows Form Designer generated code "

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Flat, read-only list (ShowRoot off) with multi-select on; the code only ever reads
        /// Selection[0], so when several nodes are selected only the first one drives edits.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlCLHM;

        private System.Windows.Forms.GroupBox gbxDetails;
        private System.Windows.Forms.TextBox txtDescr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnAdd;
        /// <summary>
        /// FormLoad binds this to the OBJECT_TYPE rows, after which SelectedValue carries OBJ_ID
        /// and Text carries the OBJECT name that Search compares against.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbObject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCheckList;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Bound to CHK_ID and added second to Columns, so the code reads it as index 1 through
        /// Selection[0][1]; changing the column order changes which value those reads get.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCHKL_ID;
        private System.Windows.Forms.Button btnItemDetails;
        private System.Windows.Forms.TextBox txtObjectType;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnClear;

        /// <summary>
        /// The Tools object must be ready before Load fires, because FormLoad uses it at once for
        /// localization, the admin check and the first query.
        /// </summary>
        public _frmCheckListHeaderMaster(ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(_frmCheckListHeaderMaster));
            this.xtlCLHM = new DevExpress.XtraTreeList.TreeList();
            this.tlcCheckList = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCHKL_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.gbxDetails = new System.Windows.Forms.GroupBox();
            this.txtDescr = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbObject = new System.Windows.Forms.ComboBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtObjectType = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnItemDetails = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCLHM)).BeginInit();
            this.gbxDetails.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtlCLHM
            // 
            this.xtlCLHM.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcCheckList,
            this.tlcCHKL_ID});
            resources.ApplyResources(this.xtlCLHM, "xtlCLHM");
            this.xtlCLHM.Name = "xtlCLHM";
            this.xtlCLHM.OptionsBehavior.Editable = false;
            this.xtlCLHM.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlCLHM.OptionsSelection.MultiSelect = true;
            this.xtlCLHM.OptionsView.ShowFocusedFrame = false;
            this.xtlCLHM.OptionsView.ShowRoot = false;
            this.xtlCLHM.SelectionChanged += new System.EventHandler(this.xtlCLHM_SelectionChanged);
            // 
            // tlcCheckList
            // 
            resources.ApplyResources(this.tlcCheckList, "tlcCheckList");
            this.tlcCheckList.FieldName = "DESCR";
            this.tlcCheckList.Name = "tlcCheckList";
            this.tlcCheckList.OptionsColumn.AllowEdit = false;
            this.tlcCheckList.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcCheckList.OptionsColumn.ReadOnly = true;
            this.tlcCheckList.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcCHKL_ID
            // 
            resources.ApplyResources(this.tlcCHKL_ID, "tlcCHKL_ID");
            this.tlcCHKL_ID.FieldName = "CHK_ID";
            this.tlcCHKL_ID.Name = "tlcCHKL_ID";
            // 
            // gbxDetails
            // 
            this.gbxDetails.Controls.Add(this.txtDescr);
            this.gbxDetails.Controls.Add(this.label1);
            resources.ApplyResources(this.gbxDetails, "gbxDetails");
            this.gbxDetails.Name = "gbxDetails";
            this.gbxDetails.TabStop = false;
            // 
            // txtDescr
            // 
            resources.ApplyResources(this.txtDescr, "txtDescr");
            this.txtDescr.Name = "txtDescr";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmbObject
            // 
            this.cmbObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbObject.FormattingEnabled = true;
            this.cmbObject.Items.AddRange(new object[] {
            resources.GetString("cmbObject.Items"),
            resources.GetString("cmbObject.Items1"),
            resources.GetString("cmbObject.Items2"),
            resources.GetString("cmbObject.Items3")});
            resources.ApplyResources(this.cmbObject, "cmbObject");
            this.cmbObject.Name = "cmbObject";
            this.cmbObject.SelectedIndexChanged += new System.EventHandler(this.cmbObject_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtObjectType);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.cmbObject);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtObjectType
            // 
            resources.ApplyResources(this.txtObjectType, "txtObjectType");
            this.txtObjectType.Name = "txtObjectType";
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnItemDetails
            // 
            this.btnItemDetails.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnItemDetails, "btnItemDetails");
            this.btnItemDetails.Name = "btnItemDetails";
            this.btnItemDetails.Click += new System.EventHandler(this.btnItemDetails_Click);
            // 
            // btnClear
            // 
            this.btnClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // _frmCheckListHeaderMaster
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnItemDetails);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.xtlCLHM);
            this.Controls.Add(this.gbxDetails);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnAdd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "_frmCheckListHeaderMaster";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmCheckListHeaderMaster_Activated);
            this.Load += new System.EventHandler(this.frmCheckListHeaderMaster_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlCLHM)).EndInit();
            this.gbxDetails.ResumeLayout(false);
            this.gbxDetails.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region  "Variable Declaration"
        /// <summary>
        /// Shared helper for queries, statements, messages and logs; every method dereferences it
        /// without a null check.
        /// </summary>
        private Shared.Tools oTools;
        /// <summary>
        /// Statement batch handed to GetData and ExecuteSQL; nested calls such as MaxNo allocate a
        /// new array, so a caller has to fill sSQL[0] only after those calls return.
        /// </summary>
        string[] sSQL;
        /// <summary>
        /// Passed by ref to ExecuteSQL, sized to match sSQL.
        /// </summary>
        string[] sStatus;
        DataSet oDs;
        DataSet oDsObjectType;
        DataSet oDsObject;
        /// <summary>
        /// Holds the MaxNo result; a change of object type sets it back to null.
        /// </summary>
        DataSet oDsGeneral;
        /// <summary>
        /// Shared error text; AddCheckList throws whenever it is non-empty on exit, so this field
        /// also carries Add's outcome.
        /// </summary>
        string sErr;
        /// <summary>
        /// Next CHK_ID, computed by MaxNo and read by the insert.
        /// </summary>
        int iNewNumber;
        /// <summary>
        /// Shared return code; nested helpers overwrite it, so a value is only meaningful right
        /// after the call that set it.
        /// </summary>
        int iRet;
        /// <summary>
        /// OBJ_TYPE used in queries and writes; 0 means no type is chosen and makes Add refuse.
        /// </summary>
        int iObjectSelected;
        int iCHKL_IDSelected;
        /// <summary>
        /// OBJ_SUBTYPE text; an empty value makes Add refuse.
        /// </summary>
        string sObjectTypeSelected = "";
        string sCurrentDate = "";
        /// <summary>
        /// Stays 1 until FormLoad has bound the combo box, so SelectedIndexChanged events raised
        /// during binding run no query.
        /// </summary>
        int iFirst = 1;
        /// <summary>
        /// Id of the first selected node, read again from the node by Item Details, Update and
        /// Delete before each use.
        /// </summary>
        int iChkl_ID;
        Search.CommomSearch oCommomSearch;
        frmCheckItem oFrmCheckItem;
        #endregion

        #region  "Form Events"

        private void frmCheckListHeaderMaster_Load(System.Object sender, System.EventArgs e)
        {
            // Any FormLoad failure is shown with its message and the form stays open with whatever
            // loaded.
            try {
                FormLoad();
            } catch (Exception err) {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Logging is wrapped on its own so a logging failure cannot raise a second
                // exception out of the handler.
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "frmCheckListHeaderMaster_Load", this.Name, "CheckList");
                } catch {
                }
            }
        }

        private void xtlCLHM_SelectionChanged(object sender, EventArgs e)
        {
            try {
                // Only the first selected node is used; the null checks cover a selection with no
                // node or no DESCR value.
                if (xtlCLHM.Selection[0] != null && xtlCLHM.Selection[0]["DESCR"] != null) {
                    txtDescr.Text = xtlCLHM.Selection[0]["DESCR"].ToString();
                    // CHK_ID passes through string to Int32, so a missing or non-numeric value
                    // lands in the catch below.
                    iCHKL_IDSelected = Convert.ToInt32(xtlCLHM.Selection[0]["CHK_ID"].ToString());
                }
            } catch (Exception err) {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1013"), 400001, true) + err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "xtlCLHM_SelectionChanged", this.Name, "CheckList");
                } catch {
                }
            }
        }

        #endregion

        #region  "Button Events"

        private void btnAdd_Click(System.Object sender, System.EventArgs e)
        {
            try {
                // AddCheckList reports validation prompts by throwing as well, so this one box
                // shows both prompts and failures.
                AddCheckList();
            } catch (Exception err) {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "btnAdd_Click", this.Name, "CheckList");
                } catch {
                }
            }
        }

        private void btnUpdate_Click(System.Object sender, System.EventArgs e)
        {
            try {
                UpdateCheckList();
            } catch (Exception err) {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "btnUpdate_Click", this.Name, "CheckList");
                } catch {
                }
            }

        }

        private void btnDelete_Click(System.Object sender, System.EventArgs e)
        {
            try {
                DeleteCheckList();
            } catch (Exception err) {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "btnDelete_Click", this.Name, "CheckList");
                } catch {
                }
            }
        }

        #endregion

        #region "Fill CheckList"

        private void cmbObject_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clears the grid and fields before anything else, so no rows or subtype from the
            // previous type survive, even when the event comes from Clear.
            txtObjectType.Clear();
            xtlCLHM.DataSource = null;
            oDsGeneral = null;
            txtDescr.Clear();
            sObjectTypeSelected = "";
            // During FormLoad binding iFirst is still 1, and it is set to 0 only after
            // SelectedIndex is reset to -1, so neither binding event loads data.
            if (iFirst == 0 && cmbObject.Items.Count > 0) {
                try {
                    // Search is turned off for DCR and DCN, which load here directly; any other
                    // name turns it back on.
                    if (cmbObject.Text == "DCR" || cmbObject.Text == "DCN") {
                        btnSearch.Enabled = false;
                    } else {
                        btnSearch.Enabled = true;
                    }
                    // SelectedValue is null once SelectedIndex is -1, as after Clear, so the
                    // handler stops with an empty grid.
                    if (cmbObject.SelectedValue == null) {
                        return;
                    }
                    // OBJ_ID 3, 4 and 5 load their lists at once; any other id, such as 1 or 2,
                    // leaves the grid empty until Search is used. FillCheckList then resets
                    // iObjectSelected and sObjectTypeSelected from the code string it is given, so
                    // those fields follow its switch, not this combo value.
                    iObjectSelected = Convert.ToInt32(cmbObject.SelectedValue.ToString());
                    if (iObjectSelected == ObjectType.DCR) {
                        txtObjectType.Text = "DCR";
                        iRet = FillCheckList("DCR", ref sErr);
                        if (iRet < 0) {
                            throw new Exception(oTools.GetMessage("Error in getting DCR Checklist", 400002, true) + sErr);
                        }
                    } else if (iObjectSelected == ObjectType.DCN) {
                        txtObjectType.Text = "DCN";
                        iRet = FillCheckList("DCN", ref sErr);
                        if (iRet < 0) {
                            throw new Exception(oTools.GetMessage("Error in getting DCN Checklist", 400003, true) + sErr);
                        }
                    } else if (iObjectSelected == ObjectType.WorkFlow) {
                        txtObjectType.Text = "WF";
                        iRet = FillCheckList("WF", ref sErr);
                        if (iRet < 0) {
                            throw new Exception(oTools.GetMessage("Error in getting WF Checklist", 400004, true) + sErr);
                        }
                    }
                } catch (Exception err) {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_992"), 400005, true) + err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    try {
                        oTools.ErrorLog(err.ToString(), err.Message, "cmbObject_SelectedIndexChanged", this.Name, "CheckList");
                    } catch {
                    }
                }
            }
        }

        private void btnFill_Click(object sender, EventArgs e)
        {
            // Builds the query from iObjectSelected: 1 and 2 also filter on the subtype text, 3 to
            // 5 filter on type only, and any other value leaves sSQL[0] unset.
            sSQL = new string[1];
            try {
                iRet = 0;
                oDs = new DataSet();
                if (iObjectSelected == ObjectType.Document || iObjectSelected == ObjectType.Task) {
                    sSQL[0] = "*,SELECT DESCR,CHK_ID FROM CHKL_HDR_MSTR WHERE (OBJ_TYPE =" + iObjectSelected + ") AND (OBJ_SUBTYPE= '" + oTools.CompileSQL(sObjectTypeSelected) + "')";
                } else if (iObjectSelected == ObjectType.DCR || iObjectSelected == ObjectType.DCN || iObjectSelected == ObjectType.WorkFlow) {
                    sSQL[0] = "*,SELECT DESCR,CHK_ID FROM CHKL_HDR_MSTR WHERE (OBJ_TYPE =" + iObjectSelected + ")";
                }
                iRet = oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr);
                if (iRet == -1) {
                    throw new Exception(oTools.GetMessage("Error in updating the Grid...", 400006, true) + sErr);
                }
                // The grid is rebound only when rows come back, so an empty result leaves the
                // previous nodes on screen.
                if (oDs.Tables[0].Rows.Count > 0) {
                    xtlCLHM.ClearNodes();
                    xtlCLHM.DataSource = oDs.Tables[0].DefaultView;
                    xtlCLHM.KeyFieldName = "CHK_Id";
                }
            } catch (Exception err) {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1022"), 400007, true) + err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "btnFill_Click", this.Name, "CheckList");
                } catch {
                }
            }
        }
        private void cmbObjectType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void btnExit_Click(System.Object sender, System.EventArgs e)
        {
            // Close raises the normal closing sequence, which ends in Dispose.
            Close();
        }

        private void btnItemDetails_Click(object sender, EventArgs e)
        {
            try {
                // Throws, rather than returning, so the user sees a prompt when nothing is
                // selected.
                if (xtlCLHM.Selection[0] == null) {
                    throw new Exception(oTools.GetMessage("No Selected Check List...", 400008, true));
                }
                // Id is read from column index 1 of the first selected node, while the title comes
                // from txtDescr as currently typed, which may differ from the saved description.
                iChkl_ID = Convert.ToInt32(xtlCLHM.Selection[0][1].ToString());
                // Each click creates and shows a new non-modal item form; earlier ones stay open.
                oFrmCheckItem = new frmCheckItem(ref oTools, txtDescr.Text.ToString(), iChkl_ID);
                oFrmCheckItem.Show();
            } catch (Exception err) {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1000"), 400009, true) + err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "btnItemDetails_Click", this.Name, "CheckList");
                } catch {
                }
            }
        }

        private void frmCheckListHeaderMaster_Activated(object sender, System.EventArgs e)
        {
            try {
                // Every time the form is activated it moves back to the top-left corner at 600 by
                // 500, undoing any move or resize the user made.
                this.Top = 0;
                this.Left = 0;
                this.Width = 600;
                this.Height = 500;
            } catch {
            }

        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try {
                // Clears the grid and fields first, so a name that maps to no subtype ends with an
                // empty grid.
                xtlCLHM.Nodes.Clear();
                txtDescr.Clear();
                txtObjectType.Clear();
                oCommomSearch = new CommomSearch(ref oTools);
                string sObjectName = cmbObject.Text.ToString();
                sSQL = new string[1];
                sObjectTypeSelected = "";
                // Maps the combo text to a subtype: "DCR", "DCN" and "Work Flow" set one, while
                // "Document" and any unknown name leave it empty and skip the query.
                switch (sObjectName) {
                    case "Document":
                        break;
                    case "DCR":
                        txtObjectType.Text = "DCR";
                        sObjectTypeSelected = "DCR";
                        break;
                    case "DCN":
                        txtObjectType.Text = "DCN";
                        sObjectTypeSelected = "DCN";
                        break;
                    case "Work Flow":
                        txtObjectType.Text = "Work Flow";
                        sObjectTypeSelected = "WF";
                        break;
                    default:
                        break;
                }
                if (sObjectTypeSelected != "") {
                    iRet = 0;
                    oDs = new DataSet();
                    // Same type rules as the other loaders: 1 and 2 add the subtype filter, 3 to 5
                    // filter on type alone.
                    if (iObjectSelected == ObjectType.Document || iObjectSelected == ObjectType.Task) {
                        sSQL[0] = "*,SELECT DESCR,CHK_ID FROM CHKL_HDR_MSTR WHERE (OBJ_TYPE =" + iObjectSelected + ") AND (OBJ_SUBTYPE= '" + oTools.CompileSQL(sObjectTypeSelected) + "')";
                    } else if (iObjectSelected == ObjectType.DCR || iObjectSelected == ObjectType.DCN || iObjectSelected == ObjectType.WorkFlow) {
                        sSQL[0] = "*,SELECT DESCR,CHK_ID FROM CHKL_HDR_MSTR WHERE (OBJ_TYPE =" + iObjectSelected + ")";
                    }
                    iRet = oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr);
                    // A query failure is shown here and returns instead of throwing, so it is not
                    // written to the error log.
                    if (iRet == -1) {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1022"), 400010, true) + sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (oDs.Tables[0].Rows.Count > 0) {
                        xtlCLHM.ClearNodes();
                        xtlCLHM.DataSource = "";
                        xtlCLHM.DataSource = oDs.Tables[0].DefaultView;
                        xtlCLHM.KeyFieldName = "CHK_Id";
                        // Moves focus to the first loaded node after rebinding.
                        xtlCLHM.FocusedNode = xtlCLHM.Nodes.FirstNode;
                    }
                }
            } catch (Exception err) {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1012") + sErr, 400011, true) + err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "btnSearch_Click", this.Name, "CheckList");
                } catch {
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtDescr.Text = "";
            // Setting the index to -1 raises SelectedIndexChanged, which clears the subtype and,
            // finding no SelectedValue, turns Search back on and returns; iObjectSelected is reset
            // after that so Add refuses until a type is picked again.
            cmbObject.SelectedIndex = -1;
            txtObjectType.Text = "";
            iObjectSelected = 0;
            xtlCLHM.DataSource = null;
        }
        #endregion

        #region "Private Functions"

        /// <summary>
        /// Returns 1 after binding the rows and -1 with rsErr filled on a query failure; callers
        /// pass the shared sErr field as rsErr. As side effects it sets iObjectSelected and
        /// sObjectTypeSelected from the code string, and a code outside its switch leaves sSQL[0]
        /// unset.
        /// </summary>
        private int FillCheckList(string CLObjectSelected, ref string rsErr)
        {
            DataSet _DataSet = new DataSet();
            iRet = -1;
            try {
                sSQL = new string[1];
                switch (CLObjectSelected) {
                    case "DCN":
                        iObjectSelected = ObjectType.DCN;
                        sObjectTypeSelected = "DCN";
                        sSQL[0] = "*,SELECT DESCR,CHK_ID FROM CHKL_HDR_MSTR WHERE (OBJ_TYPE =" + iObjectSelected + ") AND (OBJ_SUBTYPE= '" + oTools.CompileSQL(sObjectTypeSelected) + "')";
                        break;
                    case "DCR":
                        iObjectSelected = ObjectType.DCR;
                        sObjectTypeSelected = "DCR";
                        sSQL[0] = "*,SELECT DESCR,CHK_ID FROM CHKL_HDR_MSTR WHERE (OBJ_TYPE =" + iObjectSelected + ") AND (OBJ_SUBTYPE= '" + oTools.CompileSQL(sObjectTypeSelected) + "')";
                        break;
                    case "WF":
                        iObjectSelected = ObjectType.WorkFlow;
                        sObjectTypeSelected = "WF";
                        sSQL[0] = "*,SELECT DESCR,CHK_ID FROM CHKL_HDR_MSTR WHERE (OBJ_TYPE =" + iObjectSelected + ") AND (OBJ_SUBTYPE= '" + oTools.CompileSQL(sObjectTypeSelected) + "')";
                        break;
                }
                iRet = oTools.GetData(oTools.Native, sSQL, ref _DataSet, ref sErr);
                if (iRet < 0) {
                    rsErr = oTools.GetMessage(MsgManager.GetMessage("M_5674"), 400013, true) + sErr;
                    return iRet;
                }

                // Unlike the other loaders this always rebinds, so a type with no checklists shows
                // an empty grid instead of stale rows.
                xtlCLHM.DataSource = null;
                xtlCLHM.DataSource = _DataSet.Tables[0].DefaultView;
                xtlCLHM.KeyFieldName = "CHK_Id";
                iRet = 1;
            } catch (Exception err) {
                rsErr = err.Message;
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "FillCheckList", this.Name, "CheckList");
                } catch {
                }
            }
            return iRet;
        }

        /// <summary>
        /// Checks in order that a type is chosen, a subtype is set, the description is non-blank,
        /// and CompileSQL leaves it unchanged; each failure stores a prompt in sErr and returns. It
        /// then gets the next id and the date, inserts, and requeries the grid. The finally block
        /// turns any non-empty sErr into an exception for btnAdd_Click to show.
        /// </summary>
        private void AddCheckList()
        {
            iRet = -1;
            sSQL = new string[1];
            sStatus = new string[1];
            try {

                if (iObjectSelected == 0) {
                    sErr = oTools.GetMessage(MsgManager.GetMessage("M_6837"), 400015, true);
                    iRet = 1;
                    return;
                }
                if (sObjectTypeSelected == "") {
                    sErr = oTools.GetMessage(MsgManager.GetMessage("M_6836"), 400016, true);
                    iRet = 1;
                    txtDescr.Focus();
                    return;
                }

                if (txtDescr.Text.ToString().Trim() == "") {
                    sErr = oTools.GetMessage(MsgManager.GetMessage("M_5652"), 400017, true);
                    txtDescr.Focus();
                    iRet = 1;
                    return;
                }

                // Compares the trimmed upper-case text before and after CompileSQL; any difference
                // means CompileSQL would alter it, and the entry is refused rather than stored
                // changed.
                if (txtDescr.Text.ToString().ToUpper().Trim() != oTools.CompileSQL(txtDescr.Text.ToString().ToUpper().Trim())) {
                    sErr = MsgManager.GetMessage("M_6288");
                    txtDescr.Focus();
                    iRet = 1;
                    return;
                }
                // MaxNo leaves the new id in iNewNumber; for example, with a highest CHK_ID of 7
                // the insert below uses 8.
                iRet = MaxNo(ref sErr);
                if (iRet == -1)
                    return;


                // GetCurrentDate shows its own message on failure before returning -1.
                iRet = GetCurrentDate(ref sCurrentDate);
                if (iRet == -1)
                    return;


                // The row takes the chosen OBJ_TYPE and subtype, the trimmed description, the
                // login name, the date string and the server id, each text value passed through
                // CompileSQL.
                sSQL[0] = "INSERT INTO CHKL_HDR_MSTR (CHK_ID, OBJ_TYPE, OBJ_SUBTYPE, DESCR, LAST_EDITED_BY, LAST_EDITED_ON, SRV_ID)" +
                                  "VALUES (" + iNewNumber + "," + iObjectSelected + ",'" + oTools.CompileSQL(sObjectTypeSelected) + "','" + oTools.CompileSQL(txtDescr.Text.ToString().Trim()) + "','" + oTools.CompileSQL(oTools.LoginName) + "','" + oTools.CompileSQL(sCurrentDate) + "'," + oTools.ServerID + ")";
                iRet = oTools.ExecuteSQL(oTools.Native, sSQL, ref sStatus, ref sErr);
                if (iRet < 0) {
                    throw new Exception(sErr);
                }
                txtDescr.Clear();

                // Grid refresh failures are caught here and turned into sErr, so the finally block
                // still reports them after the insert has succeeded.
                try {
                    oDs = new DataSet();
                    if (iObjectSelected == ObjectType.Document || iObjectSelected == ObjectType.Task) {
                        sSQL[0] = "*,SELECT DESCR,CHK_ID FROM CHKL_HDR_MSTR WHERE (OBJ_TYPE =" + iObjectSelected + ") AND (OBJ_SUBTYPE= '" + oTools.CompileSQL(sObjectTypeSelected) + "')";
                    } else if (iObjectSelected == ObjectType.DCR || iObjectSelected == ObjectType.DCN || iObjectSelected == ObjectType.WorkFlow) {
                        sSQL[0] = "*,SELECT DESCR,CHK_ID FROM CHKL_HDR_MSTR WHERE (OBJ_TYPE =" + iObjectSelected + ")";
                    }
                    iRet = oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr);
                    if (iRet < 0) {
                        throw new Exception(oTools.GetMessage("Error in updating the Grid...", 400018, true) + sErr);
                    }
                    if (oDs.Tables[0].Rows.Count > 0) {
                        xtlCLHM.ClearNodes();
                        xtlCLHM.DataSource = oDs.Tables[0].DefaultView;
                        xtlCLHM.KeyFieldName = "CHK_Id";
                    }
                    txtDescr.Clear();
                    // Clears the selection so the next Update or Delete needs a deliberate pick.
                    xtlCLHM.Selection.Clear();
                } catch (Exception err) {
                    sErr = err.Message;
                    iRet = -1;
                    try {
                        oTools.ErrorLog(err.ToString(), err.Message, "AddCheckList", this.Name, "CheckList");
                    } catch {
                    }
                }
            } catch (Exception err) {
                sErr = err.Message;
                iRet = -1;
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "AddCheckList", this.Name, "CheckList");
                } catch {
                }
            } finally {
                // This runs after every early return, so the validation prompts leave through the
                // same exception path as real failures.
                if (sErr != "")
                    throw new Exception(sErr);
            }
        }

        /// <summary>
        /// Needs a selected node. Besides DESCR it rewrites OBJ_TYPE and OBJ_SUBTYPE from the
        /// current iObjectSelected and sObjectTypeSelected, so the row takes whatever type is
        /// active on the form. Every error is logged and rethrown with a common prefix.
        /// </summary>
        private void UpdateCheckList()
        {
            sSQL = new string[1];
            sStatus = new string[1];
            try {
                if (xtlCLHM.Selection.Count == 0) {
                    return;
                }
                // Same CompileSQL check as Add: text that CompileSQL would change is refused.
                if (txtDescr.Text.ToString().ToUpper().Trim() != oTools.CompileSQL(txtDescr.Text.ToString().ToUpper().Trim())) {
                    throw new Exception("Invalid Check List Description");
                }
                // The stored DESCR is the untrimmed text, whereas Add stores the trimmed text.
                if (txtDescr.Text.ToString().Trim() != "") {
                    iRet = GetCurrentDate(ref sCurrentDate);
                    if (iRet == -1)
                        return;
                    iChkl_ID = Convert.ToInt32(xtlCLHM.Selection[0][1].ToString());
                    sSQL[0] = "UPDATE CHKL_HDR_MSTR SET " +
                                                        " OBJ_TYPE = " + iObjectSelected +
                                                        ", OBJ_SUBTYPE ='" + oTools.CompileSQL(sObjectTypeSelected) +
                                                        "', DESCR ='" + oTools.CompileSQL(txtDescr.Text.ToString()) +
                                                        "', LAST_EDITED_BY ='" + oTools.CompileSQL(oTools.LoginName) +
                                                        "', LAST_EDITED_ON ='" + oTools.CompileSQL(sCurrentDate) +
                                                        "', SRV_ID =" + oTools.ServerID +
                                                        " WHERE (CHK_ID = " + iChkl_ID + ")";
                    iRet = 0;
                    iRet = oTools.ExecuteSQL(oTools.Native, sSQL, ref sStatus, ref sErr);
                    if (iRet == -1) {
                        throw new Exception(oTools.GetMessage("Error in updating data...", 400019, true) + Environment.NewLine + sErr);
                    }
                    // The node's DESCR is set in place instead of requerying the table, so the
                    // grid shows the new text without a reload.
                    txtDescr.Text = oTools.CompileSQL(txtDescr.Text.ToString());
                    xtlCLHM.Selection[0]["DESCR"] = oTools.CompileSQL(txtDescr.Text.ToString());
                    txtDescr.Clear();
                    xtlCLHM.Selection.Clear();
                } else {
                    // An empty description puts the node's saved text back in the box before
                    // refusing the update.
                    txtDescr.Text = xtlCLHM.Selection[0]["DESCR"].ToString();
                    throw new Exception(oTools.GetMessage("Cannot Update Empty Description...", 400020, true));
                }
            } catch (Exception err) {
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "UpdateCheckList", this.Name, "CheckList");
                } catch {
                }
                throw new Exception(oTools.GetMessage("Error in updating Checklist", 400021, true) + Environment.NewLine + err.Message);
            }
        }

        /// <summary>
        /// Order of steps: first selected node, its id from column 1, the detail-count check, user
        /// confirmation, then the delete and node removal. For example, CHK_ID 12 with three rows
        /// in CHKL_DTL_MSTR gives count 3, the check returns -1, and the delete is refused before
        /// any prompt.
        /// </summary>
        private void DeleteCheckList()
        {
            if (xtlCLHM.Selection.Count == 0) {
                return;
            }

            try {
                iChkl_ID = Convert.ToInt32(xtlCLHM.Selection[0][1].ToString());
                iRet = CheckIDExistInCheckListDetails(iChkl_ID);
                if (iRet < 0) {
                    throw new Exception("Cannot delete, Check list item(s) added");
                }

                // Prompt Confirmation
                if (DialogResult.No == MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_689"), 400022, true), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)) {
                    return;
                }

                sSQL = new string[1];
                sStatus = new string[1];
                // With an empty description box, a confirmed delete does nothing and shows no
                // message.
                if (txtDescr.Text.ToString() != "") {
                    sSQL[0] = "DELETE FROM CHKL_HDR_MSTR WHERE (CHK_ID = " + iChkl_ID + ")";
                    iRet = oTools.ExecuteSQL(oTools.Native, sSQL, ref sStatus, ref sErr);
                    if (iRet == -1) {
                        throw new Exception(oTools.GetMessage("Error in Deleting data...", 400023, true) + sErr);
                    }
                    txtDescr.Text = "";
                    // Removes the node from the tree directly instead of requerying.
                    xtlCLHM.Nodes.Remove(xtlCLHM.Selection[0]);
                }
            } catch (Exception err) {
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "DeleteCheckList", this.Name, "CheckList");
                } catch {
                }
                throw new Exception(oTools.GetMessage("Error in Deleting", 400024, true) + "\n" + err.Message);
            }
        }

        /// <summary>
        /// Counts CHKL_DTL_MSTR rows for the id and returns -1 when the count is above zero;
        /// otherwise it returns GetData's own result. A failed query throws instead of returning.
        /// The parameter and the local sErr hide the fields of the same names.
        /// </summary>
        private int CheckIDExistInCheckListDetails(int iChkl_ID)
        {
            iRet = -1;
            string sErr = "";
            sSQL = new string[1];
            DataSet oCheckLstHeaderDS = new DataSet();
            sSQL[0] = "*,Select count(*) from CHKL_DTL_MSTR where CHK_ID = " + iChkl_ID;
            iRet = oTools.GetData(oTools.Native, sSQL, ref oCheckLstHeaderDS, ref sErr);
            if (iRet < 0) {
                throw new Exception(sErr);
            }
            // Checks that a table and a row exist before reading the count from the first cell.
            if (oCheckLstHeaderDS.Tables.Count > 0 && oCheckLstHeaderDS.Tables[0].Rows.Count > 0 && Convert.ToInt32(oCheckLstHeaderDS.Tables[0].Rows[0][0].ToString()) > 0) {
                iRet = -1;
            }
            return iRet;
        }

        /// <summary>
        /// Localizes the form and asks WSecurity whether the login has admin access; a result of 0
        /// disables Add, Delete and Update, leaving a view-only screen, and any other result leaves
        /// them enabled. It then binds the object types to the combo box and loads document and
        /// task types into oDsObjectType. Failures are logged and rethrown to the Load handler.
        /// </summary>
        private void FormLoad()
        {
            oTools.Localize(this, Shared.Enumerators.FormID.CheckList);
            oTools.Msg("Loading...");
            Cursor.Current = Cursors.WaitCursor;
            String sCurrUser = oTools.LoginName;
            WSecurity.Tools oWSecTools = new WSecurity.Tools(ref oTools);
            iRet = oWSecTools.GetAdminAccess(sCurrUser, ref sErr);
            if (iRet == 0) {
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
                btnUpdate.Enabled = false;
                txtDescr.Focus();
            }

            oDsObject = new DataSet();
            sSQL = new string[5];
            try {
                sSQL[0] = "*,SELECT  OBJECT, OBJ_ID FROM  OBJECT_TYPE ORDER BY OBJ_ID";

                iRet = oTools.GetData(oTools.Native, sSQL, ref oDsObject, ref sErr);
                if (iRet < 0) {
                    throw new Exception(oTools.GetMessage("Error in updating the Objects...", 400025, true) + sErr);
                }

                // DataSource is set before DisplayMember and ValueMember; SelectedIndex -1 then
                // leaves nothing chosen, and iFirst is cleared only afterwards so neither binding
                // event runs a query.
                cmbObject.DataSource = oDsObject.Tables[0];
                cmbObject.DisplayMember = "OBJECT";
                cmbObject.ValueMember = "OBJ_ID";

                cmbObject.SelectedIndex = -1;
                iFirst = 0;

                // Two statements fill the first two slots of the five-slot batch; the remaining
                // slots stay null.
                sSQL[0] = "*,SELECT DESCR, DOC_TYPE_CODE FROM DOC_TYPE_MSTR ORDER BY DESCR";
                sSQL[1] = "*,SELECT TASK_TYPE_DESC, TASK_TYPE_ID FROM WBS_TASK_TYPE_MSTR ORDER BY TASK_TYPE_DESC";
                iRet = oTools.GetData(oTools.Native, sSQL, ref oDsObjectType, ref sErr);
                if (iRet == -1) {
                    throw new Exception(oTools.GetMessage("Error in updating the Objects Types...", 400026, true) + sErr);
                }

                txtDescr.Focus();

            } catch (Exception err) {
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "FormLoad", this.Name, "CheckList");
                } catch {
                }
                throw new Exception(oTools.GetMessage("Unable to load checklist data" + sErr, 400027, true) + err.Message);
            }
        }

        /// <summary>
        /// Returns 1 with the date string from oTools.GetDate in the ref argument, or shows the
        /// error location and returns -1.
        /// </summary>
        private int GetCurrentDate(ref string rsCurrentDate)
        {
            string rsErrorLocation = "";
            if (oTools.GetDate(ref rsCurrentDate, ref rsErrorLocation) == -1) {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_644"), 400028, true) + rsErrorLocation, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Computes the next CHK_ID as the current maximum plus one and stores it in iNewNumber. It
        /// returns 1 on success, and -1 with rsErr set on failure.
        /// </summary>
        private int MaxNo(ref string rsErr)
        {
            iRet = -1;
            try {
                sSQL = new string[1];

                sSQL[0] = "*,select max(chk_id) from CHKL_HDR_MSTR";
                iRet = oTools.GetData(oTools.Native, sSQL, ref oDsGeneral, ref sErr);
                if (iRet < 0) {
                    throw new Exception(oTools.GetMessage("Error in getting new ID", 400012, true) + sErr);
                }

                // MAX over an empty table yields NULL, which ToString gives as an empty string, so
                // an empty table starts numbering at 1.
                if (oDsGeneral.Tables.Count == 0 || oDsGeneral.Tables[0].Rows.Count == 0 || oDsGeneral.Tables[0].Rows[0][0].ToString() == "") {
                    iNewNumber = 1;
                    iRet = 1;
                    return iRet;
                }
                // For example, a maximum of 41 gives 42, while a stored maximum of 0 or below
                // gives 1.
                if (Convert.ToInt32(oDsGeneral.Tables[0].Rows[0][0].ToString()) > 0) {
                    iNewNumber = Convert.ToInt32(oDsGeneral.Tables[0].Rows[0][0].ToString());
                    iNewNumber += 1;
                } else
                    iNewNumber = 1;
                iRet = 1;
            } catch (Exception err) {
                rsErr = err.Message;
                try {
                    oTools.ErrorLog(err.ToString(), err.Message, "MaxNo", this.Name, "CheckList");
                } catch {
                }
            }
            return iRet;
        }
        #endregion
    }
}
