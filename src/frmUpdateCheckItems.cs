using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Shared;

namespace CheckList
{
	public class frmUpdateCheckItems : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraTreeList.TreeList xtlCheckListItem;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Label lblCheckListItems;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCheckDescription;
		private Shared.Tools oTools;
		private DevExpress.XtraTreeList.Columns.TreeListColumn CheckColumn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn Remarks;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riceCheck;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riceRemarks;
		private System.Data.DataSet oDsCheckListItems;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
		private System.Data.DataSet oDsTemp;
		private string sErr;
		private string sREMARKS = "";
		private string[] sSQL;
		private string[] sStatus;
		private int iRet;
		private int iCH_VALUE;
		private int iCLD_ID;
		private int iCLH_ID;
		private System.Windows.Forms.TextBox txtCheckListDescription;
		private System.Windows.Forms.Label lblCheckListDescription;
		private System.Windows.Forms.GroupBox groupBox1;
		private int iOBJ;
		private int iOBJ_ID;
		private int iCHK_ID;
		private int iIsEditable;
		private int iShowMessage=1;

		public frmUpdateCheckItems(ref Tools roTools, int Obj, int ObjId, int CheckListId, int IsEditable)
		{
			InitializeComponent();
			oTools = roTools;
			iOBJ = Obj;
			iOBJ_ID = ObjId;
			iCHK_ID = CheckListId;
			iIsEditable = IsEditable;
		}

		public frmUpdateCheckItems(ref Tools roTools, int Obj, int ObjId, int CheckListId, int IsEditable,int iShowUpdatedMessage)
		{
			InitializeComponent();
			oTools = roTools;
			iOBJ = Obj;
			iOBJ_ID = ObjId;
			iCHK_ID = CheckListId;
			iIsEditable = IsEditable;
			iShowMessage = iShowUpdatedMessage;
		}


