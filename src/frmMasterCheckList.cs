/*
 * Shows the checklists attached to one item and lets administrators add or remove them, working on
 * a DataSet handed in by the caller instead of querying one here. The constructor keeps that
 * DataSet. Load binds its first table to the tree and disables Add and Delete for users without
 * admin rights. Add runs the picker dialog, calls the update helper and appends the row only if
 * the helper did not return -1. Delete removes the selected row by key. Both accept changes at
 * once, and because the field holds the same DataSet object the caller passed, the caller sees the
 * current list with no pending row states.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Shared;

namespace CheckList
{
	public class frmMasterCheckList : System.Windows.Forms.Form
	{
		#region constuctor 
		/// <summary>
		/// Object is kept in iObject. ObjectType is passed to the update helper as text, and
		/// ObjectID is shown on screen and passed along with it.
		/// </summary>
		public frmMasterCheckList(ref Tools roTools, ref DataSet oDsMasterCheckList, string ObjectDescription, int Object, string ObjectTypeDescription, string ObjectType, int ObjectID)
		{
			InitializeComponent();
			oTools = roTools;
			
			this.sObjectDescription = ObjectDescription;
			this.sObjectTypeDescription = ObjectTypeDescription;
			this.sObjectType = ObjectType;
			this.iObjectID = ObjectID;
			this.iObject = Object;
			this.oDsMaster = oDsMasterCheckList;

		}
		
		#region varable declarartion
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtObject;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtObjectType;
		private System.Windows.Forms.TextBox txtObjectID;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDelete;
		/// <summary>
		/// Replaced in the constructor by the caller's DataSet. Its first table must have DESCR and
		/// CHK_ID columns, because the tree columns and btnAdd_Click use them by name.
		/// </summary>
		DataSet oDsMaster= new DataSet();
		private  Tools oTools;
		string sObjectDescription="";
		string sObjectTypeDescription="";
		string sObjectType="";
		int iObjectID;
		int iObject;
		int iRet;	
		int iCheckListID;
		string sErr;
		string[] sSQL;
		string[] sStatus;

		private frmSelectCheckList ofrmSelectCheckList=null;
		private DevExpress.XtraTreeList.TreeList xtlMasterCheckList;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
		#endregion declaration

		#endregion constructor 

		#region destructor 
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion destructor

		#region windows-controls-section
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMasterCheckList));
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtObject = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtObjectType = new System.Windows.Forms.TextBox();
            this.txtObjectID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.xtlMasterCheckList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlMasterCheckList)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtObject
            // 
            resources.ApplyResources(this.txtObject, "txtObject");
            this.txtObject.Name = "txtObject";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtObjectType
            // 
            resources.ApplyResources(this.txtObjectType, "txtObjectType");
            this.txtObjectType.Name = "txtObjectType";
            // 
            // txtObjectID
            // 
            resources.ApplyResources(this.txtObjectID, "txtObjectID");
            this.txtObjectID.Name = "txtObjectID";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtObjectID);
            this.groupBox1.Controls.Add(this.txtObjectType);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtObject);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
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
            // xtlMasterCheckList
            // 
            this.xtlMasterCheckList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            resources.ApplyResources(this.xtlMasterCheckList, "xtlMasterCheckList");
            this.xtlMasterCheckList.Name = "xtlMasterCheckList";
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "DESCR";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "CHK_ID";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // frmMasterCheckList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlMasterCheckList);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmMasterCheckList";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmMasterCheckList_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlMasterCheckList)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion windows-controls-section
		
		#region windows-events
		/// <summary>
		/// Reads oDsMaster.Tables[0] directly, so the caller must supply a DataSet with at least
		/// one table before the form is shown. Only a return of 0 from GetAdminAccess disables Add
		/// and Delete.
		/// </summary>
		private void frmMasterCheckList_Load(object sender, System.EventArgs e)
		{
            string sLoginName =oTools.LoginName;
            WSecurity.Tools oToolsSecurity  = new WSecurity.Tools(ref oTools);
            iRet =oToolsSecurity.GetAdminAccess(sLoginName, ref sErr);
            
            if(iRet==0)
            {   
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
            }
      
			txtObject.Text = sObjectDescription;
			txtObjectType.Text = sObjectTypeDescription;
			txtObjectID.Text = iObjectID.ToString();
			xtlMasterCheckList.KeyFieldName = "CHK_Id";
			xtlMasterCheckList.DataSource=oDsMaster.Tables[0].DefaultView;
            CWEIManager oCWEIManager = null;
            object oRefObject = null;
            oCWEIManager = new CWEIManager(ref oTools);
            oRefObject = this;
            string sErrString = string.Empty;
            oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oRefObject, ref sErrString);
         
		}
		#endregion
	
		#region other-events
		
		private void button1_Click(object sender, System.EventArgs e)
		{
			Close();

		}

		/// <summary>
		/// The new row is added before the helper runs, so a checklist already listed is refused by
		/// the list's key, and it is taken out again on a -1 result, which leaves the list unchanged.
		/// AcceptChanges then marks the row unchanged, and the last node is selected because the
		/// new row is appended at the end.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				iRet=-1;
				sErr="";

				ofrmSelectCheckList = new frmSelectCheckList(ref oTools);
				ofrmSelectCheckList.ShowDialog();
				ofrmSelectCheckList.Dispose();
           
				// Selected equal to 1 marks a confirmed pick. Any other value returns without
				// touching the table.
				if (ofrmSelectCheckList.Selected==1)
				{
					DataRow oDr = oDsMaster.Tables[0].NewRow();
                    
					oDr["DESCR"] = ofrmSelectCheckList.DESCR;
					oDr["CHK_ID"] = ofrmSelectCheckList.CHK_ID;
                    
					iCheckListID = ofrmSelectCheckList.CHK_ID;
					// Listed first, so a checklist already in the list is refused before anything is written.
					oDsMaster.Tables[0].Rows.Add(oDr);
                    
					iRet = UpdateTo_CHKL_HDR_TRAN_and_CHKL_DTL_TRAN(sObjectType, iObjectID , iCheckListID, ref sErr);
              
					if(iRet==-1)
					{
						oDsMaster.Tables[0].Rows.Remove(oDr);
						MessageBox.Show(WMsg.MsgManager.GetMessage("M_4385") + System.Environment.NewLine + sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
                    
					oDsMaster.AcceptChanges();
					ofrmSelectCheckList.Close();
					xtlMasterCheckList.Nodes.LastNode.Selected = true;
				}
				iRet=1;
				
				
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message + System.Environment.NewLine + sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "btnAdd_Click", this.Name, "CheckList"); 
				}
				catch{}
				
			}
		}
			

	
		/// <summary>
		/// Removes the first selected row from the in-memory table only. Rows.Find needs a primary
		/// key on the table. Without one, or with nothing selected, the exception is shown and
		/// logged and the list stays as it was.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				iCheckListID = Convert.ToInt32(xtlMasterCheckList.Selection[0].GetValue("CHK_Id").ToString());
				DataRow oDr = oDsMaster.Tables[0].Rows.Find(iCheckListID);
				oDsMaster.Tables[0].Rows.Remove(oDr);
				
				oDsMaster.AcceptChanges();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message + System.Environment.NewLine + sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "btnDelete_Click", this.Name, "CheckList"); 
				}
				catch{}
				
			}
		}

		
		#endregion other-events

		#region functions
		/// <summary>
		/// Copies CHK_ID from the row into the shared iCheckListID. It always returns 1, even when
		/// the conversion fails and a message is shown.
		/// </summary>
		private int Update_To_CHKL_HDR_TRAN(string sObjectType, int iObjectID, DataRow oDr, ref string sErr)
		{
			try
			{
				iCheckListID = Convert.ToInt32(oDr["CHK_ID"].ToString());
				
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message + System.Environment.NewLine + sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "Update_To_CHKL_HDR_TRAN", this.Name, "CheckList"); 
				}
				catch{}
				
			}
			return 1;

		}

		/// <summary>
		/// Writes the picked checklist for the object: a CHKL_HDR_TRAN row (next CLH_ID, OBJ,
		/// OBJ_ID, CHK_ID, DESCR, STATUS 0) and a CHKL_DTL_TRAN row per item of the checklist.
		/// Returns ExecuteSQL's result; if it throws, iRet keeps the caller's value, which is -1
		/// when called from btnAdd_Click, so the add is refused.
		/// </summary>
		private int UpdateTo_CHKL_HDR_TRAN_and_CHKL_DTL_TRAN(string sObjectType, int iObjectID, int CheckListID, ref string sErr)
		{
			sSQL = new string[2];
			sStatus = new string[2];
			try
			{
				sSQL[0] = "INSERT INTO CHKL_HDR_TRAN (CLH_ID, OBJ, OBJ_ID, CHK_ID, DESCR, STATUS) SELECT COALESCE((SELECT MAX(CLH_ID) FROM CHKL_HDR_TRAN), 0) + 1, @p0, @p1, CHK_ID, DESCR, 0 FROM CHKL_HDR_MSTR WHERE CHK_ID = @p2";
				sSQL[1] = "INSERT INTO CHKL_DTL_TRAN (CLH_ID, CLD_ID, DESCR, CH_VALUE, REMARKS) SELECT (SELECT MAX(CLH_ID) FROM CHKL_HDR_TRAN), CHKL_ITEMS.ID, CHKL_ITEMS.DESCR, 0, '' FROM CHKL_DTL_MSTR INNER JOIN CHKL_ITEMS ON CHKL_ITEMS.ID = CHKL_DTL_MSTR.CHK_DET_ID WHERE CHKL_DTL_MSTR.CHK_ID = @p2";
				iRet = oTools.ExecuteSQL(oTools.Native, sSQL, new object[] { iObject, iObjectID, CheckListID }, ref sStatus, ref sErr);

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message + System.Environment.NewLine + sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "UpdateTo_CHKL_HDR_TRAN_and_CHKL_DTL_TRAN", this.Name, "CheckList"); 
				}
				catch{}
				
			}

			return iRet;
		}
		#endregion
	}
}
