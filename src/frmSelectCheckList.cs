/*
 * Shows checklists in a DevExpress tree and either hands one picked checklist back to the caller
 * or posts checklist assignment changes for an object to a web API. On load, FillGrid fetches the
 * list through CChecklist.GetList and, when the caller passed an assignment DataSet, marks each
 * row with ICHK and MANUAL_ADDED. It then binds the tree to that data and keeps a copy as the
 * starting state. SelectItem takes one of three paths: a plain pick that fills CHK_ID, DESCR and
 * Selected; a single-checklist swap when bCallFromCRCN is set; or a diff of the checkbox column
 * against the starting copy. The second and third paths post a request and close the form only on
 * success. The caller must set bCallFromCRCN before the form loads and read the results after it
 * closes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Shared;
using WBizLogics;
using WSecurity;
using System.Reflection;
using System.Data.SqlClient;
using System.Data.OleDb;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System.Data;
using Nucleus_GateWay;
using Nucleus_GateWay.CheckList;
using Nucleus_GateWay.Utilities;

namespace CheckList
{
    public class frmSelectCheckList : System.Windows.Forms.Form
    {
        #region CLASS_LEVEL_MEMBERS 
        /// <summary>
        /// Bound to the tree through its first table's DefaultView, so checkbox edits land here;
        /// SelectItem reads it as the current state.
        /// </summary>
        DataSet oDs = new DataSet();
        Shared.Tools oTools;
        CChecklist oChkl = new CChecklist();
        private int iChk_ID;
        private string sDescr;
        private int iRet;
        string[] sSQL;
        string sErr;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSelect;
        private DevExpress.XtraTreeList.TreeList xtlClassType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcChekcListDiscription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclCHK_ID;
        int iGenokey = 0;
        int iObject_Type = 0;
        /// <summary>
        /// Stays an empty DataSet with no tables unless the four-argument constructor supplies one;
        /// FillGrid marks rows only when it has tables.
        /// </summary>
        DataSet oDS_Assign = new DataSet();
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcIchk;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpIchk;
        /// <summary>
        /// Copy of oDs taken right after loading, so it keeps the ICHK values from before the
        /// user's edits; SelectItem compares the two.
        /// </summary>
        DataSet oDs_Sel = new DataSet();
        int iSelected;
        /// <summary>
        /// -1 means no target object; unless bCallFromCRCN is set, SelectItem then just returns the
        /// focused checklist instead of posting.
        /// </summary>
        int iObject_ID = -1;
        int iObj = 0;
        /// <summary>
        /// In CRCN mode this holds the caller's current checklist on entry and the newly chosen one
        /// after a successful post; sCheckListDesc gets that checklist's description.
        /// </summary>
        public int iChecklistId = -1;
        public string sCheckListDesc = string.Empty;
        String sObjectType;
        /// <summary>
        /// Read by FillGrid during Load, so it has to be set between construction and showing the
        /// form.
        /// </summary>
        public bool bCallFromCRCN = false;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// This overload and the next two leave iObject_ID at -1 and supply no assignment data, so
        /// they lead to the plain-pick path unless bCallFromCRCN is set.
        /// </summary>
        public frmSelectCheckList(ref Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }

        public frmSelectCheckList(ref Tools roTools, int iObjectType, string sObjectTypeID)
        {
            InitializeComponent();
            oTools = roTools;
            iObject_Type = iObjectType;
            sObjectType = sObjectTypeID;
        }

        public frmSelectCheckList(ref Tools roTools, int iObjectType, int iGenoKey)
        {
            InitializeComponent();
            oTools = roTools;
            iObject_Type = iObjectType;
            iGenokey = iGenoKey;
        }

        /// <summary>
        /// The only overload that sets a target object and the assignment rows used to pre-tick
        /// checklists.
        /// </summary>
        public frmSelectCheckList(ref Tools roTools, int iObjectID, int iObjectType, DataSet oDsAssign)
        {
            InitializeComponent();
            oTools = roTools;
            iObject_ID = iObjectID;
            iObject_Type = iObjectType;
            oDS_Assign = oDsAssign;
        }

        #region PROPERTY-CHK_ID
        /// <summary>
        /// Result of a plain pick; reset to 0 when the form closes without one or when Exit is
        /// pressed.
        /// </summary>
        public int CHK_ID
        {
            get
            {
                return iChk_ID;
            }
            set
            {
                iChk_ID = value;
            }
        }
        #endregion
        #region PROPERTY-DESCR

        public string DESCR
        {
            get
            {
                return sDescr;
            }
            set
            {
                sDescr = value;
            }
        }
        #endregion
        #region PROPERTY-SELECTED

        /// <summary>
        /// Set to 1 only by a plain pick; FormClosed checks it to decide whether to keep CHK_ID and
        /// DESCR.
        /// </summary>
        public int Selected
        {
            get
            {
                return iSelected;
            }
            set
            {
                iSelected = value;
            }
        }
        #endregion


        #endregion

        /// <summary>
        /// Clean up any resources being used.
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

        #region WINDOWS FORM DESIGNER generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectCheckList));
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.xtlClassType = new DevExpress.XtraTreeList.TreeList();
            this.tlcChekcListDiscription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tclCHK_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcIchk = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rpIchk = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlClassType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpIchk)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // xtlClassType
            // 
            this.xtlClassType.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcChekcListDiscription,
            this.tclCHK_ID,
            this.tcIchk});
            resources.ApplyResources(this.xtlClassType, "xtlClassType");
            this.xtlClassType.Name = "xtlClassType";
            this.xtlClassType.OptionsMenu.EnableColumnMenu = false;
            this.xtlClassType.OptionsMenu.EnableFooterMenu = false;
            this.xtlClassType.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlClassType.OptionsSelection.MultiSelect = true;
            this.xtlClassType.OptionsView.ShowRoot = false;
            this.xtlClassType.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpIchk});
            this.xtlClassType.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.xtlClassType_NodeCellStyle);
            this.xtlClassType.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlClassType_AfterFocusNode);
            this.xtlClassType.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.xtlClassType_ShowingEditor);
            this.xtlClassType.SelectionChanged += new System.EventHandler(this.xtlClassType_SelectionChanged);
            this.xtlClassType.DoubleClick += new System.EventHandler(this.xtlClassType_DoubleClick);
            // 
            // tlcChekcListDiscription
            // 
            resources.ApplyResources(this.tlcChekcListDiscription, "tlcChekcListDiscription");
            this.tlcChekcListDiscription.FieldName = "ITEM_DESCRIPTION";
            this.tlcChekcListDiscription.Name = "tlcChekcListDiscription";
            this.tlcChekcListDiscription.OptionsColumn.AllowEdit = false;
            this.tlcChekcListDiscription.OptionsColumn.AllowMove = false;
            // 
            // tclCHK_ID
            // 
            resources.ApplyResources(this.tclCHK_ID, "tclCHK_ID");
            this.tclCHK_ID.FieldName = "CHECKLIST_ID";
            this.tclCHK_ID.Name = "tclCHK_ID";
            // 
            // tcIchk
            // 
            resources.ApplyResources(this.tcIchk, "tcIchk");
            this.tcIchk.ColumnEdit = this.rpIchk;
            this.tcIchk.FieldName = "ICHK";
            this.tcIchk.Name = "tcIchk";
            // 
            // rpIchk
            // 
            resources.ApplyResources(this.rpIchk, "rpIchk");
            this.rpIchk.Name = "rpIchk";
            this.rpIchk.ValueChecked = 1;
            this.rpIchk.ValueUnchecked = 0;
            this.rpIchk.CheckStateChanged += new System.EventHandler(this.rpIchk_CheckStateChanged);
            // 
            // frmSelectCheckList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlClassType);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectCheckList";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSelectCheckList_FormClosed);
            this.Load += new System.EventHandler(this.frmSelectCheckList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlClassType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpIchk)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region EVENT HANDLERS

        /// <summary>
        /// FormLoad runs first. Its exceptions are rethrown and reach the catch below, where they
        /// are shown and logged a second time.
        /// </summary>
        private void frmSelectCheckList_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.FormLoad();

                CWEIManager oWEI = null;
                object oHost = null;
                oWEI = new CWEIManager(ref oTools);
                oHost = this;
                string sErrString = string.Empty;
                // Passes the module and form names so the manager can act on this form through
                // oHost.
                int iRet = oWEI.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oHost, ref sErrString);
                if (iRet == 1)
                {
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "frmSelectCheckList_Load", this.Name, "CheckList");
                }
                catch { };
            }
        }

        /// <summary>
        /// Resets iSelected on every load so a previous pick does not survive a reopen.
        /// </summary>
        private void FormLoad()
        {
            try
            {
                oTools.Localize(this, Enumerators.FormID.CheckList);
                iSelected = 0;
                
                // FillGrid returns -1 unless GetList reports OK, and that turns into a localized
                // load error.
                iRet = FillGrid(ref oDs);
                if ( iRet < 0 )
                {
                    throw new Exception(oTools.GetMessage("Error in Filling Checklist", 400101,true));
                }
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "FormLoad", this.Name, "CheckList");
                }
                catch { };
                // Rethrows only the message; the full exception text has already been logged
                // above.
                throw new Exception(err.Message);
            }
        }
       
        /// <summary>
        /// Returns 1 when GetList succeeds, even if an exception is caught later during marking or
        /// binding; those failures show a message and are logged instead.
        /// </summary>
        int FillGrid(ref DataSet oDs)
        {
            sSQL = new String[1];
            iRet = -1;
            DataRow[] rDR = null;

            try
            {
                CChecklist oChecklist = new CChecklist();
                if (oChecklist.GetList(ref oDs, ref oTools, ref sErr, true) == CEnum.ReturnCodes.OK)
                {
                    iRet = 1;
                    // Marking happens only when assignment data exists, so with the other
                    // constructors this method does not add ICHK or MANUAL_ADDED.
                    if (oDS_Assign != null && oDS_Assign.Tables.Count > 0)
                    {
                        if (oDs != null && oDs.Tables.Count > 0)
                        {
                            // The columns are added only if GetList did not already return them,
                            // so a reload does not fail on duplicate columns.
                            if (!oDs.Tables[0].Columns.Contains("ICHK")) oDs.Tables[0].Columns.Add("ICHK", typeof(System.Int32));
                            if (!oDs.Tables[0].Columns.Contains("MANUAL_ADDED")) oDs.Tables[0].Columns.Add("MANUAL_ADDED", typeof(System.Int32));

                            for (int i = 0; i < oDs.Tables[0].Rows.Count; i++)
                            {
                                rDR = null;
                                // Looks for the row's checklist id in the assignment table. On a
                                // match the row gets ICHK 1 and the first match's ASSIGN_TYPE;
                                // otherwise ICHK 0, and MANUAL_ADDED stays null.
                                rDR = oDS_Assign.Tables[0].Select("CHECKLIST_ID = " + oTools.ConvertToInt(oDs.Tables[0].Rows[i]["CHECKLIST_ID"].ToString()));
                                if ( rDR != null && rDR.Length != 0 )
                                {
                                    oDs.Tables[0].Rows[i]["ICHK"] = 1;
                                    oDs.Tables[0].Rows[i]["MANUAL_ADDED"] = rDR[0]["ASSIGN_TYPE"];
                                }
                                else
                                {
                                    oDs.Tables[0].Rows[i]["ICHK"] = 0;
                                }
                            }
                            // Commits the marks as the rows' original values before the copy and
                            // the binding are made.
                            oDs.AcceptChanges();
                        }
                    }

                    xtlClassType.ClearNodes();
                    if (oDs != null && oDs.Tables.Count > 0)
                    {
                        // The copy has to be taken before the user can edit, because it is the
                        // baseline for the unticked check in SelectItem.
                        oDs_Sel = oDs.Copy();
                        xtlClassType.DataSource = oDs.Tables[0].DefaultView;
                        xtlClassType.KeyFieldName = "CHECKLIST_ITEM_ID";
                        // Rows link by item id and parent item id, so the tree nests items under
                        // their parents.
                        xtlClassType.ParentFieldName = "PARENT_ITEM_ID";

                        // In CRCN mode only one row can be selected and the checkbox column is
                        // hidden, so Selection[0] is the chosen checklist.
                        if (bCallFromCRCN)
                        {
                            xtlClassType.OptionsSelection.MultiSelect = false;
                            tcIchk.Visible = false;
                        }
                    }                   
                }
            }
            catch (Exception err)
            {
                if (err.Message != string.Empty)
                    MessageBox.Show(oTools.GetMessage(err.Message + Environment.NewLine + sErr,400102,true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "FillGrid", this.Name, "CheckList");
                }
                catch { };
            }
            // Runs on success and failure alike, passing whatever GetList or the caught failure
            // left in sErr.
            oTools.Msg(sErr);
            return iRet;
        }

        private void xtlClassType_SelectionChanged(object sender, System.EventArgs e)
        {
            try
            {
               
            }
            catch (Exception err)
            {
                MessageBox.Show(oTools.GetMessage(err.Message + Environment.NewLine + sErr,400102,true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "xtlClassType_SelectionChanged", this.Name, "CheckList");
                }
                catch { };
            }
        }

        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            SelectItem();
        }

        /// <summary>
        /// Each request entry gets a fresh header and a new ChecklistTransaction, so the reused
        /// oBody never makes two entries share a header. PROCESS_ID runs 1, 2, 3… across both
        /// loops; for example, two operation-5 rows followed by one operation-6 row get ids 1, 2
        /// and 3.
        /// </summary>
        void SelectItem()
        {

            DataRow[] rDr = null;
            DataRow[] rDr_orig = null;
            Int32 intCheckListId = -1;

            try
            {
                ChecklistTransactionRequest oReq = new ChecklistTransactionRequest();
                ProcessResponse oProcessResponse = new ProcessResponse();
                ChecklistTransaction oBody = new ChecklistTransaction();
                cWebAPI web = new cWebAPI(ref oTools);
                int process_id_count = 0;

                oReq.Token = oTools.sToken;
                oReq.checklistTransaction = new List<ChecklistTransaction>();
                // Plain pick: with no focused node it returns without closing; otherwise it sets
                // Selected to 1 so FormClosed keeps the result.
                if (iObject_ID == -1 && !bCallFromCRCN)
                {
                    if (xtlClassType.FocusedNode == null)
                        return;
                    iChk_ID = Convert.ToInt32(xtlClassType.FocusedNode["CHECKLIST_ID"].ToString());
                    sDescr = xtlClassType.FocusedNode["ITEM_DESCRIPTION"].ToString();
                    iSelected = 1;
                    this.Close();
                    return;
                }
                // In CRCN mode, nothing selected means nothing to send, and the form stays open.
                if (bCallFromCRCN && xtlClassType.Selection.Count == 0)
                {
                    return;
                }
                if (bCallFromCRCN)
                {
                    // A null or empty id leaves intCheckListId at -1.
                    if (xtlClassType.Selection[0]["CHECKLIST_ID"] != DBNull.Value
                        && xtlClassType.Selection[0]["CHECKLIST_ID"].ToString() != "")
                        intCheckListId = Convert.ToInt32(xtlClassType.Selection[0]["CHECKLIST_ID"].ToString());
                    rDr = null;
                    // Picking the checklist already assigned produces no operation-5 entry. Every
                    // row with the new id produces one, because the tree holds one row per item.
                    if (iChecklistId != intCheckListId)
                        rDr = oDs.Tables[0].Select("CHECKLIST_ID = " + intCheckListId);
                }
                else
                {
                    rDr = null;
                    // Live rows that are ticked now, excluding those whose MANUAL_ADDED is 0,
                    // become operation 5. This includes rows that were already ticked at load.
                    rDr = oDs.Tables[0].Select("ICHK = 1 AND (MANUAL_ADDED <> 0 OR MANUAL_ADDED IS NULL)");
                }

                if (rDr != null && rDr.Length != 0)
                {
                    for (int i = 0; i < rDr.Length; i++)
                    {
                        // The counter only increases, so the numbering carries on into the
                        // operation-6 loop below.
                        oBody.PROCESS_ID = process_id_count + 1;
                        oBody.checklistTransactionHeader = new ChecklistTransactionHeader();
                        oBody.checklistTransactionHeader.OPERATION_ID = 5;
                        oBody.checklistTransactionHeader.CHECKLIST_ID = oTools.ConvertToInt(rDr[i]["CHECKLIST_ID"].ToString());
                        oBody.checklistTransactionHeader.OBJECT_TYPE = iObject_Type;
                        oBody.checklistTransactionHeader.OBJECT_ID = iObject_ID;
                        oReq.checklistTransaction.Add(new ChecklistTransaction() { PROCESS_ID = oBody.PROCESS_ID, checklistTransactionHeader = oBody.checklistTransactionHeader });
                        process_id_count++;
                    }
                }
                
                // Operation 6 is built from the starting copy: rows ticked at load are checked
                // against their live state.
                if (oDs_Sel != null && oDs_Sel.Tables.Count > 0 && oDs_Sel.Tables[0].Rows.Count > 0)
                {
                    if (bCallFromCRCN)
                    {
                        if (xtlClassType.Selection[0]["CHECKLIST_ID"] != DBNull.Value
                        && xtlClassType.Selection[0]["CHECKLIST_ID"].ToString() != "")
                            intCheckListId = Convert.ToInt32(xtlClassType.Selection[0]["CHECKLIST_ID"].ToString());
                        rDr = null;
                        if (intCheckListId != iChecklistId)
                        {
                            // For example, with iChecklistId 12 and selection 15, operation 5
                            // carries 15 and operation 6 carries 12. When both are 12, neither is
                            // built and the request goes out with an empty list.
                            rDr = oDs_Sel.Tables[0].Select("CHECKLIST_ID = " + iChecklistId);
                        }

                    }
                    else
                    {
                        rDr = null;
                        rDr = oDs_Sel.Tables[0].Select("ICHK = 1 AND (MANUAL_ADDED <> 0 OR MANUAL_ADDED IS NULL)");
                    }

                    if (rDr != null && rDr.Length != 0)
                    {
                        for (int i = 0; i < rDr.Length; i++)
                        {
                            rDr_orig = null;
                            if (bCallFromCRCN)
                                rDr_orig = oDs.Tables[0].Select("CHECKLIST_ID =" + iChecklistId);
                            else
                                rDr_orig = oDs.Tables[0].Select("ICHK = 0 AND CHECKLIST_ID =" + oTools.ConvertToInt(rDr[i]["CHECKLIST_ID"].ToString()));


                            if (rDr_orig != null && rDr_orig.Length != 0)
                            {
                                oBody.PROCESS_ID = process_id_count + 1;
                                oBody.checklistTransactionHeader = new ChecklistTransactionHeader();
                                oBody.checklistTransactionHeader.OPERATION_ID = 6;
                                oBody.checklistTransactionHeader.CHECKLIST_ID = oTools.ConvertToInt(rDr_orig[0]["CHECKLIST_ID"].ToString());
                                oBody.checklistTransactionHeader.OBJECT_TYPE = iObject_Type;
                                oBody.checklistTransactionHeader.OBJECT_ID = iObject_ID;
                                oReq.checklistTransaction.Add(new ChecklistTransaction() { PROCESS_ID = oBody.PROCESS_ID, checklistTransactionHeader = oBody.checklistTransactionHeader });
                                process_id_count++;
                            }
                        }
                    }
                }

               
                 // Posts every entry in one request.
                 oProcessResponse = web.Post<ChecklistTransactionRequest, ProcessResponse>("CheckList/ManageManualChecklistAssignment", oReq);
                 // An empty token in the reply triggers one relogin; on success the request is
                 // resent once with the new token.
                 if (oProcessResponse != null && oProcessResponse.Token.ToString().Length == 0)
                 {
                     string sToken = string.Empty;
                     if (oTools.Relogin(ref sToken) == 1)
                     {
                         oReq.Token = oTools.sToken;
                         oProcessResponse = web.Post<ChecklistTransactionRequest, ProcessResponse>("CheckList/ManageManualChecklistAssignment", oReq);
                     }
                 }
                 // Success is judged only on the first process detail's status.
                 if (oProcessResponse != null && oProcessResponse.ProcessDetails[0].ProcessStatus == (int)NucleusEnumerators.ReturnCode_Nucleus.Success)
                 {
                     // Copies the chosen id and description into the public fields that the caller
                     // reads after close.
                     if (bCallFromCRCN && oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                     {
                         DataRow[] r = oDs.Tables[0].Select("CHECKLIST_ID=" + intCheckListId);
                         if (r != null && r.Length > 0)
                         {
                             iChecklistId = Convert.ToInt32(r[0]["CHECKLIST_ID"].ToString());
                             sCheckListDesc = r[0]["ITEM_DESCRIPTION"].ToString();
                         }
                     }
                     this.Close();
                 }
                 else
                 {
                     if (oProcessResponse != null && oProcessResponse.ProcessDetails != null && oProcessResponse.ProcessDetails.Count > 0)
                     {
                         if (oProcessResponse.ProcessDetails[0].ErrorDetails != null && oProcessResponse.ProcessDetails[0].ErrorDetails.Count > 0 && !string.IsNullOrWhiteSpace(oProcessResponse.ProcessDetails[0].ErrorDetails[0].ErrorMsg))
                         {
                             if (oProcessResponse.ObjectInfo != null)
                             {
                             }
                             // Replaces sErr only when the server supplied a non-blank first error
                             // message; otherwise the earlier sErr text is shown.
                             sErr = oProcessResponse.ProcessDetails[0].ErrorDetails[0].ErrorMsg;
                         }
                     }
                     // The server refused: say why and keep the picker open.
                     MessageBox.Show(oTools.GetMessage(sErr, 400103, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                     return;
                 }
                this.Hide();

            }
            catch (Exception err)
            {
                MessageBox.Show(oTools.GetMessage(err.Message + Environment.NewLine + sErr,400103,true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "SelectItem", this.Name, "CheckList");
                }
                catch { };
            }
        }

        /// <summary>
        /// Clears the plain-pick result before closing. FormClosed clears it too unless a pick set
        /// Selected to 1.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            iChk_ID = 0;
            sDescr = "";
            this.Close();
        }

        /// <summary>
        /// Any close without a plain pick, including the title-bar button and the close after a
        /// successful post, leaves CHK_ID 0 and DESCR empty.
        /// </summary>
        private void frmSelectCheckList_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (iSelected == 1)
                return;
            iChk_ID = 0;
            sDescr = "";
        }

        #endregion

        private void xtlClassType_DoubleClick(object sender, EventArgs e)
        {
            
        }

        private void xtlClassType_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            try
            {
                
            }
            catch { };
        }

        private void xtlClassType_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            try
            {
                
            }
            catch(Exception ) { }
        }
       
        private void rpIchk_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
               
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Blocks the checkbox editor on rows whose MANUAL_ADDED is 0, so those assignments cannot
        /// be unticked here.
        /// </summary>
        private void xtlClassType_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                TreeListNode oNode = xtlClassType.FocusedNode;
                // A null MANUAL_ADDED turns into an empty string, and converting it throws. The
                // exception is swallowed, so unassigned rows stay editable. With no focused node
                // the editor is not cancelled either.
                if (Convert.ToInt32(oNode.GetValue("MANUAL_ADDED").ToString()) == 0)
                    e.Cancel = true;
            }
            catch (Exception) { }
        }
    }
}
