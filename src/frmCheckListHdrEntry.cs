/*
 * Shows a checklist entry's description and object type from a DataSet passed in by the caller. On
 * load, for a positive id, the object-type list is read from the database and bound to the combo
 * box. The matching row is then copied into the controls, and finally the form is passed to
 * CWEIManager. The helpers return 1 on success and -1 on failure, with the message in a ref string
 * that the Load handler rethrows and shows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using NumberGenerator;
using NumberGenerator.NumberGen;
using Shared;
namespace CheckList
{
	public partial class frmCheckListHdrEntry : System.Windows.Forms.Form
	{
		#region Variable Declarations
			Tools							oTools;
			NumberGen.DBOperation			dbOper;
		
			private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
			private System.Windows.Forms.GroupBox gbxDetails;
			private System.Windows.Forms.TextBox txtItemDescr;
			private System.Windows.Forms.Label lblAppreqDescr;
			private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
			private System.Windows.Forms.Button btnCancel;
			private System.Windows.Forms.Button btnOK;
			private System.Windows.Forms.ComboBox cmbObject;
			private System.Windows.Forms.Label label4;
			int	iChk_id=-1;
			private System.Windows.Forms.TextBox txtObjectType;
			private System.Windows.Forms.Label label5;
			private System.Windows.Forms.Button btnSearch;
			DataSet oDsChecks=new DataSet();
			DataRow oDrChk=null;
			int iFirst=1;
		#endregion
		
		#region Constructor
		/// <summary>
		/// The DataSet is shared with the caller, so the row looked up later is the caller's own;
		/// an id of zero or less leaves the controls empty on load.
		/// </summary>
		public frmCheckListHdrEntry(ref Tools roTools,int iChkid,ref DataSet oDsrChecks,NumberGen.DBOperation eDBop )
		{
			InitializeComponent();
		
			dbOper=eDBop;
			iChk_id=iChkid;
			oDsChecks=oDsrChecks;

			oTools		=	roTools;
		}
		#endregion

		#region Methods
		int FillValues(int iChkid,ref string srErr)
		{
			 int iRetVal=-1;
			
			try
			{
				if(oDsChecks!=null)
				{
					if(oDsChecks.Tables.Count >0)
					{
						// Rows.Find searches by primary key, so table 0 needs one; a missing row
						// returns -1 with srErr left empty.
						oDrChk=oDsChecks.Tables[0].Rows.Find(iChkid);	
						if(oDrChk!=null)
						{
							txtItemDescr.Text=oDrChk["DESCR"].ToString();
							// OBJ_TYPE is used as a 1-based position in the bound list: OBJ_TYPE 3
							// selects index 2, which relies on the list being ordered by OBJ_ID.
							cmbObject.SelectedIndex=Convert.ToInt32(oDrChk["OBJ_TYPE"].ToString())-1;
							if(Convert.ToInt32(oDrChk["OBJ_TYPE"].ToString())>2)
							{
								txtObjectType.Text=oDrChk["OBJ_SUBTYPE"].ToString();
							}
							else
							{
							}
							
							iRetVal=1;
						}
					
					}
				}
				
				

			}
			catch(Exception e)
			{
				srErr=e.Message.ToString();
				try
				{
					oTools.ErrorLog(e.ToString(), e.Message,"FillValues",this.Name,"CheckList");
				}
				catch
				{
				}
			}
			return iRetVal;
		}
		int FillObjects(ref string srErr)
		{
			DataSet oDs=new DataSet();
			string sSQLString=string.Empty;
			int iRetVal=-1;
			int iRet=-1;
			string[] sSQL = new string[1];
			try
			{
				sSQL[0] = "*,SELECT  OBJECT, OBJ_ID FROM  OBJECT_TYPE ORDER BY OBJ_ID";
				// A negative result from GetData is turned into an exception whose text includes
				// sSQLString.
				iRet =  oTools.GetData(oTools.Native,sSQL, ref oDs, ref sSQLString);
				if(iRet<0)
				{
					throw new Exception("Error while updating the objects."+sSQLString);
				}
				// Binding replaces the designer's items, and SelectedIndex -1 leaves nothing
				// chosen until FillValues sets it.
				cmbObject.DataSource=oDs.Tables[0];
				cmbObject.DisplayMember="OBJECT";
				cmbObject.ValueMember="OBJ_ID";
				cmbObject.SelectedIndex=-1;
				iFirst=0;
				iRetVal=1;
				
			}
			catch(Exception e)
			{
				srErr=e.Message;
				try
				{
					oTools.ErrorLog(e.ToString(), e.Message,"FillObjects",this.Name,"CheckList");
				}
				catch
				{
				}
			}
			return iRetVal;
		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		

		private void frmCheckListHdrEntry_Load(object sender, System.EventArgs e)
		{
			int iRet=-1;
			string srErr=string.Empty;

			
			try
			{
				if(iChk_id>0)
				{
					// FillObjects must run first because FillValues selects by index into the list
					// it binds.
					iRet=FillObjects(ref srErr);
					if(iRet!=1)
					{
						throw new Exception(srErr);
					}


					iRet=FillValues(iChk_id,ref srErr);
					if(iRet!=1)
					{
						throw new Exception(srErr);
					}
					
				}
				CWEIManager oCWEIManager=null;

				if(oCWEIManager==null)
				{
					oCWEIManager=new CWEIManager(ref oTools);
				}
				
				object oMe=this;
				string sErrString=string.Empty;
				iRet = oCWEIManager.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name,this.Name, ref oMe, ref sErrString);
				if(iRet!=1)
				{
				}
			}
			catch(Exception ex)
			{
				// An empty message, as when FillValues finds no row, shows no box but is still
				// logged.
				if(ex.Message.ToString() !="")
				{
					MessageBox.Show(ex.Message.ToString(),oTools.ApplicationName ,MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message,"frmCheckListHdrEntry_Load",this.Name,"CheckList");
				}
				catch(Exception ex1)
				{
					srErr=ex1.Message.ToString();
				}
			}
		}

		
	}
}
