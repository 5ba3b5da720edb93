/*
 * Adds or edits one row of CHKL_ITEMS and copies the change into the DataSet the caller passed in.
 * The constructor stores the tools, the item ID, the shared DataSet and the ADD or MODIFY mode. In
 * MODIFY mode, Load finds the row by that ID and fills the text box from it. OK first writes to
 * the database, then changes the in-memory table, then closes the form. Any failure shows its
 * message, logs it and leaves the form open, so the user can retry or cancel.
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
	/// <summary>
	/// Entry of one check item (CHKL_ITEMS): ADD inserts a row with the next ID, MODIFY changes
	/// the description of the row iChkid; either way the caller's DataSet copy gets the change.
	/// </summary>
	public partial class frmCheckEntry : System.Windows.Forms.Form
	{
		#region Variable Declarations
			Tools							oTools;
			NumberGen.DBOperation			dbOper;
			int	iChk_id=-1;
			DataSet oDsChecks=new DataSet();
			DataRow oDrChk=null;
		#endregion

		#region Constructor
		public frmCheckEntry(ref Tools roTools,int iChkid,ref DataSet oDsrChecks,NumberGen.DBOperation eDBop )
		{
			InitializeComponent();

			dbOper=eDBop;
			iChk_id=iChkid;
			oDsChecks=oDsrChecks;

			oTools		=	roTools;
		}
		#endregion

		private void frmCheckEntry_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(dbOper==NumberGen.DBOperation.MODIFY)
				{
					// Rows.Find needs a primary key on the caller's table. An ID with no matching
					// row gives null, so the next line throws and the message is shown.
					oDrChk=oDsChecks.Tables[0].Rows.Find(iChk_id);
					txtItemDescr.Text=oDrChk["DESCR"].ToString();
				}
				CWEIManager oCWEIManager=new CWEIManager(ref oTools);
				object oMe=this;
				string sErrString=string.Empty;
				oCWEIManager.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name,this.Name, ref oMe, ref sErrString);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Information);
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message,"frmCheckEntry_Load",this.Name,"CheckList");
				}
				catch
				{
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			int iRet=-1;
			string sErr=string.Empty;
			string[] sSQL=new string[1];
			string[] sStatus=new string[1];
			DataSet oDs=new DataSet();
			try
			{
				// A blank or all-space description is refused before any database call is made.
				if(txtItemDescr.Text.Trim()=="")
				{
					throw new Exception("Empty Description.");
				}
				if(dbOper==NumberGen.DBOperation.ADD)
				{
					sSQL[0]="*,SELECT MAX(ID) FROM CHKL_ITEMS";
					iRet=oTools.GetData(oTools.Native,sSQL,ref oDs,ref sErr);
					if(iRet<0)
					{
						throw new Exception(sErr);
					}
					// The new ID is the current maximum plus one, so a maximum of 41 gives 42.
					iChk_id=oTools.ConvertToInt(oDs.Tables[0].Rows[0][0].ToString())+1;
					sSQL[0]="INSERT INTO CHKL_ITEMS (ID, DESCR) VALUES (@p0, @p1)";
				}
				else
				{
					sSQL[0]="UPDATE CHKL_ITEMS SET DESCR = @p1 WHERE ID = @p0";
				}
				// @p0 is always the ID and @p1 the trimmed description, so the same parameter
				// array serves both the INSERT and the UPDATE.
				iRet=oTools.ExecuteSQL(oTools.Native,sSQL,new object[] { iChk_id, txtItemDescr.Text.Trim() },ref sStatus,ref sErr);
				if(iRet<0)
				{
					throw new Exception(sErr);
				}
				// The DataSet copy is changed only after the database write succeeds, so a failed
				// write leaves the caller's data as it was.
				if(dbOper==NumberGen.DBOperation.ADD)
				{
					oDrChk=oDsChecks.Tables[0].NewRow();
					oDrChk["ID"]=iChk_id;
					oDrChk["DESCR"]=txtItemDescr.Text.Trim();
					oDsChecks.Tables[0].Rows.Add(oDrChk);
				}
				else
				{
					// oDrChk is the row that Load found, and it is edited in place.
					oDrChk["DESCR"]=txtItemDescr.Text.Trim();
				}
				this.Close();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Information);
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message,"btnOK_Click",this.Name,"CheckList");
				}
				catch
				{
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
