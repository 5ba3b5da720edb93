/*
 * Shows the checklists linked to an object, or to a workflow stage, in a read-only tree list, and
 * lets the user pick another checklist or confirm a deletion. The constructors store the tools
 * object, the object kind, its id and an optional stage id, and the Load handler then chooses the
 * query from these values. When the stage id is zero, FillGrid binds the object's linked
 * checklists. Otherwise, FillGridforWF binds the stage's checklists, and the Add and Delete
 * buttons are disabled. Queries run through the shared Tools.GetData, and failures are written to
 * its error log rather than raised to the caller.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Shared;
using WMsg;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;


namespace CheckList
{
	public class frmManageCheckList : System.Windows.Forms.Form
	{
        
		private System.ComponentModel.IContainer components = null;
        Functions oCF;
        frmSelectCheckList ofrmSelectCheckList;

		/// <summary>
		/// Result of the task-type lookup in GetObjectType; each GetData call refills it.
		/// </summary>
		private DataSet oDs;
        /// <summary>
        /// Shared by two paths: it holds the stage query result bound in workflow mode, and
        /// btnUpdate_Click replaces it with a one-row copy of the selection.
        /// </summary>
        private DataSet oDsTemp;
        /// <summary>
        /// Object-mode rows (CHK_ID, DESCR) bound to the tree list; btnUpdate_Click uses its schema
        /// as a template.
        /// </summary>
        private DataSet oDsCheckList;
        private Tools oTools;
        /// <summary>
        /// One-statement query batch, reallocated by GetObjectType and FillGrid; FillGridforWF
        /// reuses the array GetObjectType just allocated.
        /// </summary>
        private string[] sSQL;
        /// <summary>
        /// Status shared across methods: -1 means failure, and other values come from GetData or
        /// mark success.
        /// </summary>
        private int iRet ;
        private string sErr;
        /// <summary>
        /// Object kind: per the constructor summary, 2 is a task or project and 1 is any other
        /// object.
        /// </summary>
        private int iObj;
        private int iObjId;
        /// <summary>
        /// Zero selects object mode in the Load handler; any other value selects workflow-stage
        /// mode.
        /// </summary>
        private int iStageId;
        private int iObjectTypeID;
        private int iSelectedCheckListId;
        private string sSelectedCheckListDesc;
        private string sDocumentType;
		private DevExpress.XtraTreeList.TreeList xtlCheckList;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcChekcListDiscription;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tclCHK_ID;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtObjectID;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnClose;
        private TextBox txtObjectType;
        private Label label2;
        private GroupBox groupBox1;

		/// <summary>
		/// Releases the designer container only on an explicit dispose, then lets the base form
		/// free its handle.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmManageCheckList));
            this.xtlCheckList = new DevExpress.XtraTreeList.TreeList();
            this.tlcChekcListDiscription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tclCHK_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.txtObjectID = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtObjectType = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckList)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtlCheckList
            // 
            this.xtlCheckList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcChekcListDiscription,
            this.tclCHK_ID});
            resources.ApplyResources(this.xtlCheckList, "xtlCheckList");
            this.xtlCheckList.Name = "xtlCheckList";
            this.xtlCheckList.OptionsBehavior.Editable = false;
            this.xtlCheckList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlCheckList.OptionsSelection.MultiSelect = true;
            this.xtlCheckList.OptionsView.ShowRoot = false;
            // 
            // tlcChekcListDiscription
            // 
            resources.ApplyResources(this.tlcChekcListDiscription, "tlcChekcListDiscription");
            this.tlcChekcListDiscription.FieldName = "DESCR";
            this.tlcChekcListDiscription.Name = "tlcChekcListDiscription";
            // 
            // tclCHK_ID
            // 
            resources.ApplyResources(this.tclCHK_ID, "tclCHK_ID");
            this.tclCHK_ID.FieldName = "CHK_ID";
            this.tclCHK_ID.Name = "tclCHK_ID";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtObjectID
            // 
            resources.ApplyResources(this.txtObjectID, "txtObjectID");
            this.txtObjectID.Name = "txtObjectID";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtObjectType
            // 
            resources.ApplyResources(this.txtObjectType, "txtObjectType");
            this.txtObjectType.Name = "txtObjectType";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtObjectType);
            this.groupBox1.Controls.Add(this.txtObjectID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // frmManageCheckList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.xtlCheckList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmManageCheckList";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmManageCheckList_Activated);
            this.Load += new System.EventHandler(this.frmManageCheckList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckList)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// This Constructor for check list on Obj where task/project(obj_type = 2) and  others (obj_type = 1) .
		/// </summary>
        public frmManageCheckList(ref Shared.Tools roTools,int Obj, int  ObjID)
        {
            // Leaves iStageId at its default of zero, so Load takes the object path and fills the
            // grid from CHKL_OBJ_LINK.
            InitializeComponent();
            oTools = roTools ;
            iObj = Obj;
            iObjId = ObjID;
		}
		/// <summary>
		/// This constructor is used to View the checlist aginst the workflow stage....
		/// </summary>
        public frmManageCheckList(ref Shared.Tools roTools, int Obj, int ObjID, int StageId)
        {
			// A non-zero StageId makes Load disable Add and Delete and fill the grid from the
			// workflow stage tables.
			InitializeComponent();
            oTools = roTools;
            iObj = Obj;
            iObjId = ObjID;
            iStageId = StageId;
		}

        private void frmManageCheckList_Activated(object sender, System.EventArgs e)
        {
            try
            {
                // Runs on every activation, so the form snaps back to the top-left corner at
                // 600x500 each time it regains focus, undoing any move.
                this.Top = 0;
                this.Left = 0;
                this.Width = 600;
                this.Height = 500;
                this.xtlCheckList.Width = 569;
                this.xtlCheckList.Height = 316;
            }
            catch
            {
            }
        }

		#region " FORM LOAD "
		/// <summary>
        /// To do the form load process.
		/// </summary>
        private void frmManageCheckList_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Localizes labels before anything else, so the later control states and messages
                // are applied over the localized layout.
                oTools.Localize(this, Shared.Enumerators.FormID.CheckListDetails);
                iRet = -1;
                if (iObj == ObjectType.Document || iObj == ObjectType.Task)
                {
                    // For object kinds 1 and 2, a failed type lookup leaves only Close usable; the
                    // thrown exception ends the load here and is shown below.
                    iRet = GetObjectType(iObj, iObjId, ref iObjectTypeID, ref sDocumentType, ref sErr);
                    if (iRet < 0)
                    {
                        btnAdd.Enabled = false;
                        btnUpdate.Enabled = false;
                        btnDelete.Enabled = false;
                        btnClose.Focus();
                        throw new System.Exception(sErr);
                    }
                }
                if (iStageId == 0)
                {
                    iRet = FillGrid();
                    if (iRet < 0)
                    {
                        throw new System.Exception("Checklist is not for WF");
                    }
                }
                else if (iStageId != 0)
                {
                    btnAdd.Enabled = false;
                    btnDelete.Enabled = false;
                    iRet = FillGridforWF();
                    if (iRet < 0)
                    {
                        throw new System.Exception("Error in Getting Checklist for WF");
                    }
                }

                // Runs last and only when nothing above threw, passing the assembly module name
                // and this form's name to CWEIManager.Initialise.
                CWEIManager oCWEIManager = null;
                object oMainForm = null ;
                oCWEIManager = new CWEIManager(ref oTools);
                oMainForm = this;
                string sErrString = string.Empty;
                oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oMainForm, ref sErrString);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "frmManageCheckList_Load", this.Name, "CheckList");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Looks up the task type (iObj 2, WBS_DETAILS) or the document type (iObj 1, DOC_INFO),
        /// taking the first column of the first row into iObjectTypeID and sDocumentType. With no
        /// rows, both keep their prior values and the result is still 1. For other kinds, iRet
        /// stays -1. The result is returned through the ref parameters.
        /// </summary>
        private int GetObjectType(int iObj, int iObjId, ref int iObjectTypeID, ref string sDocumentType, ref string sErr)
        {
            iRet = -1;
            sSQL = new string[1];
            try
            {
                if (iObj == ObjectType.Document || iObj == ObjectType.Task)
                {
                    if (iObj == ObjectType.Task)
                        sSQL[0] = "*,SELECT TASK_TYPE_ID FROM WBS_DETAILS WHERE (TASK_ID =" + iObjId + ")";
                    else
                        sSQL[0] = "*,SELECT DOC_TYPE_CODE FROM DOC_INFO WHERE (IDOC_ID = @p0)";
                    iRet = oTools.GetData(oTools.Native, sSQL, new object[] { iObjId }, ref oDs, ref sErr);
                    if (iRet == -1)
                    {
                        return iRet;
                    }
                    else
                    {
                        if (oDs.Tables[0].Rows.Count > 0)
                        {
                            // The value is parsed from its string form, so a null or non-numeric
                            // TASK_TYPE_ID throws and is reported through the catch as -1.
                            iObjectTypeID = System.Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString());
                            sDocumentType = oDs.Tables[0].Rows[0][0].ToString();
                        }
                    }
                    iRet = 1;
                }
            }
            catch (Exception err)
            {
                sErr = err.Message;
                iRet = -1;
                // The nested try keeps a failure in the error logger from escaping this method.
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "GetObjectType", this.Name, "CheckList");
                }
                catch
                {
                }
            }
            return iRet;
        }

        #endregion

		#region " BUTTON EVENTS "

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Passes the task type as trimmed text so the picker can filter by it; ShowDialog
                // blocks until the picker closes.
                ofrmSelectCheckList = new frmSelectCheckList(ref oTools,iObj,iObjectTypeID.ToString().Trim());
                ofrmSelectCheckList.ShowDialog();
                ofrmSelectCheckList.Dispose();
                // Reads CHK_ID and DESCR from the picker after it closes and keeps them in fields.
                iSelectedCheckListId = ofrmSelectCheckList.CHK_ID;
                sSelectedCheckListDesc = ofrmSelectCheckList.DESCR;
                oCF = new Functions(ref oTools);
                if (ofrmSelectCheckList.Selected == 1)
                {
                    sSQL = new string[] { "INSERT INTO CHKL_OBJ_LINK (OBJ_TYPE, OBJ_ID, CHK_ID) VALUES (@p0, @p1, @p2)" };
                    string[] sStatus = new string[1];
                    iRet = oTools.ExecuteSQL(oTools.Native, sSQL, new object[] { iObj, iObjId, iSelectedCheckListId }, ref sStatus, ref sErr);
                    if (iRet == -1)
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    FillGrid();
                }
            }
            catch
            {
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            iRet = -1;
            try
            {
                // Button2 (Cancel) is the default, so pressing Enter backs out of the deletion.
                if (MessageBox.Show(MsgManager.GetMessage("M_376"), oTools.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                {
                    return;
                }

                sSQL = new string[] { "DELETE FROM CHKL_OBJ_LINK WHERE OBJ_TYPE = @p0 AND OBJ_ID = @p1 AND CHK_ID = @p2" };
                string[] sStatus = new string[1];
                iRet = oTools.ExecuteSQL(oTools.Native, sSQL, new object[] { iObj, iObjId, Convert.ToInt32(xtlCheckList.Selection[0]["CHK_ID"].ToString()) }, ref sStatus, ref sErr);
                if (iRet == -1)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_1010") + Environment.NewLine + sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                FillGrid();
            }
            catch
            {
            }

        }

        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            if (xtlCheckList.Selection.Count == 0)
                return;
            // DataSet.Clone copies only the table structure, so the one row added below is the
            // only data in oDsTemp. It clones the DataSet the list shows: oDsCheckList, or in
            // stage mode oDsTemp from FillGridforWF.
            oDsTemp = (iStageId == 0 ? this.oDsCheckList : oDsTemp).Clone();
            DataRow oDr = oDsTemp.Tables[0].NewRow();
            // Reads the first selected node; with MultiSelect on, any further selected nodes are
            // ignored here.
            oDr["CHK_ID"] = Convert.ToInt32(xtlCheckList.Selection[0]["CHK_ID"].ToString());
            oDr["DESCR"] = xtlCheckList.Selection[0]["DESCR"].ToString();
            oDsTemp.Tables[0].Rows.Add(oDr);
            // AcceptChanges marks the new row Unchanged rather than Added.
            oDsTemp.AcceptChanges();
            oDsTemp.Tables[0].PrimaryKey = new DataColumn[] { oDsTemp.Tables[0].Columns["CHK_ID"] };
            new frmMasterCheckList(ref oTools, ref oDsTemp, iObj == ObjectType.Document ? "Document" : "Task", iObj, sDocumentType, sDocumentType, iObjId).ShowDialog();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

		#region "PRIVATE FUNCTIONS"

		/// <summary>
		/// Joins checklist links to their header descriptions for the current object, for example
		/// OBJ_TYPE = 2 AND OBJ_ID = 15 for task 15. The result is bound through the table's
		/// DefaultView, keyed on CHK_ID. It returns GetData's status, or -1 if the query string
		/// could not be built.
		/// </summary>
		private int FillGrid()
        {
            sSQL = new string[1];
            sErr = "";
            iRet = -1;
            try
            {
                sSQL[0] = "*,SELECT  CHKL_OBJ_LINK.CHK_ID,  CHKL_HDR_MSTR.DESCR " +
                    " FROM  CHKL_OBJ_LINK INNER JOIN  CHKL_HDR_MSTR ON CHKL_OBJ_LINK.CHK_ID = CHKL_HDR_MSTR.CHK_ID " +
                    " WHERE (CHKL_OBJ_LINK.OBJ_TYPE =" + iObj + ") AND (CHKL_OBJ_LINK.OBJ_ID =" + iObjId + ")";
                iRet = oTools.GetData(oTools.Native, sSQL, ref oDsCheckList, ref sErr);
                if (iRet == -1)
                {
                    return iRet;
                }
                xtlCheckList.DataSource  = oDsCheckList.Tables[0].DefaultView;
                // Setting CHK_ID as the key field gives each node a checklist id, which
                // btnUpdate_Click reads back from the selection.
                xtlCheckList.KeyFieldName = "CHK_ID";
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "FillGrid",this.Name ,"CheckList");
                }
                catch
                {
                }
            }
            return iRet;
        }

        /// <summary>
        /// Re-runs the type lookup, then selects the checklists attached to iStageId whose header
        /// matches both the object kind and the document type. A blank document type or a failed
        /// lookup stops here with message M_6003.
        /// </summary>
        private int FillGridforWF()
        {
            sErr = "";
            try
            {
                iRet = GetObjectType(iObj, iObjId, ref iObjectTypeID, ref sDocumentType, ref sErr);
                if (sDocumentType == "" || iRet == -1)
                {
                    sErr = MsgManager.GetMessage("M_6003");
                    return iRet;
                }
                // The document type passes through CompileSQL before it is placed between the
                // quotes.
                sSQL[0] = "*,SELECT dbo.WF_TEAM_STAGE_CHK_LST_DET.CHK_ID, dbo.CHKL_HDR_MSTR.DESCR FROM   dbo.WF_TEAM_STAGE_CHK_LST_DET INNER JOIN    dbo.CHKL_HDR_MSTR ON dbo.WF_TEAM_STAGE_CHK_LST_DET.CHK_ID = dbo.CHKL_HDR_MSTR.CHK_ID" +
                    " WHERE (dbo.WF_TEAM_STAGE_CHK_LST_DET.STAGE_ID =" + iStageId + ") AND (dbo.CHKL_HDR_MSTR.OBJ_TYPE = " + iObj + ") AND (dbo.CHKL_HDR_MSTR.OBJ_SUBTYPE = '" + oTools.CompileSQL(sDocumentType) + "')";

                iRet = oTools.GetData(oTools.Native, sSQL, ref oDsTemp, ref sErr);
                if (iRet == -1)
                {
                    return iRet;
                }
                // Unlike FillGrid, this path sets no KeyFieldName and binds oDsTemp rather than
                // oDsCheckList.
                xtlCheckList.DataSource = oDsTemp.Tables[0].DefaultView;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "FillGridforWF", this.Name, "CheckList");
                }
                catch
                {
                }
            }
            return iRet;
        }

		#endregion

    }
}
