using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using Shared;

namespace CheckList
{
	/// <summary>
	/// Maintenance form for the check list items.
	/// </summary>
	public class frmCheckListItemMaster : System.Windows.Forms.Form
	{
		private Tools oTools;

		// To insert records.

		private int G_ChkItemID = 0;
		public int CHKITEM_ID
		{
			get
			{
				return G_ChkItemID;
			}
			set
			{
				G_ChkItemID = value;
			}
		}

		// To display & update record(s).

		private string G_ChkItemDesc = "";
		public string CHKITEM_DESCR
		{
			get
			{
				return G_ChkItemDesc;
			}
			set
			{
				G_ChkItemDesc = value;
			}
		}

		private string rsErr = "";
		private int iRet = 0;
		private DataSet odsCheckList = new DataSet();
		private string[] sSql;
		private string[] sStatus;
		private int iCheckItemID = 0;
		private System.Windows.Forms.Button btnClear;
		private DevExpress.XtraTreeList.TreeList xtlCheckListItems;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCheckList;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCHKL_ID;
		private System.Windows.Forms.GroupBox gbxDetails;
		private System.Windows.Forms.TextBox txtItemDescr;
		private System.Windows.Forms.Label lblItemDescription;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.TextBox txtCheckList;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox txtDescr;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btnSelect;
		private System.ComponentModel.IContainer components;

		public frmCheckListItemMaster(ref Tools roTools, int Select)
		{
			//
			// Required for Windows Designer
			//
			InitializeComponent();
			oTools = roTools;
			if (Select == 1)
			{
				btnSelect.Enabled = true; 
			}
			if  (Select == 0)
			{
				btnSelect.Enabled = false;
			}
	
		}
			