		#region Event Handler
		private void xtlCheckListItem_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
		{
			try
			{
				e.Node["ROW_STATUS"] = "U";
				xtlCheckListItem.EndCurrentEdit();
			}
			catch (Exception err)
			{
				MessageBox.Show(oTools.GetMessage(global::WMsg.MsgManager.GetMessage("M_1026"), 400180, true) + err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "xtlCheckListItem_CellValueChanged", this.Name, "CheckList");
				}
				catch
				{ }
			}
		}

		private void frmUpdateCheckItems_Load(object sender, System.EventArgs e)
		{
			oTools.Localize(this, Enumerators.FormID.CHKL_LIST_ITEMUPDATION);

			// check if the CheckList Items can be edited or not
			if (iIsEditable == 1)
			{
				xtlCheckListItem.OptionsBehavior.Editable = true;
				riceCheck.ReadOnly = false;
				riceRemarks.ReadOnly = false;
				btnUpdate.Enabled = true;
			}
				// if it cannot be edited
			else
			{
				xtlCheckListItem.OptionsBehavior.Editable = false;
				riceCheck.ReadOnly = true;
				riceRemarks.ReadOnly = true;
				btnUpdate.Enabled = false;
			}

			sSQL = new string[1];
			iRet = -1;
			try
			{
				sSQL[0] = "*,SELECT CLH_ID,DESCR FROM CHKL_HDR_TRAN WHERE (OBJ = "
					+ iOBJ + ") AND (OBJ_ID = " + iOBJ_ID + " ) AND (CHK_ID = " + iCHK_ID + ")";
				// execute the Query
				iRet = oTools.GetData(oTools.Native, sSQL, ref oDsTemp, ref sErr);

				if (iRet == -1)
					throw new Exception(sErr);
				// if some result is returned
				if (oDsTemp.Tables[0].Rows.Count > 0)
				{
					iCLH_ID = Convert.ToInt32(oDsTemp.Tables[0].Rows[0]["CLH_ID"].ToString());
					// the label with the Check List Description is set with the Value 
					// of the attribute DESCR returned from the Query
					txtCheckListDescription.Text = oDsTemp.Tables[0].Rows[0]["DESCR"].ToString();
				}
				else
				{
					// Show a Message Box
					MessageBox.Show(oTools.GetMessage(global::WMsg.MsgManager.GetMessage("M_556"), 400181, true) + sErr,
						oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Close();
					return;
				}

				// populate the DataSet with the Check List Items by calling GetCheckListItemDetails
				iRet = GetCheckListItemDetails(iCLH_ID, ref sErr);

				// if error
				if (iRet == -1)
				{
					// Show a Message Box
					MessageBox.Show(oTools.GetMessage(global::WMsg.MsgManager.GetMessage("M_993"), 400182, true) + System.Environment.NewLine
						+ sErr,
						oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// Weighted Evaluation
				CWEIManager weiMan = null;
				object objForm = null;

				weiMan = new CWEIManager(ref oTools);
				objForm = this;
				string sRetval = string.Empty;
				weiMan.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref objForm, ref sRetval);
			}
			catch (Exception err)
			{
				MessageBox.Show(oTools.GetMessage(global::WMsg.MsgManager.GetMessage("M_975"), 400183, true) + Environment.NewLine +
					err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "frmUpdateCheckItems_Load", this.Name, "CheckList");
				}
				catch
				{ }
			}
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{

				xtlCheckListItem.EndCurrentEdit();

				if (oDsCheckListItems.Tables.Count <= 0 || oDsCheckListItems.Tables[0].Rows.Count <= 0)
				{
					Close();
					return;
				}

				iRet = -1;
				// empty the array
				sSQL = new string[oDsCheckListItems.Tables[0].Rows.Count];
				// empty the REMARKS variable
				sREMARKS = "";
				// reset the variables iCH_Value,iCLD_ID and iCLH_ID
				iCH_VALUE = 0;
				iCLD_ID = 0;
				iCLH_ID = 0;

				// loop thru the Dataset and generate the SQL queries for the modified rows only
				// check the Column ROW_STATUS for U
				for (int i = 0; i < oDsCheckListItems.Tables[0].Rows.Count; i++)
				{
					// if the row(element) has been modified
					if (oDsCheckListItems.Tables[0].Rows[i]["ROW_STATUS"].ToString() == "U")
					{
						// read the Column CH_VALUE into Variable iCH_Value
						iCH_VALUE = Convert.ToInt32(oDsCheckListItems.Tables[0].Rows[i]["CH_VALUE"].ToString());
						// read the Column REMARKS into Variable sREMARKS
						sREMARKS = oDsCheckListItems.Tables[0].Rows[i]["REMARKS"].ToString();
						sREMARKS = oTools.CompileSQL(sREMARKS);
						// read the Column CLD_ID into Variable iCLD_ID
						iCLD_ID = Convert.ToInt32(oDsCheckListItems.Tables[0].Rows[i]["CLD_ID"].ToString());
						// read the Column CLH_ID into Variable iCLH_ID
						iCLH_ID = Convert.ToInt32(oDsCheckListItems.Tables[0].Rows[i]["CLH_ID"].ToString());
						// generate the Query
						sSQL[i] = "UPDATE CHKL_DTL_TRAN SET CH_VALUE =" + iCH_VALUE
							+ " , REMARKS = '" + sREMARKS + "'  WHERE (CLD_ID ="
							+ iCLD_ID + ") AND (CLH_ID = " + iCLH_ID + ")";
					}
				}
				// execute the query array
				iRet = oTools.ExecuteSQL(oTools.Native, sSQL, ref sStatus, ref sErr);

				//if error
				if (iRet == -1)
				{
					// show a message
					MessageBox.Show(oTools.GetMessage(global::WMsg.MsgManager.GetMessage("M_1016") + Environment.NewLine + sErr, 400184, true),
						oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				// call the method UpdateCheckListStatusInHeader with parameter CLH_Id
				iRet = UpdateCheckListStatusInHeader(iCLH_ID, ref sErr);
				if (iRet == -1)
					throw new Exception(sErr);

				if (iShowMessage == 1)
				{
					MessageBox.Show(oTools.GetMessage(global::WMsg.MsgManager.GetMessage("M_4374"), 400185, false), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}

				iRet = 1;
				Close();
			}
			catch (Exception err)
			{
				// show a message
				MessageBox.Show(oTools.GetMessage(global::WMsg.MsgManager.GetMessage("M_1024"), 400186, true) + err.Message,
					oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "btnUpdate_Click", this.Name, "CheckList");
				}
				catch
				{ }
			}
		}
		#endregion
		#region ItemUpdation
		// this method updates the status in the header
		private int UpdateCheckListStatusInHeader(int iCLH_ID, ref string sErr)
		{
			// empty the query array
			sSQL = new string[1];
			try
			{
				sSQL[0] = "*,select count(clh_id) from chkl_dtl_tran where clh_id="
					+ iCLH_ID + " and ch_value =0";
				// execute the Query
				iRet = oTools.GetData(oTools.Native, sSQL, ref oDsTemp, ref sErr);

				// if error
				if (iRet == -1)
					return iRet;

				// if data is returned
				if (oDsTemp.Tables[0].Rows.Count > 0)
				{
					// if the only row returned has the value 0 then
					if (Convert.ToInt32(oDsTemp.Tables[0].Rows[0][0].ToString()) == 0)
					{
						// update status in Header
						sSQL = new string[1];
						sStatus = new string[1];
						sSQL[0] = "UPDATE CHKL_HDR_TRAN SET STATUS = 1 WHERE (CLH_ID = " + iCLH_ID + ")";
						// execute the Query
						iRet = oTools.ExecuteSQL(oTools.Native, sSQL, ref sStatus, ref sErr);
						// if error
						if (iRet == -1)
							return iRet;
					}
						// if any other value returned
					else
					{
				
						// update status in header
						sSQL = new string[1];
						sStatus = new string[1];
						sSQL[0] = "UPDATE CHKL_HDR_TRAN SET STATUS = 0 WHERE (CLH_ID = " + iCLH_ID + ")";
						// execute the Query
						iRet = oTools.ExecuteSQL(oTools.Native, sSQL, ref sStatus, ref sErr);
						// if error
						if (iRet == -1)
							return iRet;
					}

				}
				iRet = 1;
			}
			catch
			{
				// show message
				MessageBox.Show(oTools.GetMessage(global::WMsg.MsgManager.GetMessage("M_1017"), 400187, true) + sErr,
					oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			return iRet;
		}
		#endregion

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		// this method populates the DataSet with the CheckListItems
		// parameters : the CrewCheckList header Id and the error message
		private int GetCheckListItemDetails(int CLH_ID, ref string rsErr)
		{
			// initialise the sql query string array
			sSQL = new string[1];
			// initialise the DataSet
			oDsCheckListItems = new DataSet();
			iRet = -1;
			try
			{
				// the query - all the checklist items are populated from the detail based
				// on the Check Item Id as fields : Id, The description and the status (remarks)
				// where the CheckListHeader Id is the one passed as parameter
				sSQL[0] = "*,SELECT DESCR,CH_VALUE, REMARKS, CLH_ID, CLD_ID,'O' as ROW_STATUS FROM CHKL_DTL_TRAN WHERE  (CLH_ID = "
					+ CLH_ID + ")";

				// execute the query
				iRet = oTools.GetData(oTools.Native, sSQL, ref oDsCheckListItems, ref sErr);

				// if error
				if (iRet == -1)
				{
					// show a message
					MessageBox.Show(oTools.GetMessage(global::WMsg.MsgManager.GetMessage("M_999"), 400188, true) + Environment.NewLine + sErr,
						oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return iRet;
				}

				// set primary key on CLD_ID
				oDsCheckListItems.Tables[0].PrimaryKey = new DataColumn[] { 
				oDsCheckListItems.Tables[0].Columns["CLD_ID"] };
				
				// bind the returned Dataset to the control as its datasource. once the 
				// control is bound to the DataSet, all the values filled from the Query
				// are automatically there in the grid
				xtlCheckListItem.DataSource = oDsCheckListItems.Tables[0].DefaultView;
				xtlCheckListItem.KeyFieldName = "DESCr";
				// if the query returns no rows
				if (oDsCheckListItems.Tables[0].Rows.Count <= 0)
				{
					btnUpdate.Enabled = false;//the update button is disabled
				}
				iRet = 1;
			}
			catch (Exception err)
			{
				// show a message
				MessageBox.Show(oTools.GetMessage(global::WMsg.MsgManager.GetMessage("M_991"), 400189, true) + err.Message,
					oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "GetCheckListItemDetails", this.Name, "CheckList");
				}
				catch
				{ }
			}
			return iRet;
		}


		// this event handler is triggered when a checkbox is checked or unchecked
		private void riceCheck_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				xtlCheckListItem.PostEditor();
				xtlCheckListItem.EndCurrentEdit();
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "riceCheck_CheckedChanged", this.Name, "CheckList");
				}
				catch
				{ }
			}
		}




		// method generated by windows form designing IDE to dispose objects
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

		// windows form designer IDE generated code to initialise components
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdateCheckItems));
			this.xtlCheckListItem = new DevExpress.XtraTreeList.TreeList();
			this.tlcCheckDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.riceCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.riceRemarks = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.lblCheckListItems = new System.Windows.Forms.Label();
			this.CheckColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.Remarks = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.txtCheckListDescription = new System.Windows.Forms.TextBox();
			this.lblCheckListDescription = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.xtlCheckListItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riceCheck)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riceRemarks)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// xtlCheckListItem
			// 
			this.xtlCheckListItem.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcCheckDescription,
            this.CheckColumn,
            this.Remarks,
            this.treeListColumn9,
            this.treeListColumn10,
            this.treeListColumn11});
			resources.ApplyResources(this.xtlCheckListItem, "xtlCheckListItem");
			this.xtlCheckListItem.Name = "xtlCheckListItem";
			this.xtlCheckListItem.OptionsMenu.EnableColumnMenu = false;
			this.xtlCheckListItem.OptionsMenu.EnableFooterMenu = false;
			this.xtlCheckListItem.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlCheckListItem.OptionsSelection.MultiSelect = true;
			this.xtlCheckListItem.OptionsView.ShowRoot = false;
			this.xtlCheckListItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riceCheck,
            this.riceRemarks});
			this.xtlCheckListItem.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.xtlCheckListItem_CellValueChanged);
			// 
			// tlcCheckDescription
			// 
			resources.ApplyResources(this.tlcCheckDescription, "tlcCheckDescription");
			this.tlcCheckDescription.FieldName = "DESCR";
			this.tlcCheckDescription.Name = "tlcCheckDescription";
			this.tlcCheckDescription.OptionsColumn.AllowEdit = false;
			this.tlcCheckDescription.OptionsColumn.AllowMove = false;
			// 
			// CheckColumn
			// 
			resources.ApplyResources(this.CheckColumn, "CheckColumn");
			this.CheckColumn.ColumnEdit = this.riceCheck;
			this.CheckColumn.FieldName = "CH_VALUE";
			this.CheckColumn.Name = "CheckColumn";
			this.CheckColumn.OptionsColumn.AllowMove = false;
			// 
			// riceCheck
			// 
			resources.ApplyResources(this.riceCheck, "riceCheck");
			this.riceCheck.Name = "riceCheck";
			this.riceCheck.ValueChecked = 1;
			this.riceCheck.ValueUnchecked = 0;
			this.riceCheck.CheckedChanged += new System.EventHandler(this.riceCheck_CheckedChanged);
			// 
			// Remarks
			// 
			resources.ApplyResources(this.Remarks, "Remarks");
			this.Remarks.ColumnEdit = this.riceRemarks;
			this.Remarks.FieldName = "REMARKS";
			this.Remarks.Name = "Remarks";
			this.Remarks.OptionsColumn.AllowMove = false;
			// 
			// riceRemarks
			// 
			resources.ApplyResources(this.riceRemarks, "riceRemarks");
			this.riceRemarks.MaxLength = 128;
			this.riceRemarks.Name = "riceRemarks";
			// 
			// treeListColumn9
			// 
			resources.ApplyResources(this.treeListColumn9, "treeListColumn9");
			this.treeListColumn9.FieldName = "CLH_ID";
			this.treeListColumn9.Name = "treeListColumn9";
			// 
			// treeListColumn10
			// 
			resources.ApplyResources(this.treeListColumn10, "treeListColumn10");
			this.treeListColumn10.FieldName = "CLD_ID";
			this.treeListColumn10.Name = "treeListColumn10";
			// 
			// treeListColumn11
			// 
			resources.ApplyResources(this.treeListColumn11, "treeListColumn11");
			this.treeListColumn11.FieldName = "ROW_STATUS";
			this.treeListColumn11.Name = "treeListColumn11";
			// 
			// btnExit
			// 
			resources.ApplyResources(this.btnExit, "btnExit");
			this.btnExit.Name = "btnExit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnUpdate
			// 
			resources.ApplyResources(this.btnUpdate, "btnUpdate");
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// lblCheckListItems
			// 
			resources.ApplyResources(this.lblCheckListItems, "lblCheckListItems");
			this.lblCheckListItems.Name = "lblCheckListItems";
			// 
			// txtCheckListDescription
			// 
			resources.ApplyResources(this.txtCheckListDescription, "txtCheckListDescription");
			this.txtCheckListDescription.Name = "txtCheckListDescription";
			// 
			// lblCheckListDescription
			// 
			resources.ApplyResources(this.lblCheckListDescription, "lblCheckListDescription");
			this.lblCheckListDescription.Name = "lblCheckListDescription";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblCheckListDescription);
			this.groupBox1.Controls.Add(this.txtCheckListDescription);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// frmUpdateCheckItems
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtlCheckListItem);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblCheckListItems);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnUpdate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUpdateCheckItems";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmUpdateCheckItems_Load);
			((System.ComponentModel.ISupportInitialize)(this.xtlCheckListItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riceCheck)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riceRemarks)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
