/*
Screen			:	frmObjCheckListLink.cs
Description		:	this screen is used to link checklist and objects
*/
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Shared;

namespace CheckList
{
	/// <summary>
	/// The screen works in three steps. The combo picks a kind and fills the left tree with that
	/// kind's types. Selecting a type fills the right tree with its linked checklists. Add then
	/// inserts a new link for the first selected type.
	/// </summary>
	public class frmObjCheckListLink : System.Windows.Forms.Form
	{

		#region constuctor 
		/// <summary>
		/// Keeps the shared Tools instance, which every query, message, localisation call and error
		/// log on this form goes through.
		/// </summary>
		public frmObjCheckListLink(ref Tools roTools)
		{
			InitializeComponent();
			oTools = roTools;
		}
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

		#region variable declaration
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboObjectType;
		private System.Windows.Forms.Button btnAddClass;
		private System.Windows.Forms.Button btnDeleteClass;
		private System.Windows.Forms.Button btnExit;
		private DevExpress.XtraTreeList.TreeList xtlObjectType;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcID;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDesc;
		private DevExpress.XtraTreeList.TreeList xtlCheckList;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcClassId;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcClassDes;
		

		private Tools oTools;
		/// <summary>
		/// Result set shared by both tree loads. GetData refills it, so each tree binds Tables[0]
		/// right after its own call, and that fill-then-bind order must be kept.
		/// </summary>
		private System.Data.DataSet oDs;
		/// <summary>
		/// Return code shared by the Add button and FormLoad. For GetData and ExecuteSQL, 1 means
		/// success. From GetAdminAccess, 0 means no admin rights.
		/// </summary>
		private int iRet;
        /// <summary>
        /// Kind code chosen in the combo: 1 Document, 2 Task, 3 DCN, 4 DCR, 5 Work Flow. It is
        /// written into CHKL_OBJ_LINK.OBJ_ID, and it keeps its previous value when the combo text
        /// matches none of these.
        /// </summary>
        private int iSelectedObj;
        /// <summary>
        /// Set from the picker dialog after it closes and used as CHK_ID in the insert.
        /// </summary>
        private int iSelectedCheckListId;
		private string sSelectedCheckListDesc;
		private frmSelectCheckList ofrmSelectCheckList = null;
		
		#endregion variable declaration