		private void frmCheckListItemMaster_Load(object sender, System.EventArgs e)
		{
			try
			{
				FormLoad();
			
				// CWei Manager
				CWEIManager oManager = null;
				object ocontainer;
				string rsErr;				

				oManager = new CWEIManager(ref oTools);
				ocontainer = this;
				rsErr = string.Empty;
				oManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref ocontainer, ref rsErr);
				// End CWei Manager CheckList
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"frmCheckListItemMaster_Load",this.Name,"CheckList");
				}
				catch
				{}
			}
		}

		private void xtlCheckListItems_SelectionChanged(object sender, System.EventArgs e)
		{
			iRet = -1;
			try
			{	
				if(xtlCheckListItems.Selection.Count > 0)
				{
					txtItemDescr.Text = xtlCheckListItems.Selection[0]["DESCR"].ToString();
					iCheckItemID = Convert.ToInt32(xtlCheckListItems.Selection[0]["ID"].ToString());
				}
				else
					goto PROC_EXIT;
			}
			catch (Exception ex)
			{
				rsErr = ex.Message;
				iRet = -1;
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"xtlCheckListItems_SelectionChanged",this.Name,"CheckList");
				}
				catch
				{}
				goto PROC_EXIT;
			}
			iRet = 1;
			PROC_EXIT:
			if (iRet < 0 && rsErr != "")
			{
				MessageBox.Show (rsErr,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}		
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				AddCheckListItem();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"btnAdd_Click",this.Name,"CheckList");
				}
				catch
				{}
			}
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				UpdateCheckListItem();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"btnUpdate_Click",this.Name,"CheckList");
				}
				catch
				{}
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				DeleteCheckListItem();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"btnDelete_Click",this.Name,"CheckList");
				}
				catch
				{}
			}
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			txtItemDescr.Clear();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			if (xtlCheckListItems.Selection.Count == 0)
				return;
			CHKITEM_ID = Convert.ToInt32(xtlCheckListItems.Selection[0]["ID"].ToString());
			CHKITEM_DESCR = xtlCheckListItems.Selection[0]["DESCR"].ToString();
			this.Close();
		}

		private void DeleteCheckListItem()
		{
			iRet = -1;
			rsErr = "";
			sSql = new string[1];
			sStatus = new string[1];
			iCheckItemID = 0;
			int isLinked = 0;
			

			try
			{
				if(xtlCheckListItems.Selection.Count > 0)
				{
					if(MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_693"),400081,true),oTools.ApplicationName,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
						goto PROC_EXIT;
				
					iCheckItemID = Convert.ToInt32(xtlCheckListItems.Selection[0]["ID"].ToString());

					iRet = IsLinkedWithCheckID(iCheckItemID,ref isLinked ,ref rsErr);
					if (iRet <0)
						throw new Exception(rsErr);
					if (isLinked >0)
					{
						iRet = -1;
						rsErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5504"),400082,true);
						throw new Exception(rsErr);
					}

					sSql[0] = "DELETE FROM CHKL_ITEMS WHERE (ID =" + iCheckItemID + ")";
					iRet = oTools.ExecuteSQL(oTools.Native,sSql,ref sStatus,ref rsErr);
					if (iRet <0)
						throw new Exception(rsErr);

					foreach(string Status in sStatus)
					{
						if (Convert.ToInt32(Status) == 0)
						{
							iRet = -1;
							rsErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5596"),400083,true);
							throw new Exception(rsErr);
						}
					}

					TreeListNode NodeToRemove = xtlCheckListItems.Selection[0];
					xtlCheckListItems.Nodes.Remove(NodeToRemove);
					xtlCheckListItems.EndCurrentEdit();
					txtItemDescr.Text = "";
				
				}
				else
					goto PROC_EXIT;
			}
			catch (Exception ex)
			{
				rsErr = ex.Message;
				iRet = -1;
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"DeleteCheckListItem",this.Name,"CheckList");
				}
				catch
				{}
				goto PROC_EXIT;
			}
			iRet = 1;
			PROC_EXIT:
			if (iRet < 0 && rsErr != "")
			{
				throw new Exception(rsErr);
			}
		}

		private void UpdateCheckListItem()
		{
			iRet = -1;
			rsErr = "";
			sSql = new string[1];
			sStatus = new string[1];
			
			try
			{
				if(xtlCheckListItems.Selection.Count > 0)
				{
					if (txtItemDescr.Text.ToString().Trim() == "") 
						throw new Exception(oTools.GetMessage("Check description cannot be empty.",400084,true));
				
					int id = Convert.ToInt32(xtlCheckListItems.Selection[0]["ID"].ToString());
				
					sSql[0] = "UPDATE CHKL_ITEMS SET DESCR = '" + oTools.CompileSQL(txtItemDescr.Text.ToString()) + "' WHERE (ID = " + id + ")";
					iRet = oTools.ExecuteSQL(oTools.Native,sSql,ref sStatus,ref rsErr);
					if (iRet <0)
						throw new Exception(rsErr);

					try
					{ 
						xtlCheckListItems.Selection[0]["DESCR"] = txtItemDescr.Text.ToString();
						xtlCheckListItems.EndCurrentEdit();
						txtItemDescr.Text = ""; 
						MessageBox.Show (oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4370"),400085,true),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					}
					catch
					{
						iRet = FillGrid(ref rsErr);
						txtItemDescr.Text = "";
						if (iRet <0)
							throw new Exception(rsErr);
					}
				
				} //if(xtlCheckListItems.Selection.Count > 0)
				else
					goto PROC_EXIT;
			}
			catch (Exception ex)
			{
				rsErr = ex.Message;
				iRet = -1;
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"UpdateCheckListItem",this.Name,"CheckList");
				}
				catch
				{}
				goto PROC_EXIT;
			}
			iRet = 1;
			PROC_EXIT:
			if (iRet < 0 && rsErr != "")
			{
				throw new Exception(rsErr);
			}
		}



		private void FormLoad()
		{
			iRet = -1;
			try
			{
				oTools.Localize(this, Enumerators.FormID.frmCheckListItemMaster);
				string Login; 
				Login = oTools.LoginName;
				WSecurity.Tools oSecurity = new WSecurity.Tools(ref oTools);

				iRet = oSecurity.GetAdminAccess(Login,ref rsErr);
				if (iRet == 0)
				{
					btnAdd.Enabled = false;
					btnDelete.Enabled = false;
					btnSelect.Enabled = false;
 					btnUpdate.Enabled = false;
				}
				
				iRet = FillGrid(ref rsErr);

				if(iRet < 0)
					throw new Exception(rsErr);
				
				if(xtlCheckListItems.Nodes.Count > 0)
				{
					xtlCheckListItems.FocusedNode = xtlCheckListItems.Nodes.FirstNode;
					xtlCheckListItems.FocusedNode = null;
					xtlCheckListItems.Selection.Clear();
				}
				txtItemDescr.Text = "";
			}
			catch(Exception ex)
			{
				rsErr = ex.Message;
				iRet = -1;
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"FormLoad",this.Name,"CheckList");
				}
				catch
				{}
			}
			if (iRet < 0 && rsErr != "")
			{
				throw new Exception(rsErr);
			}
		}

		private void AddCheckListItem()
		{
			iRet = -1;
			sSql = new string[1];
			int iNewID = 0;
			sStatus = new string[1];

			try
			{
				if(txtItemDescr.Text.ToString().Trim() == "")
					throw new Exception(oTools.GetMessage("Empty Description.",400086,true));

				iRet = MaxNo(ref iNewID, ref rsErr);
				if (iRet <0)
					throw new Exception(rsErr);

				sSql[0] = "INSERT INTO CHKL_ITEMS  (ID, DESCR) VALUES (" + iNewID + ",'" + oTools.CompileSQL(txtItemDescr.Text.ToString()) + "')";

				iRet = oTools.ExecuteSQL(oTools.Native,sSql,ref sStatus,ref rsErr);
				if (iRet <0)
				{
					rsErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5666"),400087,true) + rsErr;
					throw new Exception(rsErr);
				}

				try
				{
					DataRow dr;
					dr = odsCheckList.Tables[0].NewRow();
					dr["ID"] = iNewID;
					dr["DESCR"] = txtItemDescr.Text.ToString();
					odsCheckList.Tables[0].Rows.Add(dr);
					odsCheckList.AcceptChanges();
					xtlCheckListItems.DataSource = null;
					xtlCheckListItems.DataSource = odsCheckList.Tables[0].DefaultView;
					xtlCheckListItems.KeyFieldName = "ID";
					xtlCheckListItems.FocusedNode = xtlCheckListItems.FindNodeByKeyID(iNewID);
					txtItemDescr.Text = ""; 
				}
				catch
				{
					iRet = FillGrid(ref rsErr);
					txtItemDescr.Text = "";
					if (iRet <0)
						throw new Exception(rsErr);
				}
			}
			catch (Exception ex)
			{
				rsErr = ex.Message;
				iRet = -1;
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"AddCheckListItem",this.Name,"CheckList");
				}
				catch
				{}
				goto PROC_EXIT;
			}
			iRet = 1;
			PROC_EXIT:
			if (iRet < 0 && rsErr != "")
			{
				throw new Exception(rsErr);
			}
		}

		//Fill Grid
		private int FillGrid(ref string rsErr)
		{
			iRet = -1;
			sSql = new string[1];
			odsCheckList = new System.Data.DataSet();
			try
			{
				sSql[0] = "*,SELECT DESCR, ID FROM  CHKL_ITEMS ORDER BY DESCR";

				iRet = oTools.GetData(oTools.Native,sSql,ref odsCheckList,ref rsErr);
				if (iRet <0)
					throw new Exception(rsErr);

				if(odsCheckList.Tables.Count >0 && odsCheckList.Tables[0].Rows.Count > 0)
				{
					xtlCheckListItems.DataSource = odsCheckList.Tables[0].DefaultView;
					xtlCheckListItems.KeyFieldName = "ID";
					xtlCheckListItems.Nodes.FirstNode.Selected = true;
				}


			}
			catch(Exception ex)
			{
				rsErr = ex.Message;
				iRet = -1;
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"FillGrid",this.Name,"CheckList");
				}
				catch
				{}
			}
			return iRet;
		}
	
		private int MaxNo(ref int NewID, ref string rsErr)
		{
			iRet =-1 ;

			DataSet odsMaxNo=new DataSet ();
			try
			{
				sSql = new string[1];
				sSql[0]="*,SELECT MAX(ID) FROM CHKL_ITEMS";
				iRet = oTools.GetData (oTools.Native,sSql,ref odsMaxNo,ref rsErr);
				if (iRet<0)
					throw (new Exception (rsErr));

				if (odsMaxNo.Tables.Count==0 || odsMaxNo.Tables[0].Rows.Count==0 || odsMaxNo.Tables[0].Rows[0][0].ToString()=="")
				{
					NewID=1;
					iRet=1;
					goto PROC_EXIT;
				}

				if (Convert.ToInt32(odsMaxNo.Tables[0].Rows[0][0].ToString())>0)
				{
					NewID=Convert.ToInt32(odsMaxNo.Tables[0].Rows[0][0].ToString());
					NewID=NewID+1;
				}
				else
				{
					NewID=1;
				}
				iRet=1;
			}
			catch (Exception ex)
			{
				rsErr=ex.Message ;
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"MaxNo",this.Name,"CheckList");
				}
				catch
				{}
			}
		PROC_EXIT:
			return iRet;
		}

		private int IsLinkedWithCheckID(int iCheckItemID, ref int isLinked, ref string rsErr)
		{
			DataSet odsLink = new DataSet();
			sSql = new string[1];

			try
			{
				sSql[0] = "*,SELECT COUNT(*) FROM CHKL_DTL_MSTR WHERE (CHK_DET_ID = " + iCheckItemID + ")";

				iRet = oTools.GetData(oTools.Native,sSql,ref odsLink,ref rsErr);
				if (iRet <0)
					throw new Exception(rsErr);

				if (Convert.ToInt32(odsLink.Tables[0].Rows[0][0].ToString()) > 0)
					isLinked = 1;
			}
			catch(Exception ex)
			{
				rsErr = ex.Message;
				iRet = -1;
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"IsLinkedWithCheckID",this.Name,"CheckList");
				}
				catch
				{}
				throw new Exception(ex.Message);
			}
			return iRet;
		}

		private void xtlCheckListItems_Click(object sender, System.EventArgs e)
		{
			iRet = -1;
			try
			{	
				if(xtlCheckListItems.Selection.Count > 0)
				{
					txtItemDescr.Text = xtlCheckListItems.Selection[0]["DESCR"].ToString();
					iCheckItemID = Convert.ToInt32(xtlCheckListItems.Selection[0]["ID"].ToString());
				}
				else
					goto PROC_EXIT;
			}
			catch (Exception ex)
			{
				rsErr = ex.Message;
				iRet = -1;
				try
				{		
					oTools.ErrorLog(ex.ToString(),ex.Message,"xtlCheckListItems_Click",this.Name,"CheckList");
				}
				catch
				{}
				goto PROC_EXIT;
			}
			iRet = 1;
		PROC_EXIT:
			if (iRet < 0 && rsErr != "")
			{
				MessageBox.Show (rsErr,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}		
		}

		#region Windows Form Designer generated code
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckListItemMaster));
			this.btnClear = new System.Windows.Forms.Button();
			this.xtlCheckListItems = new DevExpress.XtraTreeList.TreeList();
			this.tlcCheckList = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcCHKL_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.gbxDetails = new System.Windows.Forms.GroupBox();
			this.txtItemDescr = new System.Windows.Forms.TextBox();
			this.lblItemDescription = new System.Windows.Forms.Label();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.txtCheckList = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.txtDescr = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.btnSelect = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.xtlCheckListItems)).BeginInit();
			this.gbxDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClear
			// 
			this.btnClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// xtlCheckListItems
			// 
			this.xtlCheckListItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcCheckList,
            this.tlcCHKL_ID});
			resources.ApplyResources(this.xtlCheckListItems, "xtlCheckListItems");
			this.xtlCheckListItems.Name = "xtlCheckListItems";
			this.xtlCheckListItems.OptionsBehavior.Editable = false;
			this.xtlCheckListItems.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlCheckListItems.OptionsSelection.MultiSelect = true;
			this.xtlCheckListItems.OptionsView.ShowFocusedFrame = false;
			this.xtlCheckListItems.OptionsView.ShowRoot = false;
			this.xtlCheckListItems.SelectionChanged += new System.EventHandler(this.xtlCheckListItems_SelectionChanged);
			this.xtlCheckListItems.Click += new System.EventHandler(this.xtlCheckListItems_Click);
			// 
			// tlcCheckList
			// 
			resources.ApplyResources(this.tlcCheckList, "tlcCheckList");
			this.tlcCheckList.FieldName = "DESCR";
			this.tlcCheckList.Name = "tlcCheckList";
			this.tlcCheckList.OptionsColumn.AllowEdit = false;
			this.tlcCheckList.OptionsColumn.ReadOnly = true;
			// 
			// tlcCHKL_ID
			// 
			resources.ApplyResources(this.tlcCHKL_ID, "tlcCHKL_ID");
			this.tlcCHKL_ID.FieldName = "CHK_ID";
			this.tlcCHKL_ID.Name = "tlcCHKL_ID";
			// 
			// gbxDetails
			// 
			this.gbxDetails.Controls.Add(this.txtItemDescr);
			this.gbxDetails.Controls.Add(this.lblItemDescription);
			resources.ApplyResources(this.gbxDetails, "gbxDetails");
			this.gbxDetails.Name = "gbxDetails";
			this.gbxDetails.TabStop = false;
			// 
			// txtItemDescr
			// 
			resources.ApplyResources(this.txtItemDescr, "txtItemDescr");
			this.txtItemDescr.Name = "txtItemDescr";
			// 
			// lblItemDescription
			// 
			resources.ApplyResources(this.lblItemDescription, "lblItemDescription");
			this.lblItemDescription.Name = "lblItemDescription";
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
			// txtCheckList
			// 
			resources.ApplyResources(this.txtCheckList, "txtCheckList");
			this.txtCheckList.Name = "txtCheckList";
			// 
			// textBox2
			// 
			resources.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.Name = "textBox2";
			// 
			// txtDescr
			// 
			resources.ApplyResources(this.txtDescr, "txtDescr");
			this.txtDescr.Name = "txtDescr";
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			// 
			// btnSelect
			// 
			this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnSelect, "btnSelect");
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// frmCheckListItemMaster
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.xtlCheckListItems);
			this.Controls.Add(this.gbxDetails);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnAdd);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmCheckListItemMaster";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmCheckListItemMaster_Load);
			((System.ComponentModel.ISupportInitialize)(this.xtlCheckListItems)).EndInit();
			this.gbxDetails.ResumeLayout(false);
			this.gbxDetails.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
