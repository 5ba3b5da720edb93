/*
 * Shows the caller's checklist rows in a multi-select TreeList and lets the user open, close or
 * save them, writing results back into the same DataTable. Load adds a derived STATUS_DESC column,
 * binds table 0, and reads the Save/Close setting that gates btnClose. Selection changes then
 * enable or disable the buttons and the percentage editor, based on the first selected row's
 * CHKL_TRN_ID and ACTIVE values. Show runs frmCheckPointUpdations modally, Close calls
 * CChecklist.UpdateChecklistStatus per selected row, and Save sends the selected rows to
 * UpdateCheckListPercentage. On closing, the form sets ICheckListStatus, which the caller can read
 * afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.Data.Filtering;
using DevExpress.XtraTreeList.Nodes;
using WBizLogics;

namespace CheckList
{
	public class frmChecklistStatus : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared helper that supplies the application name for message boxes, error logging, and
		/// data access in GetCheckListSaveCloseControlSetting.
		/// </summary>
		private Shared.Tools oTools;
		/// <summary>
		/// Caller-owned data. The constructor stores the reference, so STATUS and PERCENTAGE_COMPL
		/// edits made here are visible to the caller. Table 0 is read for DESCR, STATUS, CHKL_ID,
		/// CHKL_TRN_ID, OBJ_ID, ACTIVE and PERCENTAGE_COMPL.
		/// </summary>
		private DataSet oDSChecklists = new DataSet();
		/// <summary>
		/// Set by both btnShow_Click and btnClose_Click; it holds the CHKL_TRN_ID most recently
		/// handled by either.
		/// </summary>
		private int iChkList_id = -1;
		private int iStatus = 0;
        private string sDesc = null;
        /// <summary>
        /// Starts at 1 and is overwritten only by a parsable SYS_CONFIG value. Only the value 1
        /// enables btnClose; any other integer keeps it disabled.
        /// </summary>
        private int iCheckListSaveCloseCTRLSetting = 1;
        /// <summary>
        /// Stays 0 unless FormClosing finds a non-empty table 0; otherwise it ends as PENDING or
        /// CLOSED.
        /// </summary>
        private int iCheckListStatus = 0;
        #region Windows Form Designer generated code
        private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraTreeList.TreeList xtlChecklistStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCheckListName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStatusID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcChecklistLinkID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCheckTrans_ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcObject_Type;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcObjectID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStatusDesc;
        private System.Windows.Forms.ToolTip ttDocument;
        private Button btnClose;
        private Button btnSave;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPercentage;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit risePercentage;
        /// <summary>
        /// Read by the caller after the form closes, once FormClosing has derived it from the
        /// STATUS values.
        /// </summary>
        public int ICheckListStatus
        {
            get { return iCheckListStatus; }
            set { iCheckListStatus = value; }
        }
        System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Expects InitializeComponent to run first, so the controls exist before Load binds the
		/// data.
		/// </summary>
		public frmChecklistStatus(DataSet oDsCheckList, ref Shared.Tools rTools)
		{
			InitializeComponent();
			oTools = rTools;
            oDSChecklists = oDsCheckList;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region FillValues
		/// <summary>
		/// Fill the checklist status list
		/// </summary>
		private void FillValues()
		{
			
			try
			{

                // A null DataSet leaves the tree empty and skips the focus logic. A DataSet with
                // no tables fails at Tables[0], and the catch below reports it.
                if (oDSChecklists != null)
				{
                    // The expression column maps STATUS 0 to Open, 1 to Close, 2 to Completed, and
                    // any other value to the text NULL. It recomputes whenever STATUS changes, so
                    // updates written by Show and Close refresh the displayed text. Adding it a
                    // second time to the same table would throw, so this runs once per table.
                    oDSChecklists.Tables[0].Columns.Add("STATUS_DESC", typeof(string), "IIF(STATUS =0,'Open',IIF(STATUS = 1 ,'Close',IIF(STATUS = 2 ,'Completed','NULL')))");
                    // Commits any pending row edits, so every row starts in the Unchanged state
                    // before binding.
                    oDSChecklists.Tables[0].AcceptChanges();
                    xtlChecklistStatus.ClearNodes();
                    xtlChecklistStatus.RootValue = null;
                    // Binds to the DefaultView, so the nodes and the DataRows share values.
                    // Writing a node cell and calling EndCurrentEdit updates the row.
                    xtlChecklistStatus.DataSource = oDSChecklists.Tables[0].DefaultView;

                    // Focuses, scrolls to and selects the first node, so the Show, Close and Save
                    // buttons have a target without a click.
                    if (xtlChecklistStatus.Nodes.Count > 0)
                    {
                        xtlChecklistStatus.FocusedNode = xtlChecklistStatus.Nodes.FirstNode;
                        xtlChecklistStatus.MakeNodeVisible(xtlChecklistStatus.Nodes.FirstNode);
                        xtlChecklistStatus.Nodes.FirstNode.Selected = true;
                    }
                }
            }
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				try { oTools.ErrorLog(ex.ToString(), ex.Message, "FillValues", this.Name, "CheckList"); }
				catch { }
			}
		}
		#endregion

        private void frmChecklistStatus_Load(object sender, EventArgs e)
        {
            try
            {
                FillValues();

                // Must run before the btnClose check below, because the field it sets defaults to
                // 1 until the SYS_CONFIG value is read.
                this.GetCheckListSaveCloseControlSetting();

                if (iCheckListSaveCloseCTRLSetting == 1)
                {
                    btnClose.Enabled = true;
                }
                else
                {
                    btnClose.Enabled = false;
                }

                Shared.CWEIManager oCWEIManager = null;
                object oParentForm = null;
                // Registers the form with CWEIManager, passing the executing module's file name,
                // the form name and the form itself by reference.
                oCWEIManager = new Shared.CWEIManager(ref oTools);
                oParentForm = this;
                string strretMessage = string.Empty;
                string strDLLName = System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name;
                string strFormName = this.Name;

                if (oCWEIManager.Initialise(strDLLName, strFormName, ref oParentForm, ref strretMessage) == 1)
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmChecklistStatus_Load", this.Name, "CheckList"); }
                catch { }
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {            
            try
            {
                // An empty tree returns without a message. An empty selection on a non-empty tree
                // reports the error below through the catch block.
                if (xtlChecklistStatus.Nodes.Count == 0) { return; }

                bool bEditing = true;

                if (xtlChecklistStatus.Selection.Count == 0)
                {
                    //Please select a checklist first
                    throw new Exception("Select a checklist from the list.");
                }
                if (xtlChecklistStatus.Selection[0] != null)
                    xtlChecklistStatus.MakeNodeVisible(xtlChecklistStatus.Selection[0]);

                // An empty ACTIVE value, for example DBNull, leaves editing on. For example,
                // ACTIVE "0" opens the checkpoints read-only, while "1" or "" allows edits.
                if (((xtlChecklistStatus.Selection[0]["ACTIVE"]).ToString() != string.Empty) && (Convert.ToInt32((xtlChecklistStatus.Selection[0]["ACTIVE"]).ToString()) == 0))
                    bEditing = false;

                // Each field goes through ToString and Convert.ToInt32, so a DBNull ID becomes an
                // empty string and throws a FormatException, which the catch shows.
                iChkList_id = Convert.ToInt32((xtlChecklistStatus.Selection[0]["CHKL_TRN_ID"]).ToString());
                sDesc = (xtlChecklistStatus.Selection[0]["DESCR"]).ToString();
                iStatus = Convert.ToInt32((xtlChecklistStatus.Selection[0]["STATUS"]).ToString());
                int iCkecklist_ID = Convert.ToInt32((xtlChecklistStatus.Selection[0]["CHKL_ID"]).ToString());

                // The dialog receives the description, CHKL_ID, CHKL_TRN_ID, the editing flag, the
                // current status and OBJ_ID as iRouting_ID. ShowDialog blocks until the dialog is
                // dismissed.
                frmCheckPointUpdations ofrmCheckPointUpdations = new frmCheckPointUpdations(sDesc, iCkecklist_ID, iChkList_id, bEditing, ref oTools);
                ofrmCheckPointUpdations.StartPosition = FormStartPosition.CenterScreen;
                ofrmCheckPointUpdations.iUChecklistStatus = iStatus;
                ofrmCheckPointUpdations.iRouting_ID = Convert.ToInt32((xtlChecklistStatus.Selection[0]["OBJ_ID"]).ToString());
                ofrmCheckPointUpdations.ShowDialog();

                // Both results are read after ShowDialog returns and before Dispose, so the
                // dialog's values are still available.
                iStatus = ofrmCheckPointUpdations.iUChecklistStatus;
                double iPercentage = ofrmCheckPointUpdations.iChklPercentage;
                ofrmCheckPointUpdations.Close();
                ofrmCheckPointUpdations.Dispose();

                xtlChecklistStatus.Selection[0]["STATUS"] = iStatus;
                // A percentage of 0 or less leaves the row's existing PERCENTAGE_COMPL untouched.
                // For example, a result of 0 after a dialog that changed nothing keeps a stored
                // 40.
                if (iPercentage > 0)
                    xtlChecklistStatus.Selection[0]["PERCENTAGE_COMPL"] = iPercentage;
                // Pushes the node edits into the bound DataRow, which also refreshes STATUS_DESC.
                xtlChecklistStatus.EndCurrentEdit();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnShow_Click", this.Name, "CheckList"); }
                catch { }
            }
        }

		private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void xtlChecklistStatus_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Show works on one checklist, so it is disabled when two or more nodes are
                // selected. Close and Save are decided from Selection[0] alone.
                if (xtlChecklistStatus.Selection.Count > 1)
                {
                    btnShow.Enabled = false;
                }
                else
                {
                    btnShow.Enabled = true;
                }

                if (xtlChecklistStatus.Selection.Count > 0)
                {
                    // An empty CHKL_TRN_ID or ACTIVE value leaves the button and column states as
                    // they were.
                    if ((xtlChecklistStatus.Selection[0]["CHKL_TRN_ID"]).ToString() != string.Empty)
                    {
                        // A row whose CHKL_TRN_ID is -1 locks Close, Save and percentage editing,
                        // and ACTIVE is not checked.
                        if (Convert.ToInt32((xtlChecklistStatus.Selection[0]["CHKL_TRN_ID"]).ToString()) == -1)
                        {
                            btnClose.Enabled = false;
                            btnSave.Enabled = false;
                            tlcPercentage.OptionsColumn.AllowEdit = false;
                            return;
                        }
                        else
                        {
                            if ((xtlChecklistStatus.Selection[0]["ACTIVE"]).ToString() != string.Empty)
                            {
                                if (Convert.ToInt32((xtlChecklistStatus.Selection[0]["ACTIVE"]).ToString()) == 0)
                                {
                                    btnClose.Enabled = false;
                                    btnSave.Enabled = false;
                                    tlcPercentage.OptionsColumn.AllowEdit = false;
                                }
                                else
                                {
                                    // Re-applies the SYS_CONFIG setting on every selection change,
                                    // so an active row cannot enable Close when the setting is
                                    // off.
                                    if (iCheckListSaveCloseCTRLSetting == 1)
                                    {
                                        btnClose.Enabled = true;
                                    }
                                    else
                                    {
                                        btnClose.Enabled = false;
                                    }
                                    btnSave.Enabled = true;
                                    tlcPercentage.OptionsColumn.AllowEdit = true;
                                }
                            }
                        }
                    }
                }


            }
            catch                
            {
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            #region Local Variables
            string sErrMsg = string.Empty;
            // Passed by reference and reused for every row, so each call starts from whatever the
            // previous call returned. That returned value is what gets written into STATUS.
            int iIsCheckListClose = 1;            
            CChecklist oCheckList = new CChecklist();
            #endregion
            try
            {
                if (xtlChecklistStatus.Selection.Count == 0)
                {
                    //Please select atleast one checklist.
                    throw new Exception("Select at least one checklist.");
                }
                if (xtlChecklistStatus.Selection.Count > 0)
                {
                    // Rows are closed one at a time, in selection order. If one call fails, the
                    // loop stops there, and rows already updated keep their new STATUS.
                    for (int i = 0; i < xtlChecklistStatus.Selection.Count; i++)
                    {
                        iChkList_id = Convert.ToInt32((xtlChecklistStatus.Selection[i]["CHKL_TRN_ID"]).ToString());
                        if (oCheckList.UpdateChecklistStatus(iChkList_id, ref iIsCheckListClose, ref sErrMsg) == CEnum.ReturnCodes.SUCCESS)
                        {
                            xtlChecklistStatus.Selection[i]["STATUS"] = iIsCheckListClose;
                            xtlChecklistStatus.EndCurrentEdit();
                        }
                        else
                        {
                            throw new Exception(sErrMsg);
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnClose_Click", this.Name, "CheckList"); }
                catch { }
            }
            finally
            {
                sErrMsg = null;
                oCheckList = null;
            }
        }

        private void frmChecklistStatus_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // When Ctrl is not held, focus moves to the first or last node and then back to
                // the original node. This makes the TreeList raise its focus change again. With a
                // single node, both moves target the same node.
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
                {
                    var focusedNode = xtlChecklistStatus.FocusedNode;
                    if (focusedNode == xtlChecklistStatus.Nodes.FirstNode)
                        xtlChecklistStatus.FocusedNode = xtlChecklistStatus.Nodes.LastNode;
                    else
                        xtlChecklistStatus.FocusedNode = xtlChecklistStatus.Nodes.FirstNode;

                    xtlChecklistStatus.FocusedNode = focusedNode;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmChecklistStatus_MouseUp", this.Name, "CheckList"); }
                catch { }
            }
        }

        private void xtlChecklistStatus_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            #region Local Variables
            string sErrMsg = string.Empty;
            CChecklist oCheckList = new CChecklist();
            #endregion
            try
            {
                int iChecklistID = 0;
                // Starts as an empty DataSet and is then replaced by a schema-only clone of
                // oDSChecklists. The clone includes the STATUS_DESC expression column but no rows.
                DataSet oChecklists = new DataSet();
                DataRow[] dRows = null;

                if (xtlChecklistStatus.Selection.Count == 0)
                {
                    //Please select atleast one checklist.
                    throw new Exception("Select at least one checklist.");
                }

                if (oDSChecklists != null && oDSChecklists.Tables.Count > 0 && oDSChecklists.Tables[0].Rows.Count > 0)
                {
                    oChecklists = oDSChecklists.Clone();
                    for (int i = 0; i < xtlChecklistStatus.Selection.Count; i++)
                    {
                        iChecklistID = Convert.ToInt32((xtlChecklistStatus.Selection[i]["CHKL_TRN_ID"]).ToString());
                        // IDs of 0 or below are skipped. For IDs 5 and -1 selected, only the row
                        // with CHKL_TRN_ID 5 is imported.
                        if (iChecklistID > 0)
                        {
                            // Only the first matching row is imported. ImportRow copies its
                            // current values, including any percentage edited in the tree.
                            dRows = oDSChecklists.Tables[0].Select("CHKL_TRN_ID=" + iChecklistID);
                            if (dRows.Length > 0)
                            {
                                oChecklists.Tables[0].ImportRow(dRows[0]);
                            }
                        }
                    }
                    // If no selected row qualified, nothing is sent and no message appears.
                    if (oChecklists != null && oChecklists.Tables.Count > 0 && oChecklists.Tables[0].Rows.Count > 0)
                    {
                        if (oCheckList.UpdateCheckListPercentage(oChecklists, ref sErrMsg) == CEnum.ReturnCodes.SUCCESS)
                        {
                            // The success text comes from the message manager under its key. On
                            // failure, the returned error text is raised and shown by the catch.
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_2367"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            throw new Exception(sErrMsg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnClose_Click", this.Name, "CheckList"); }
                catch { }
            }
            finally
            {
                sErrMsg = null;
                oCheckList = null;
            }
        }

        private void frmChecklistStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (oDSChecklists != null && oDSChecklists.Tables.Count > 0 && oDSChecklists.Tables[0].Rows.Count > 0)
                {
                    // Any row with STATUS 0 makes the result PENDING. Rows whose STATUS is null do
                    // not match this filter. For example, statuses 1 and 2 give CLOSED, and 0 and
                    // 2 give PENDING.
                    DataRow[] oDRows = oDSChecklists.Tables[0].Select("STATUS=0");
                    if ((oDRows != null && oDRows.Length > 0))
                    {
                        ICheckListStatus = (int)CEnum.CheckListStatus.PENDING;
                    }
                    else
                    {
                        ICheckListStatus = (int)CEnum.CheckListStatus.CLOSED;
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }

        private void GetCheckListSaveCloseControlSetting()
        {
            try
            {
                #region Variables
                int iRetVal = -1;
                string sErrMsg = string.Empty; string[] strSQLs;
                DataSet objDataSet = null;
                #endregion

                strSQLs = new string[1];
                strSQLs[0] = "*" + "," + "SELECT CHKLST_SAVECLOSE_DEFAULT FROM SYS_CONFIG";
                // A return value of 1 is treated as success. Only the first row's
                // CHKL_TRN_ID-independent CHKLST_SAVECLOSE_DEFAULT column is read.
                iRetVal = oTools.GetData(oTools.Native, strSQLs, ref objDataSet, ref sErrMsg);
                if (iRetVal == 1)
                {
                    if (objDataSet != null && objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0)
                    {
                        int iSetting;
                        // A non-integer or null value fails TryParse, leaving the default of 1 in
                        // place.
                        if (int.TryParse(objDataSet.Tables[0].Rows[0]["CHKLST_SAVECLOSE_DEFAULT"].ToString(), out iSetting))
                            iCheckListSaveCloseCTRLSetting = iSetting;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChecklistStatus));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.xtlChecklistStatus = new DevExpress.XtraTreeList.TreeList();
            this.tlcCheckListName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStatusID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcChecklistLinkID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCheckTrans_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcObject_Type = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcObjectID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStatusDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcPercentage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.risePercentage = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.ttDocument = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlChecklistStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.risePercentage)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.xtlChecklistStatus);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // xtlChecklistStatus
            // 
            this.xtlChecklistStatus.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcCheckListName,
            this.tlcStatusID,
            this.tlcChecklistLinkID,
            this.tlcCheckTrans_ID,
            this.tlcObject_Type,
            this.tlcObjectID,
            this.tlcStatusDesc,
            this.tlcPercentage});
            resources.ApplyResources(this.xtlChecklistStatus, "xtlChecklistStatus");
            this.xtlChecklistStatus.Name = "xtlChecklistStatus";
            this.xtlChecklistStatus.OptionsMenu.EnableColumnMenu = false;
            this.xtlChecklistStatus.OptionsMenu.EnableFooterMenu = false;
            this.xtlChecklistStatus.OptionsSelection.MultiSelect = true;
            this.xtlChecklistStatus.OptionsView.ShowRoot = false;
            this.xtlChecklistStatus.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.risePercentage});
            this.xtlChecklistStatus.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlChecklistStatus_FocusedNodeChanged);
            this.xtlChecklistStatus.SelectionChanged += new System.EventHandler(this.xtlChecklistStatus_SelectionChanged);
            // 
            // tlcCheckListName
            // 
            resources.ApplyResources(this.tlcCheckListName, "tlcCheckListName");
            this.tlcCheckListName.FieldName = "DESCR";
            this.tlcCheckListName.Name = "tlcCheckListName";
            this.tlcCheckListName.OptionsColumn.AllowEdit = false;
            this.tlcCheckListName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcCheckListName.OptionsColumn.AllowSort = false;
            this.tlcCheckListName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcStatusID
            // 
            resources.ApplyResources(this.tlcStatusID, "tlcStatusID");
            this.tlcStatusID.FieldName = "STATUS";
            this.tlcStatusID.Name = "tlcStatusID";
            this.tlcStatusID.OptionsColumn.AllowEdit = false;
            this.tlcStatusID.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcStatusID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcChecklistLinkID
            // 
            resources.ApplyResources(this.tlcChecklistLinkID, "tlcChecklistLinkID");
            this.tlcChecklistLinkID.FieldName = "CHKL_ID";
            this.tlcChecklistLinkID.Name = "tlcChecklistLinkID";
            // 
            // tlcCheckTrans_ID
            // 
            resources.ApplyResources(this.tlcCheckTrans_ID, "tlcCheckTrans_ID");
            this.tlcCheckTrans_ID.FieldName = "CHKL_TRN_ID";
            this.tlcCheckTrans_ID.Name = "tlcCheckTrans_ID";
            // 
            // tlcObject_Type
            // 
            resources.ApplyResources(this.tlcObject_Type, "tlcObject_Type");
            this.tlcObject_Type.FieldName = "OBJECT_TYPE";
            this.tlcObject_Type.Name = "tlcObject_Type";
            // 
            // tlcObjectID
            // 
            resources.ApplyResources(this.tlcObjectID, "tlcObjectID");
            this.tlcObjectID.FieldName = "OBJ_ID";
            this.tlcObjectID.Name = "tlcObjectID";
            // 
            // tlcStatusDesc
            // 
            resources.ApplyResources(this.tlcStatusDesc, "tlcStatusDesc");
            this.tlcStatusDesc.FieldName = "STATUS_DESC";
            this.tlcStatusDesc.Name = "tlcStatusDesc";
            this.tlcStatusDesc.OptionsColumn.AllowEdit = false;
            this.tlcStatusDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcStatusDesc.OptionsColumn.AllowSort = false;
            this.tlcStatusDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcPercentage
            // 
            resources.ApplyResources(this.tlcPercentage, "tlcPercentage");
            this.tlcPercentage.ColumnEdit = this.risePercentage;
            this.tlcPercentage.FieldName = "PERCENTAGE_COMPL";
            this.tlcPercentage.Name = "tlcPercentage";
            // 
            // risePercentage
            // 
            resources.ApplyResources(this.risePercentage, "risePercentage");
            this.risePercentage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.risePercentage.Mask.EditMask = resources.GetString("risePercentage.Mask.EditMask");
            this.risePercentage.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.risePercentage.Name = "risePercentage";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnSave, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnShow, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.ttDocument.SetToolTip(this.btnSave, resources.GetString("btnSave.ToolTip"));
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.ttDocument.SetToolTip(this.btnShow, resources.GetString("btnShow.ToolTip"));
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // frmChecklistStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChecklistStatus";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChecklistStatus_FormClosing);
            this.Load += new System.EventHandler(this.frmChecklistStatus_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmChecklistStatus_MouseUp);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlChecklistStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.risePercentage)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