		#region windows-controls-section
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmObjCheckListLink));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboObjectType = new System.Windows.Forms.ComboBox();
            this.btnAddClass = new System.Windows.Forms.Button();
            this.btnDeleteClass = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.xtlObjectType = new DevExpress.XtraTreeList.TreeList();
            this.tlcID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlCheckList = new DevExpress.XtraTreeList.TreeList();
            this.tlcClassId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcClassDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlObjectType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckList)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cboObjectType);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboObjectType
            // 
            this.cboObjectType.FormattingEnabled = true;
            this.cboObjectType.Items.AddRange(new object[] {
            resources.GetString("cboObjectType.Items"),
            resources.GetString("cboObjectType.Items1"),
            resources.GetString("cboObjectType.Items2"),
            resources.GetString("cboObjectType.Items3"),
            resources.GetString("cboObjectType.Items4")});
            resources.ApplyResources(this.cboObjectType, "cboObjectType");
            this.cboObjectType.Name = "cboObjectType";
            this.cboObjectType.SelectedIndexChanged += new System.EventHandler(this.cboObjectType_SelectedIndexChanged);
            // 
            // btnAddClass
            // 
            resources.ApplyResources(this.btnAddClass, "btnAddClass");
            this.btnAddClass.Name = "btnAddClass";
            this.btnAddClass.Click += new System.EventHandler(this.btnAddClass_Click);
            // 
            // btnDeleteClass
            // 
            resources.ApplyResources(this.btnDeleteClass, "btnDeleteClass");
            this.btnDeleteClass.Name = "btnDeleteClass";
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // xtlObjectType
            // 
            this.xtlObjectType.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcID,
            this.tlcDesc});
            resources.ApplyResources(this.xtlObjectType, "xtlObjectType");
            this.xtlObjectType.Name = "xtlObjectType";
            this.xtlObjectType.OptionsBehavior.Editable = false;
            this.xtlObjectType.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlObjectType.OptionsSelection.MultiSelect = true;
            this.xtlObjectType.OptionsView.ShowRoot = false;
            this.xtlObjectType.SelectionChanged += new System.EventHandler(this.xtlObjectType_SelectionChanged);
            // 
            // tlcID
            // 
            this.tlcID.FieldName = "ID";
            this.tlcID.Name = "tlcID";
            this.tlcID.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcDesc
            // 
            resources.ApplyResources(this.tlcDesc, "tlcDesc");
            this.tlcDesc.FieldName = "DESCR";
            this.tlcDesc.Name = "tlcDesc";
            this.tlcDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // xtlCheckList
            // 
            this.xtlCheckList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcClassId,
            this.tlcClassDes});
            resources.ApplyResources(this.xtlCheckList, "xtlCheckList");
            this.xtlCheckList.Name = "xtlCheckList";
            this.xtlCheckList.OptionsBehavior.Editable = false;
            this.xtlCheckList.OptionsSelection.EnableAppearanceFocusedCell = false;
            // 
            // tlcClassId
            // 
            this.tlcClassId.FieldName = "CHK_ID";
            this.tlcClassId.Name = "tlcClassId";
            this.tlcClassId.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcClassDes
            // 
            resources.ApplyResources(this.tlcClassDes, "tlcClassDes");
            this.tlcClassDes.FieldName = "DESCR";
            this.tlcClassDes.Name = "tlcClassDes";
            this.tlcClassDes.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // frmObjCheckListLink
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnAddClass);
            this.Controls.Add(this.btnDeleteClass);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.xtlObjectType);
            this.Controls.Add(this.xtlCheckList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmObjCheckListLink";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmObjCheckListLink_Activated);
            this.Load += new System.EventHandler(this.frmObjCheckListLink_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlObjectType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckList)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion windows-controls-section

		#region event-section
		#region miscellaneous-events
		/// <summary>
		/// Runs on every activation, so each time the form regains focus it is moved back to the
		/// top-left corner and resized to 900 by 600. Any error here is ignored.
		/// </summary>
		private void frmObjCheckListLink_Activated(object sender, System.EventArgs e)
		{
			try
			{
				Top = 0;
				Left = 0;
				Width = 900;
				Height = 600;
				
			}
			catch 
			{}
		}

		/// <summary>
		/// Maps the combo text to a kind code. Only Document and Task (codes 1 and 2) load their
		/// types into the left tree, with columns ID and DESCR. For DCN, DCR and Work Flow the left
		/// tree stays empty, because it is cleared first and no query runs.
		/// </summary>
		private void cboObjectType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int iRet = -1;
			string[] sSQL = new string[1];
			string sErr = "";
			
			xtlObjectType.Nodes.Clear();
			
			try
			{
				// organize TreeList
				if(cboObjectType.Text.Trim() == "Document")
				{
					iSelectedObj = 1;
					sSQL[0] = " *,SELECT  DOC_TYPE_CODE AS ID, DESCR AS DESCR FROM DOC_TYPE_MSTR ORDER BY DESCR";
				}

				if(cboObjectType.Text.Trim() == "Task")
				{
					iSelectedObj = 2;
					sSQL[0] = " *,SELECT TASK_TYPE_ID AS ID, TASK_TYPE_DESC AS DESCR FROM  WBS_TASK_TYPE_MSTR ORDER BY TASK_TYPE_DESC ";
				}

				if(cboObjectType.Text.Trim() == "DCN")
				{
					iSelectedObj = 3;
				}

				if(cboObjectType.Text.Trim() == "DCR")
				{
					iSelectedObj = 4;
				}
				
				if(cboObjectType.Text.Trim() == "Work Flow")
				{
					iSelectedObj = 5;
				}
				

				if((iSelectedObj>0) &&(iSelectedObj<3))
				{
					iRet = FillTreeList(ref sSQL, ref sErr);
					if(iRet != 1)
					{
						MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						// The primary key on ID matches the tree's KeyFieldName, so each node is
						// keyed by the type's ID.
						DataTable oDt = oDs.Tables[0];
						DataColumn[] oDc = new DataColumn[1];
						oDc[0] = oDs.Tables[0].Columns["ID"];
						oDt.PrimaryKey = oDc;
		
						xtlObjectType.DataSource = oDs.Tables[0].DefaultView;
						xtlObjectType.KeyFieldName = "ID";
					}

				}
					
			}
			catch
			{
				
			}
			
			oTools.Msg();
                        
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void xtlObjectType_SelectionChanged(object sender, System.EventArgs e)
		{
			SelectionChanged();
		}

		/// <summary>
		/// FormLoad runs first, so labels are localised and buttons disabled before Initialise
		/// receives the form. An exception from either call is shown and logged, and the form still
		/// opens.
		/// </summary>
		private void frmObjCheckListLink_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.FormLoad();
                CWEIManager oCWEIManager = null;
                object oRefObject = null;
                oCWEIManager = new CWEIManager(ref oTools);
                oRefObject = this;
                string sErrString = string.Empty;
                oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oRefObject, ref sErrString);   
 			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "frmObjCheckListLink_Load", this.Name, "CheckList"); 
				}
				catch{}
			}
		}
		#endregion miscellaneous-events

		

		#region Treelist-events
		/// <summary>
		/// AddCheckList reports its own failures by throwing, so this handler is where they are
		/// shown and logged.
		/// </summary>
		private void btnAddClass_Click(object sender, System.EventArgs e)
		{
			try
			{
					sErr = "";
					iRet = AddCheckList(ref sErr);
					if(iRet == -1)
						throw new Exception(sErr);
					if(iRet == 1)
						SelectionChanged();
							
			}

			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "btnAddClass_Click", this.Name, "CheckList"); 
				}
				catch{}
			}
			
		}

		/// <summary>
		/// Reads only the first selected type, even though the left tree allows multi-select, and
		/// lists the checklists linked to it. The query matches OBJ_ID to the kind code and
		/// OBJ_TYPE to the type's ID. For example, Task with type ID 7 gives OBJ_ID = 2 AND
		/// OBJ_TYPE = 7.
		/// </summary>
		private void SelectionChanged()
		{
			int iRet = -1;
			string sObjType;
			string[] sSQL = new string[2];
			string sErr = "";
			// Forces the first kind when nothing is chosen, so SelectedItem below is not null.
			if(cboObjectType.SelectedIndex == -1)
				cboObjectType.SelectedIndex = 0;
			
			xtlCheckList.Nodes.Clear();
			sObjType = cboObjectType.SelectedItem.ToString().Trim();
			
			try
			{
				// organize TreeList
                switch (sObjType)
				{
					case "Document":
						// The ID goes through Convert.ToInt32, so a non-numeric type ID throws,
						// and the catch shows why the right tree stays blank.
						if(xtlObjectType.Selection.Count > 0)
						{
							sSQL[0] = "*,SELECT  CHKL_HDR_MSTR.DESCR,  CHKL_OBJ_LINK.CHK_ID  FROM CHKL_OBJ_LINK INNER JOIN  CHKL_HDR_MSTR "
								+ "ON CHKL_OBJ_LINK.CHK_ID = CHKL_HDR_MSTR.CHK_ID  WHERE (CHKL_OBJ_LINK.OBJ_ID = 1) AND  (CHKL_OBJ_LINK.OBJ_TYPE ="
								+ Convert.ToInt32(xtlObjectType.Selection[0].GetValue("ID").ToString()) + ")" ;
								
						}
						else
							break;
						break;

					case "Task":
						if(xtlObjectType.Selection.Count > 0)
						{
							
							sSQL[0] = "*,SELECT  CHKL_HDR_MSTR.DESCR,  CHKL_OBJ_LINK.CHK_ID  FROM CHKL_OBJ_LINK INNER JOIN  CHKL_HDR_MSTR "
								+ "ON CHKL_OBJ_LINK.CHK_ID = CHKL_HDR_MSTR.CHK_ID  WHERE (CHKL_OBJ_LINK.OBJ_ID = 2) AND  (CHKL_OBJ_LINK.OBJ_TYPE ="
								+ Convert.ToInt32(xtlObjectType.Selection[0].GetValue("ID").ToString()) + ")" ;
								
						}
						else
							break;
						break;

					case "DCN":
						if(xtlObjectType.Selection.Count > 0)
						{
							sSQL[0] = "*,SELECT  CHKL_HDR_MSTR.DESCR,  CHKL_OBJ_LINK.CHK_ID  FROM CHKL_OBJ_LINK INNER JOIN  CHKL_HDR_MSTR "
								+ "ON CHKL_OBJ_LINK.CHK_ID = CHKL_HDR_MSTR.CHK_ID  WHERE (CHKL_OBJ_LINK.OBJ_ID = 3) AND  (CHKL_OBJ_LINK.OBJ_TYPE ="
								+ Convert.ToInt32(xtlObjectType.Selection[0].GetValue("ID").ToString()) + ")" ;
						}
						else           
							break;
						break;			

					case "DCR":
						if(xtlObjectType.Selection.Count > 0)
						{
							sSQL[0] = "*,SELECT  CHKL_HDR_MSTR.DESCR,  CHKL_OBJ_LINK.CHK_ID  FROM CHKL_OBJ_LINK INNER JOIN  CHKL_HDR_MSTR "
								+ "ON CHKL_OBJ_LINK.CHK_ID = CHKL_HDR_MSTR.CHK_ID  WHERE (CHKL_OBJ_LINK.OBJ_ID = 4) AND  (CHKL_OBJ_LINK.OBJ_TYPE ="
								+ Convert.ToInt32(xtlObjectType.Selection[0].GetValue("ID").ToString()) + ")" ;
						}
						else
							break;
						break;
					
					case "Work Flow":
						if(xtlObjectType.Selection.Count > 0)
						{
							sSQL[0] = "*,SELECT  CHKL_HDR_MSTR.DESCR,  CHKL_OBJ_LINK.CHK_ID  FROM CHKL_OBJ_LINK INNER JOIN  CHKL_HDR_MSTR "
								+ "ON CHKL_OBJ_LINK.CHK_ID = CHKL_HDR_MSTR.CHK_ID  WHERE (CHKL_OBJ_LINK.OBJ_ID = 5) AND  (CHKL_OBJ_LINK.OBJ_TYPE ="
								+ Convert.ToInt32(xtlObjectType.Selection[0].GetValue("ID").ToString()) + ")" ;
						}
						else
							break;
						break;									

				}

				// With no selection, iRet stays -1, the empty error below is thrown but not shown
				// and the right tree stays cleared.
				if(xtlObjectType.Selection.Count > 0)
					iRet = FillTreeList(ref sSQL, ref sErr);

				if(iRet != 1)
					throw new Exception(sErr);

				xtlCheckList.Nodes.Clear();
				xtlCheckList.DataSource = oDs.Tables[0].DefaultView;
				xtlCheckList.KeyFieldName = "CHK_ID";

				

				
			}
			catch(Exception ex)
			{
				if(ex.Message != "")
					MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			
			oTools.Msg();
		}

		
		#endregion Treelist-events
		#endregion event-section

		#region function-section

		
		/// <summary>
		/// Passes the SQL array to GetData on the Native connection, which fills the shared oDs.
		/// Returns GetData's code, or -1 if the call throws.
		/// </summary>
		private int FillTreeList( ref string[] rsSql, ref string sErr)
		{
			int iRet = -1;
			string[] sSQL = rsSql;

			try
			{
				iRet = oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr);
			}
			catch
			{
				
			}
			return iRet;
		}

		
		/// <summary>
		/// Opens the checklist picker for the current kind and the first selected type; when a checklist is picked it
		/// inserts one link row with OBJ_TYPE = type ID, OBJ_ID = kind code and CHK_ID = the picked
		/// checklist. For example, type 7, Task (2) and checklist 15 give VALUES (7,2,15). Any
		/// error, including having no selected type, becomes rsErr and is thrown.
		/// </summary>
		private int AddCheckList(ref string rsErr)
		{
			int iRet = -1;
			string[] sParam = new string[1];
			sParam[0] = "";
			string sErrParam = "";

			string[] sSQL = new string[1];


			try
			{
				ofrmSelectCheckList = new frmSelectCheckList(ref oTools, 
					iSelectedObj , 
					((xtlObjectType.Selection[0].GetValue("id").ToString())));

				// ShowDialog blocks until the picker closes, so CHK_ID and DESCR are read only
				// after the user has finished.
				ofrmSelectCheckList.ShowDialog();
				ofrmSelectCheckList.Dispose();

				iSelectedCheckListId = ofrmSelectCheckList.CHK_ID;
				sSelectedCheckListDesc = ofrmSelectCheckList.DESCR;
				// Exit in the picker hands back no checklist, and nothing is inserted.
				if(ofrmSelectCheckList.Selected != 1)
					return 0;

				sSQL[0] = "INSERT INTO CHKL_OBJ_LINK (OBJ_TYPE, OBJ_ID, CHK_ID) VALUES (" 
					+ Convert.ToInt32(xtlObjectType.Selection[0].GetValue("id").ToString()) + "," 
					+ iSelectedObj + "," + iSelectedCheckListId+ ")";      
		

				iRet = oTools.ExecuteSQL(oTools.Native, sSQL, ref sParam, ref sErrParam);
				if(iRet != 1)
				{
					// A failed insert turns the returned error text into message 400090, and the
					// check below then throws it.
					rsErr= oTools.GetMessage(sErrParam,400090, true);
				}
			}
			catch(Exception ex)
			{
				rsErr = oTools.GetMessage(rsErr + ex.Message, 400091, true);
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "AddCheckList", this.Name, "CheckList"); 
				}
				catch{}
			}

			// The caller relies on rsErr as its failure signal, so any non-empty text is thrown
			// even when iRet is 1.
			if(rsErr !="")
				throw new Exception(rsErr);

			return iRet;
			
		}	

		/// <summary>
		/// Localises the form, then disables Add and Delete when GetAdminAccess returns 0. Any
		/// other value leaves them enabled. Failures are logged and rethrown, wrapped in message
		/// 400092, for the Load handler to show.
		/// </summary>
		private void FormLoad()
		{
			try
			{
				oTools.Localize(this, Enumerators.FormID.objChkLink);
                                
                string sLoginName =oTools.LoginName;
                WSecurity.Tools oToolsSecurity  = new WSecurity.Tools(ref oTools);
                iRet =oToolsSecurity.GetAdminAccess(sLoginName, ref sErr);
                
                if(iRet==0)
                {
                    btnAddClass.Enabled = false;
                    btnDeleteClass.Enabled = false;
                }
			}
			catch(Exception e)
			{
				try
				{
					oTools.ErrorLog(e.ToString(), e.Message, "FormLoad", this.Name, "CheckList");
				}
				catch{}
				throw new Exception(oTools.GetMessage(e.Message, 400092, true));
			}
		}



		#endregion function-section

		#region declaration
		/// <summary>
		/// Error text that the Add button passes by ref to AddCheckList.
		/// </summary>
		private string sErr="";

		#endregion declaration
	}
}
