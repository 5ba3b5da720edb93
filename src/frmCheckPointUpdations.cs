/*
 * Lets a user work with the checklists of one object, a document when iUObjectType is 0 or a task
 * when it is 1, across three tabs. The active tab is for ticking and remarks, the assigned tab for
 * adding or removing manual items, and the completed tab for browsing by revision, stage and
 * iteration. FillValues(tab) fetches each tab through oChklist into the shared DataSets oDsActive,
 * oDsAssign and oDsComplete, and binds their item tables to tree lists whose hierarchy comes from
 * CHECKLIST_ITEM_ID and PARENT_ITEM_ID. Active-tab edits change oDsActive only in memory until
 * Save posts every triggered checklist to the web API; Save & Close then calls CloseChecklist only
 * when Save returns true. On the completed tab the revision combo feeds the stage combo, the
 * focused iteration filters the per-user rows, and the focused user row filters the item tree.
 * Load must run first: it records the designer column widths that FillValues scales and sets
 * button access from security checks.
 */
using CheckList.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Nucleus_GateWay;
using Nucleus_GateWay.CheckList;
using Nucleus_GateWay.Utilities;
using Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WSecurity;

namespace CheckList
{
	/// <summary>
	/// Fixed-size dialog with no minimise or maximise box that is not shown in the taskbar; callers
	/// pick a constructor, may preset public fields such as iRouting_ID or oDsActive, and then show
	/// it.
	/// </summary>
	public class frmCheckPointUpdations : System.Windows.Forms.Form
	{
		private WSecurity.Tools oSecurity;
		/// <summary>
		/// Shared tools object handed in by every constructor; it supplies database access through
		/// GetData on Native, error logging, the login name and web token, relogin, and the title
		/// of every message box here.
		/// </summary>
		private Shared.Tools oTools;
		private WSecurity.CSecurity oCSecurity;
		private System.Windows.Forms.ToolTip ttDocument;
		private System.Windows.Forms.TabPage tpCompletedChecklists;
		private DevExpress.XtraTreeList.TreeList xtlCompletedChecklist;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
		private RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
		private RepositoryItemMemoEdit repositoryItemMemoEdit2;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.ComboBox cmbStage;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.ComboBox cmbRev;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TabPage tpActiveChecklists;
		private System.Windows.Forms.ToolStrip tsActiveCheckList;
		private System.Windows.Forms.ToolStripButton tsbSave;
		private System.Windows.Forms.ToolStripButton tsbSave_Close;
		private DevExpress.XtraTreeList.TreeList xtlActiveChecklist;
		private System.Windows.Forms.ToolStrip miniToolStrip;
		private System.Windows.Forms.TabControl tbChecklists;
		private System.Windows.Forms.TabPage tpAssignedChecklists;
		private System.Windows.Forms.GroupBox groupBox3;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tcStatus;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpstatus;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tcDesc;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tcRemarks;
		private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraGrid.GridControl grdIterations;
		private DevExpress.XtraGrid.Views.Grid.GridView gvIterations;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		public RepositoryItemSpinEdit repositoryItemSpinEdit2;
		private System.Windows.Forms.GroupBox groupBox2;
		private DevExpress.XtraGrid.GridControl grdUsers;
		private DevExpress.XtraGrid.Views.Grid.GridView gvUsers;
		private DevExpress.XtraGrid.Columns.GridColumn gcLoginName;
		private DevExpress.XtraGrid.Columns.GridColumn gcUserName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
		public RepositoryItemSpinEdit repositoryItemSpinEdit1;
		private GridView gridView2;
		private System.Windows.Forms.Panel ActivePanel;
		private System.Windows.Forms.Panel MainPanel;
		private RepositoryItemDateEdit rpiDate;

		private RepositoryItemImageComboBox rpiStatus;

		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpiStatus_comp;
		private SplitContainer splitContainer3;
		private SplitContainer splitContainer4;
		private Panel panel1;
		private RepositoryItemMemoExEdit rpiMemoExEditActive;
		private System.Windows.Forms.ToolStripButton tsbExpandAll;
		private System.Windows.Forms.ToolStripButton tsbCollapseAll;
		private System.Windows.Forms.Button btnCompleteCollapseAll;
		private System.Windows.Forms.Button btnCompleteExpandAll;
		private System.Windows.Forms.ToolStripButton tsbCheckUncheck;
		private System.Windows.Forms.ToolStripButton tsbUpdateRemarks;
		private System.Windows.Forms.Panel pnlActive;
		private System.Windows.Forms.Panel panel2;
		private Panel panel3;
		private GroupBox groupBox5;
		private TreeList xtlAssignChecklist;
		private TreeListColumn tlcCHKid;
		private TreeListColumn tlcCheckList;
		private RepositoryItemMemoExEdit rpiMemoExEditAssign;
		private TreeListColumn tlcMAnual;
		private RepositoryItemImageComboBox rpiManual;
		private RepositoryItemMemoEdit rimeText;
		private RepositoryItemMemoEdit rpiMemo1;
		private ToolStrip tsAssignChecklist;

		/// <summary>
		/// Width of the active tree's status column as laid out by the designer, captured in
		/// frmCheckPointUpdations_Load before any scaling; FillValues multiplies it by the deepest
		/// ITEM_LEVEL. Stays -1 until Load runs.
		/// </summary>
		private int iCheckWidthActive = -1;
		/// <summary>
		/// Same role as iCheckWidthActive, for the completed tree's ITEM_STATUS column
		/// (treeListColumn6).
		/// </summary>
		private int iCheckWidthComplete = -1;
		private System.Data.DataSet oDsCombo = new System.Data.DataSet();
		/// <summary>
		/// Business object that fetches the active, assigned and completed checklist data sets for
		/// FillValues.
		/// </summary>
		private WBizLogics.CChecklist oChklist = new WBizLogics.CChecklist();
		private ToolStripButton tsbAssignChecklist;
		private ToolStripButton tsbRemoveChecklist;
		private ToolStripButton tsbAddCheckpoint;
		private ToolStripButton tsbEditCheckpoint;
		private ToolStripButton tsbRemoveCheckpoint;
		private ToolStripButton tsbAssignExpandAll;
		private ToolStripButton tsbAssignCollapseAll;
		private TreeListColumn tcReference;
		private SplitContainer splitContainer1;

		#region global variables

		private string sUCheckListDesc = null;
		/// <summary>
		/// Trigger transaction forwarded to GetActiveCheckList; a value of -1 makes Load clear
		/// bUEditable.
		/// </summary>
		public int iUChecklistTransID = -1;
		/// <summary>
		/// False makes Load lock the active tree and disable ticking, remarks and both save
		/// buttons.
		/// </summary>
		private bool bUEditable = true;
		private bool bUshowMessage = true;
		private string rSErr = "";
		private Panel panel4;
		/// <summary>
		/// Routing id that the caller may set, forwarded to GetActiveCheckList; stays -1 otherwise.
		/// </summary>
		public int iRouting_ID = -1;
		private SplitContainer splitContainer2;
		public System.Data.DataSet oDsCheckUpdation = null;
		/// <summary>
		/// Active data: table 0 holds one row per triggered checklist (CHECKLIST_TRIGGER_ID), and
		/// table 1 holds the items of all of them with ITEM_LEVEL, ITEM_TYPE, ITEM_STATUS and
		/// ITEM_REMARKS. Table 1 is what the active tree shows and edits and what Save and
		/// CloseChecklist read. When bFrom_Workflow is true, the caller must fill this before Load.
		/// </summary>
		public System.Data.DataSet oDsActive = null;
		/// <summary>
		/// Assigned data: table 0 holds the assignments (CHECKLIST_ID, CHECKLIST_ASSIGN_ID,
		/// ASSIGN_TYPE) and table 1 holds the item tree shown on the assigned tab.
		/// </summary>
		public System.Data.DataSet oDsAssign = null;
		/// <summary>
		/// Distinct iterations of completed checklists built from oDsComplete table 0, numbered in
		/// SL_NO and bound to grdIterations.
		/// </summary>
		public System.Data.DataTable oDtComplete = null;
		/// <summary>
		/// Completed data: table 0 holds per-user rows keyed by TRIGGER_OBJECT_ID and
		/// CHECKLIST_TRIGGER_ID, and table 1 holds the items that are filtered into the completed
		/// tree.
		/// </summary>
		public System.Data.DataSet oDsComplete = null;
		/// <summary>
		/// Distinct OBJECT_REV_NO / USER_REV_NO_VALUE pairs; used to map the revision combo's text
		/// back to OBJECT_REV_NO.
		/// </summary>
		public System.Data.DataTable oDtRev = null;
		/// <summary>
		/// Distinct STAGE_NAME rows per revision, used to fill cmbStage for the chosen revision.
		/// </summary>
		public System.Data.DataTable oDtWFstages = null;
		public System.Data.DataTable oDtStage = null;
		public System.Data.DataSet oDsCompleteUsers = null;
		public System.Data.DataSet oDsCompleteChecklist = null;
		private int iWeightage = 0;
		/// <summary>
		/// Starts true and is cleared in Load when SaveChecklist access is denied. While it is
		/// false, toggling and remarks act on the selected row alone and do nothing for a multi-row
		/// selection.
		/// </summary>
		private bool bAllowMultipleChkList = true;
		/// <summary>
		/// 0 picks the document branches and 1 the task branches in the security checks, column
		/// widths and revision display; any other value skips those branches.
		/// </summary>
		public int iUObjectType = 0;
		public int iUObjectID = 0;
		/// <summary>
		/// Set to the CLOSED status by CloseChecklist after a successful close, so the caller can
		/// read it once the form is done.
		/// </summary>
		public int iUChecklistStatus = 0;
		public double iChklPercentage = 0.00;
		/// <summary>
		/// Only the five-argument constructor sets this.
		/// </summary>
		private int iCheckListId = 0;
		/// <summary>
		/// Read from SYS_CONFIG.CHKLST_SAVECLOSE_DEFAULT by GetCheckListSaveCloseControlSetting;
		/// keeps 1 when the query returns no row.
		/// </summary>
		private int iCheckListSaveCloseCTRLSetting = 1;
		#endregion global variables

		public int IsFromBulkRoute = 0;

		public int iObjectId = 0;

		/// <summary>
		/// True means the caller supplied oDsActive, so Load binds it instead of fetching; the flag
		/// is also passed to GetActiveCheckList on later reloads.
		/// </summary>
		public bool bFrom_Workflow = false;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Opens the form for one checklist transaction and also records the checklist id;
		/// iUObjectType and iUObjectID stay 0 unless the caller sets those public fields before
		/// Load.
		/// </summary>
		public frmCheckPointUpdations(string sCheckListDesc, int viCheckListId, int iChecklistTransID
			, bool bEditable, ref Shared.Tools roTools)
		{
			InitializeComponent();
			sUCheckListDesc = sCheckListDesc;
			iUChecklistTransID = iChecklistTransID;
			bUEditable = bEditable;
			oTools = roTools;

			iCheckListId = viCheckListId;
		}

		/// <summary>
		/// Same as the overload above, without a checklist id.
		/// </summary>
		public frmCheckPointUpdations(string sCheckListDesc, int iChecklistTransID
			, bool bEditable, ref Shared.Tools roTools)
		{
			InitializeComponent();
			sUCheckListDesc = sCheckListDesc;
			iUChecklistTransID = iChecklistTransID;
			bUEditable = bEditable;
			oTools = roTools;
		}
		/// <summary>
		/// Adds a flag kept in bUshowMessage; otherwise matches the overloads above.
		/// </summary>
		public frmCheckPointUpdations(string sCheckListDesc, int iChecklistTransID
			, bool bEditable, bool bShowMessage, ref Shared.Tools roTools)
		{
			InitializeComponent();
			sUCheckListDesc = sCheckListDesc;
			iUChecklistTransID = iChecklistTransID;
			bUEditable = bEditable;
			bUshowMessage = bShowMessage;
			oTools = roTools;
		}

		//Document form constructor
		public frmCheckPointUpdations(int iObjectType, int iObjectID, ref Shared.Tools roTools, bool bFromWorkflow)
		{
			InitializeComponent();
			// Every FillValues query and security check is keyed on this object type and id. The
			// transaction id keeps its default of -1, so Load clears bUEditable.
			iUObjectType = iObjectType;
			iUObjectID = iObjectID;
			oTools = roTools;
			bFrom_Workflow = bFromWorkflow;
		}

		/// <summary>
		/// Reloads one tab from the server: 0 is active, 1 assigned and 2 completed, matching the
		/// tab order in tbChecklists. bSave expands the active tree after the reload that follows a
		/// save. Every error is shown and logged here and not rethrown, so callers carry on with
		/// whatever the controls held after the failure.
		/// </summary>
		private void FillValues(int itabindex, bool bSave = false)
		{
			string sErr = "";

			try
			{
				if (itabindex == 0)
				{
					// Clearing first means a failed fetch or an empty result leaves an empty tree
					// rather than stale nodes.
					xtlActiveChecklist.ClearNodes();
					// -1 signals failure; the message in sErr becomes the exception that the catch
					// below shows.
					if ((oChklist.GetActiveCheckList(iUObjectType, iUObjectID, ref oDsActive, ref oTools, ref sErr, this.iRouting_ID, bFrom_Workflow, iUChecklistTransID)) == -1)
						throw new System.Exception(sErr);

					// The tree is bound only when table 1 has items; otherwise it stays cleared
					// and unbound rows keep no hierarchy.
					if (oDsActive != null && oDsActive.Tables.Count > 1 && oDsActive.Tables[1].Rows.Count > 0)
					{
						//for Increasing check  boik column width to avoid Horizontal scroll bar
						int iMax = -1;
						iMax = System.Convert.ToInt32(oDsActive.Tables[1].Compute("max([ITEM_LEVEL])", string.Empty));
						// Each tree level indents the check box, so the column grows with depth: a
						// designer width of 20 and a deepest ITEM_LEVEL of 3 give 60.
						if (tcStatus.Width != iCheckWidthActive * iMax)
							tcStatus.Width = iCheckWidthActive * iMax;
						// Binding the default view of table 1 means cell edits land in
						// oDsActive.Tables[1], the same rows that Save later reads; KeyFieldName
						// and ParentFieldName turn the flat rows into the tree.
						xtlActiveChecklist.DataSource = oDsActive.Tables[1].DefaultView;
						xtlActiveChecklist.KeyFieldName = "CHECKLIST_ITEM_ID";
						xtlActiveChecklist.ParentFieldName = "PARENT_ITEM_ID";

						if (bSave)
							xtlActiveChecklist.ExpandAll();

						// Leaves the first root node focused after each reload.
						if (xtlActiveChecklist.Nodes.Count > 0)
							xtlActiveChecklist.FocusedNode = xtlActiveChecklist.Nodes[0];
					}
				}
				else if (itabindex == 1)
				{
					xtlAssignChecklist.ClearNodes();
					if ((oChklist.GetAssignCheckList(iUObjectType, iUObjectID, ref oDsAssign, ref oTools, ref sErr)) == -1)
						throw new System.Exception(sErr);
					if (oDsAssign != null && oDsAssign.Tables.Count > 1 && oDsAssign.Tables[1].Rows.Count > 0)
					{
						// MANUAL is a client-side column for the tlcMAnual image combo; the
						// Contains check keeps a second pass over the same table from adding it
						// twice.
						if (!oDsAssign.Tables[1].Columns.Contains("MANUAL"))
							oDsAssign.Tables[1].Columns.Add("MANUAL", typeof(Int32));
						System.Data.DataRow[] oRow = null;
						System.Data.DataRow[] voRows = null;
						// Items flagged IS_MANUAL in table 1 get MANUAL = 1; other rows keep
						// DBNull there.
						oRow = oDsAssign.Tables[1].Select("IS_MANUAL = 1");
						if (oRow != null && oRow.Length > 0)
						{
							for (int i = 0; i < oRow.Length; i++)
							{
								oRow[i]["MANUAL"] = 1;
							}

						}
						oRow = null;
						// Assignments with ASSIGN_TYPE 1 mark the item row whose CHECKLIST_ITEM_ID
						// equals their CHECKLIST_ID, so an assignment of checklist 42 flags item
						// row 42 as manual; only the first matching row is set.
						oRow = oDsAssign.Tables[0].Select("ASSIGN_TYPE = 1");
						if (oRow != null && oRow.Length > 0)
						{
							for (int i = 0; i < oRow.Length; i++)
							{
								voRows = oDsAssign.Tables[1].Select("CHECKLIST_ITEM_ID =" + oTools.ConvertToInt(oRow[i]["CHECKLIST_ID"].ToString()));
								if (voRows != null && voRows.Length > 0)
								{
									voRows[0]["MANUAL"] = 1;
								}

							}

						}
						xtlAssignChecklist.DataSource = oDsAssign.Tables[1].DefaultView;
						xtlAssignChecklist.KeyFieldName = "CHECKLIST_ITEM_ID";
						xtlAssignChecklist.ParentFieldName = "PARENT_ITEM_ID";
					}
				}
				else if (itabindex == 2)
				{
					// Completed tab: builds the revision and stage lists and the numbered
					// iteration table from table 0, then applies the combo filters.
					if ((oChklist.GetCompletedCheckList(iUObjectType, iUObjectID, ref oDsComplete, ref oTools, ref sErr)) == -1)
						throw new System.Exception(sErr);

					if (oDsComplete != null && oDsComplete.Tables.Count > 0 && oDsComplete.Tables[0].Rows.Count > 0)
					{
						System.Data.DataView sdvSearch = new System.Data.DataView(oDsComplete.Tables[0]);
						// ToTable(true, ...) keeps one row per distinct revision pair; re-reading
						// it through the sorted view orders it by USER_REV_NO_VALUE.
						oDtRev = sdvSearch.ToTable(true, new string[]{"OBJECT_REV_NO", "USER_REV_NO_VALUE"});
						oDtRev.DefaultView.Sort = "USER_REV_NO_VALUE";
						oDtRev = oDtRev.DefaultView.ToTable(true);
						System.Data.DataView sdvWF = new System.Data.DataView(oDsComplete.Tables[0]);
						// Duplicates are kept here (false) and removed on the sorted copy below,
						// leaving one row per stage and revision in STAGE_NAME order.
						oDtWFstages = sdvWF.ToTable(false, new string[]{"STAGE_NAME", "OBJECT_REV_NO", "USER_REV_NO_VALUE"});
						oDtWFstages.DefaultView.Sort = "STAGE_NAME";
						oDtWFstages = oDtWFstages.DefaultView.ToTable(true);
						//for Increasing check  boik column width to avoid Horizontal scroll bar
						if (oDsComplete != null && oDsComplete.Tables.Count > 1 && oDsComplete.Tables[1].Rows.Count > 0 && oDsComplete.Tables[1].Columns.Contains("ITEM_LEVEL"))
						{
							// Documents scale by the deepest ITEM_LEVEL, while tasks add one level
							// for the checklist parent; a depth of 2 and a width of 20 give 40 for
							// a document and 60 for a task.
							if (iUObjectType == 0)
							{
								int iMax = -1;
								iMax = System.Convert.ToInt32(oDsComplete.Tables[1].Compute("max([ITEM_LEVEL])", string.Empty));
								if (treeListColumn6.Width != iCheckWidthComplete * iMax)
									treeListColumn6.Width = iCheckWidthComplete * iMax;
							}
							else if (iUObjectType == 1)
							{
								int iMax = -1;
								iMax = System.Convert.ToInt32(oDsComplete.Tables[1].Compute("max([ITEM_LEVEL])", string.Empty));
								iMax = iMax + 1;//Parent will be checklist here
								if (treeListColumn6.Width != iCheckWidthComplete * iMax)
									treeListColumn6.Width = iCheckWidthComplete * iMax;
							}
						}
						if (oDtRev != null && oDtRev.Rows.Count > 0)
						{
							// Documents list USER_REV_NO_VALUE and tasks list OBJECT_REV_NO; the
							// later lookups in oDtRev pick the same column by the same test, so
							// the two must stay in step.
							if (iUObjectType == 0)
							{
								cmbRev.Items.Clear();
								for (int irev = 0; irev < oDtRev.Rows.Count; irev++)
								{
									cmbRev.Items.Add(oDtRev.Rows[irev]["USER_REV_NO_VALUE"].ToString());
								}
							}
							else if (iUObjectType == 1)
							{
								cmbRev.Items.Clear();
								for (int irev = 0; irev < oDtRev.Rows.Count; irev++)
								{
									cmbRev.Items.Add(oDtRev.Rows[irev]["OBJECT_REV_NO"].ToString());
								}
							}
							// Selects the first revision in sort order, which is oDtRev row 0, the
							// one whose stages are listed below.
							cmbRev.SelectedIndex = 0;
						}
						System.Data.DataRow[] oRowStage = null;
						if (oDtWFstages != null && oDtWFstages.Rows.Count > 0 && oDtRev != null && oDtRev.Rows.Count > 0)
						{
							// Stages of the first revision only; if that revision has no stage
							// rows, cmbStage keeps its previous items.
							oRowStage = oDtWFstages.Select("OBJECT_REV_NO = " + (oDtRev.Rows[0]["OBJECT_REV_NO"]));
							if (oRowStage != null && oRowStage.Length > 0)
							{
								cmbStage.Items.Clear();
								for (int istg = 0; istg < oRowStage.Length; istg++)
								{
									cmbStage.Items.Add(oRowStage[istg]["STAGE_NAME"].ToString());
								}
								cmbStage.SelectedIndex = 0;
							}
						}
						System.Data.DataView dvTrigger = new System.Data.DataView(oDsComplete.Tables[0]);
						// One iteration row per distinct combination of TRIGGER_OBJECT_ID,
						// WF_TEAM_ID, CLOSED_ON, revision and stage.
						oDtComplete = dvTrigger.ToTable(true, new string[]{"TRIGGER_OBJECT_ID", "WF_TEAM_ID", "CLOSED_ON", "OBJECT_REV_NO", "STAGE_NAME"});
						if (oDtComplete != null && oDtComplete.Rows.Count > 0 && oDsComplete != null && oDsComplete.Tables.Count > 0 && oDsComplete.Tables[0].Rows.Count > 0)
						{
							// SL_NO is added on both tables so the iterations grid and the users
							// grid can show a running number.
							if (!oDtComplete.Columns.Contains("SL_NO"))
								oDtComplete.Columns.Add("SL_NO", typeof(System.Int32));
							if (!oDsComplete.Tables[0].Columns.Contains("SL_NO"))
								oDsComplete.Tables[0].Columns.Add("SL_NO", typeof(System.Int32));
							System.Data.DataRow[] oRow = null;
							for (int i = 0; i < oDtComplete.Rows.Count; i++)
							{
								// Iterations are numbered 1..n in table order, and the per-user
								// rows of each trigger object are numbered 1..m within that
								// trigger object; for example, a trigger object with three rows
								// gets SL_NO 1, 2 and 3.
								oDtComplete.Rows[i]["SL_NO"] = i + 1;
								oRow = null;
								oRow = oDsComplete.Tables[0].Select("TRIGGER_OBJECT_ID = " + oTools.ConvertToInt(oDtComplete.Rows[i]["TRIGGER_OBJECT_ID"].ToString()));
								if (oRow != null && oRow.Length > 0)
								{
									for (int j = 0; j < oRow.Length; j++)
									{
										oRow[j]["SL_NO"] = j + 1;
									}
								}
							}
							// Accepting the changes keeps the added SL_NO values from standing as
							// pending edits.
							oDtComplete.AcceptChanges();
							oDsComplete.Tables[0].AcceptChanges();
							#region REV_STAGE_FILTER

							//---------Completed checklist tab toolbar combobox conditions-----------
							string sCSRowFilter = string.Empty;
							DataRow[] oDRRevNo = null;
							int iRevNo = -1;
							// Builds the iteration filter from the combo values just chosen above,
							// so the grid opens on the first revision and stage.
							if (oDsComplete != null && oDsComplete.Tables.Count > 0 && oDsComplete.Tables[0].Rows.Count > 0)
							{
								//For REV_NO Filter
								if (cmbRev != null && cmbRev.SelectedIndex >= 0 && cmbRev.SelectedItem.ToString().Length > 0)
								{
									if (oDtRev != null && oDtRev.Rows.Count > 0)
									{
										oDRRevNo = null;
										// Finds the revision by the combo text in the same column
										// the combo was filled from, then takes its OBJECT_REV_NO;
										// TryParse leaves 0 if that value is not an integer.
										oDRRevNo = oDtRev.Select((iUObjectType == 1 ? "OBJECT_REV_NO" : "USER_REV_NO_VALUE") + " ='" + oTools.CompileSQL(cmbRev.SelectedItem.ToString()) + "'");
										if (oDRRevNo != null && oDRRevNo.Length > 0)
										{
											System.Int32.TryParse(oDRRevNo[0]["OBJECT_REV_NO"].ToString(), out iRevNo);
											if (sCSRowFilter.Length > 0)
											{
												sCSRowFilter += "AND  OBJECT_REV_NO = " + iRevNo + "";
											}
											else
											{
												sCSRowFilter += " OBJECT_REV_NO = " + iRevNo + "";
											}
										}
									}
								}
								//For STAGE NO Filter
								if (cmbStage != null && cmbStage.SelectedIndex >= 0 && cmbStage.SelectedItem.ToString().Length > 0)
								{
									if (sCSRowFilter.Length > 0)
									{
										// With both combos set, the result reads like "
										// OBJECT_REV_NO = 3 AND  STAGE_NAME ='Review'";
										// apostrophes in stage names are doubled so the filter
										// expression still parses.
										sCSRowFilter += " AND  STAGE_NAME ='" + cmbStage.SelectedItem.ToString().Replace("'", "''") + "'";
									}
									else
									{
										sCSRowFilter += " STAGE_NAME ='" + cmbStage.SelectedItem.ToString().Replace("'", "''") + "'";
									}
								}
								// Filters the iterations to the chosen revision and stage and
								// binds them; from then on the focused iteration row drives
								// gvIterations_FocusedRowChanged, which fills grdUsers.
								oDtComplete.DefaultView.RowFilter = sCSRowFilter;
								grdIterations.DataSource = oDtComplete.DefaultView;
							}
							#endregion REV_STAGE_FILTER
						}
					}
				}
			}
			catch (System.Exception err)
			{
				// The message box comes first; a failure inside ErrorLog is swallowed so it cannot
				// hide the original error.
				System.Windows.Forms.MessageBox.Show(err.Message.ToString(), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "FillValues", this.Name, "CheckList");
				}
				catch { }
			}
		}

		#region GetStageDetails
		/// <summary>
		/// Returns the external and internal revision numbers of document iDocID's revision series,
		/// for the internal numbers in SExtRevno. That text goes inside IN (...) after CompileSQL,
		/// so a comma list is expected. The result is GetData's return value; on an exception, sErr
		/// carries the message and 0 is returned.
		/// </summary>
		public int GetStageDetails(int iDocID, string SExtRevno, ref DataSet oDsRev, ref string sErr)
		{
			//GET THE EXTERNAL REV NO.
			string[] squery = new string[1];
			int iRecAffected = 0;
			try
			{
				squery[0] = "*,SELECT REV_SERIES_DTL_MSTR.EXTERNAL_REV_NO,REV_SERIES_DTL_MSTR.INTERNAL_REV_NO " +
				" FROM " +
				" REV_SERIES_HDR_MST INNER JOIN REV_SERIES_DTL_MSTR ON REV_SERIES_HDR_MST.REV_SERIES_ID = " +
				"REV_SERIES_DTL_MSTR.REV_SERIES_ID WHERE REV_SERIES_HDR_MST.REV_SERIES_ID=(SELECT REV_SERIES_ID " +
				"FROM DOC_INFO WHERE IDOC_ID =" + iDocID + ")" + "AND REV_SERIES_DTL_MSTR.INTERNAL_REV_NO IN ("
				+ oTools.CompileSQL(SExtRevno.ToString()) + ")";

				iRecAffected = oTools.GetData(oTools.Native, squery, ref oDsRev, ref sErr);
				return iRecAffected;
			}
			catch (System.Exception err)
			{
				sErr = err.Message;
				return iRecAffected;
			}

		}
		#endregion GetStageDetails

		#region GetStageDetailForCombo
		/// <summary>
		/// Fetches STAGE_NAME and STAGE_ID of workflow team iWFID into the caller's data set; an id
		/// of 0 or less runs no query and returns 0. The parameter hides the oDsCombo field.
		/// </summary>
		public int GetStageDetailForCombo(int iWFID, ref DataSet oDsCombo, ref string sErr)
		{
			//GET THE STAGE DETAILS
			string[] squery = new string[1];
			int iRecAffected = 0;
			try
			{
				if (iWFID > 0)
				{
					squery[0] = "*,SELECT STAGE_NAME,STAGE_ID FROM WF_TEAM_STAGE_DET WHERE WF_TEAM_ID = " + iWFID;
					iRecAffected = oTools.GetData(oTools.Native, squery, ref oDsCombo, ref sErr);
				}

				return iRecAffected;
			}
			catch (System.Exception err)
			{
				sErr = err.Message;
				return iRecAffected;
			}
		}
		#endregion GetStageDetailForCombo
		#region FormEvents

		/// <summary>
		/// Order matters here: designer widths are read before FillValues scales the columns, data
		/// are bound before security can disable buttons, and the read-only switch comes after the
		/// checks so it overrides any access they left enabled. Errors are shown and logged, and
		/// the form stays open.
		/// </summary>
		private void frmCheckPointUpdations_Load(object sender, System.EventArgs e)
		{
			// Captured before any FillValues call, because FillValues compares against multiples
			// of these; reading them after a scaling would compound it.
			iCheckWidthComplete = treeListColumn6.Width;
			iCheckWidthActive = tcStatus.Width;
			string result = string.Empty;
			// This local hides the oCSecurity field; each CheckSecurity call below fills SecAccess
			// by reference.
			Nucleus_GateWay.cSecurity oCSecurity = new Nucleus_GateWay.cSecurity(ref oTools);
			Shared.NucleusEnumerators.ReturnCode_Nucleus oSecurityResult = Shared.NucleusEnumerators.ReturnCode_Nucleus.ExecFailed;
			Shared.NucleusEnumerators.SecurityAccess SecAccess = Shared.NucleusEnumerators.SecurityAccess.Denied;
			try
			{
				// CLOSED_ON in the iterations grid is shown and edited in the user's local
				// date-time format.
				rpiDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				rpiDate.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				rpiDate.EditMask = oTools.sLocalDateTimeFormat;
				rpiDate.DisplayFormat.FormatString = oTools.sLocalDateTimeFormat;
				rpiDate.EditFormat.FormatString = oTools.sLocalDateTimeFormat;
				if (bFrom_Workflow == false)
				{
					// Normal path: fetch and bind the active tab through FillValues.
					FillValues(0);
				}
				else
				{
					// From a workflow the caller has already filled oDsActive, so it is bound with
					// the same width rule as FillValues but without expanding or focusing a node.
					if (oDsActive != null)
					{
						if (oDsActive != null && oDsActive.Tables.Count > 1 && oDsActive.Tables[1].Rows.Count > 0)
						{
							//for Increasing check  boik column width to avoid Horizontal scroll bar
							int iMax = -1;
							iMax = Convert.ToInt32(oDsActive.Tables[1].Compute("max([ITEM_LEVEL])", string.Empty));
							if (tcStatus.Width != iCheckWidthActive * iMax)
								tcStatus.Width = iCheckWidthActive * iMax;
							xtlActiveChecklist.DataSource = oDsActive.Tables[1].DefaultView;
							xtlActiveChecklist.KeyFieldName = "CHECKLIST_ITEM_ID";
							xtlActiveChecklist.ParentFieldName = "PARENT_ITEM_ID";
						}
					}
				}
				//Security check
				if (iUObjectType == 0)
				{
					#region for ActiveCheckList Buttons
					//Check the document Active Checklists-Assign checklist  security.
					oSecurityResult = oCSecurity.CheckSecurity<Shared.NucleusEnumerators.Document.Security>(iUObjectID, Shared.NucleusEnumerators.Nucleus_Objects.Document, Shared.NucleusEnumerators.Document.Security.AssignChecklist, oTools.LoginName, ref SecAccess, ref result);
					// Buttons are disabled only when the call succeeds and reports Denied; any
					// other return code leaves them as the designer set them.
					if (oSecurityResult == Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
					{
						if (SecAccess == Shared.NucleusEnumerators.SecurityAccess.Denied)
						{
							tsbAssignChecklist.Enabled = false;
							tsbRemoveChecklist.Enabled = false;
							tsbAddCheckpoint.Enabled = false;
							tsbEditCheckpoint.Enabled = false;
							tsbRemoveCheckpoint.Enabled = false;
						}
					}
					// Denied SaveChecklist clears bAllowMultipleChkList and disables ticking and
					// remarks. The save buttons stay enabled here; Save runs its own SaveChecklist
					// check, which only decides how open checkpoints are handled.
					oSecurityResult = oCSecurity.CheckSecurity<Shared.NucleusEnumerators.Document.Security>(iUObjectID, Shared.NucleusEnumerators.Nucleus_Objects.Document, Shared.NucleusEnumerators.Document.Security.SaveChecklist, oTools.LoginName, ref SecAccess, ref result);
					if (oSecurityResult == Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
					{
						if (SecAccess == Shared.NucleusEnumerators.SecurityAccess.Denied)
						{
							bAllowMultipleChkList = false;
							tsbCheckUncheck.Enabled = false;
							tsbUpdateRemarks.Enabled = false;

						}
					}
					#endregion for ActiveCheckList Buttons
				}
				else if (iUObjectType == 1)
				{
					#region for ActiveCheckListButtons
					//Check the Task Active Checklists-Assign checklist   security.
					oSecurityResult = oCSecurity.CheckSecurity<Shared.NucleusEnumerators.Task.Security>(iUObjectID, Shared.NucleusEnumerators.Nucleus_Objects.Task, Shared.NucleusEnumerators.Task.Security.AssignChecklist, oTools.LoginName, ref SecAccess, ref result);
					if (oSecurityResult == Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
					{
						if (SecAccess == Shared.NucleusEnumerators.SecurityAccess.Denied)
						{
							tsbAssignChecklist.Enabled = false;
							tsbRemoveChecklist.Enabled = false;
							tsbAddCheckpoint.Enabled = false;
							tsbEditCheckpoint.Enabled = false;
							tsbRemoveCheckpoint.Enabled = false;
						}
					}
					oSecurityResult = oCSecurity.CheckSecurity<Shared.NucleusEnumerators.Task.Security>(iUObjectID, Shared.NucleusEnumerators.Nucleus_Objects.Task, Shared.NucleusEnumerators.Task.Security.SaveChecklist, oTools.LoginName, ref SecAccess, ref result);
					if (oSecurityResult == Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
					{
						if (SecAccess == Shared.NucleusEnumerators.SecurityAccess.Denied)
						{
							bAllowMultipleChkList = false;
							tsbCheckUncheck.Enabled = false;
							tsbUpdateRemarks.Enabled = false;
						}
					}
					#endregion for ActiveCheckListButtons
				}
				// Loads iCheckListSaveCloseCTRLSetting from SYS_CONFIG.
				GetCheckListSaveCloseControlSetting();

				// Opened read-only by its caller: no ticking, remarks or saving.
				if (!bUEditable)
				{
					xtlActiveChecklist.OptionsBehavior.Editable = false;
					tsbCheckUncheck.Enabled = false;
					tsbUpdateRemarks.Enabled = false;
					tsbSave.Enabled = false;
					tsbSave_Close.Enabled = false;
				}
				// This runs after the read-only block, so a missing transaction id changes
				// bUEditable without disabling any control itself.
				if (iUChecklistTransID == -1)
				{
					bUEditable = false;
				}

				Shared.CWEIManager oCWEIManager = new Shared.CWEIManager(ref oTools);
				object oMainForm = this;
				string sResult = string.Empty;
				// Initialise receives the module name, the form name and this form by reference; a
				// result other than 1 is ignored.
				if (oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oMainForm, ref sResult) != 1)
				{
				}

			}
			catch (System.Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message.ToString(), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "frmCheckPointUpdations_Load", this.Name, "CheckList");
				}
				catch { }
			}
		}

		//Gets the control settings
		private void GetCheckListSaveCloseControlSetting()
		{
			// Only a GetData result of 1 with a first row updates the field. A non-integer value
			// there sets it to 0 through TryParse, and any exception is swallowed so Load carries
			// on.
			try
			{
				int iRetVal = -1;
				string sErr = string.Empty;
				string[] squery = new string[1];
				DataSet dsCheckListSaveCloseControlSetting = null;

				squery[0] = "*,SELECT CHKLST_SAVECLOSE_DEFAULT FROM SYS_CONFIG";
				iRetVal = oTools.GetData(oTools.Native, squery, ref dsCheckListSaveCloseControlSetting, ref sErr);
				if (iRetVal == 1)
				{
					//Checking whether record exists in the Ds
					if (dsCheckListSaveCloseControlSetting != null)
					{
						if (dsCheckListSaveCloseControlSetting.Tables.Count > 0)
						{
							//Checking whether record exists in the Ds table
							if (dsCheckListSaveCloseControlSetting.Tables[0].Rows.Count > 0)
							{
								Int32.TryParse(dsCheckListSaveCloseControlSetting.Tables[0].Rows[0]["CHKLST_SAVECLOSE_DEFAULT"].ToString(), out iCheckListSaveCloseCTRLSetting);
							}
						}
					}
				}
			}
			catch (System.Exception)
			{

			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void risePercentCompl_ValueChanged(object sender, System.EventArgs e)
		{
		}
		private void risePercentCompl_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
		}
		private void risePercentCompl_Validating(object sender, CancelEventArgs e)
		{
		}

		private void txtPerCompletion_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void frmCheckPointUpdations_FormClosing(Object sender, FormClosingEventArgs e)
		{
			try
			{
			}
			catch
			{ }
		}

		private void nuPercentage_ValueChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Active-tree rows with RECURRING_ENTRY 1 are painted grey. An empty value (DBNull reads
		/// as an empty string) is skipped before Convert.ToInt32, and anything else that throws,
		/// such as a missing column, just leaves the default colour.
		/// </summary>
		private void xtlChecklist_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
		{
			try
			{
				if ((e.Node["RECURRING_ENTRY"]).ToString() != string.Empty && System.Convert.ToInt32((e.Node["RECURRING_ENTRY"]).ToString()) == 1)
				{
					e.Appearance.BackColor = Color.Gray;
				}
			}
			catch
			{ }
		}
		#endregion FormEvents

		/// <summary>
		/// Save reports its own errors, and its return value is not used here; this catch only sees
		/// failures that escape it.
		/// </summary>
		private void tsbSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				Save();
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>Posts the active checklists' status and remarks; true when the post succeeded and
		/// the SYS_CONFIG rules let the checklists be closed with the checkpoints they leave open.</summary>
		private bool Save()
		{
			DataRow[] drCheckItems = null;
			// Stays true unless the open-checkpoint rules below decide the checklists may not be
			// closed.
			bool bMayClose = true;
			string sErr = string.Empty;
			DataSet dsCheckPointSecurtyRuleCheckSchema = new DataSet();
			DataRow drCheckPointSecurtyRuleCheck = null;
			int iResult = -1;
			int iAutoClose = -1;
			int iCloseChkPnts = -1;

			string[] squery = new string[1];
			bool bProceedToSave = false;
			DataSet dsSysConfig = null;
			Nucleus_GateWay.CheckList.ChecklistTransactionRequest checkListTransactionRequest = new Nucleus_GateWay.CheckList.ChecklistTransactionRequest();
			Nucleus_GateWay.Utilities.ProcessResponse checklistTransactionResponse = new Nucleus_GateWay.Utilities.ProcessResponse();
			Nucleus_GateWay.CheckList.ChecklistTransaction checklistTransaction = new Nucleus_GateWay.CheckList.ChecklistTransaction();
			Nucleus_GateWay.CheckList.ChecklistTransactionDetail checklistTransactionDetailNew = null;
			
			Nucleus_GateWay.cWebAPI oWebAPI = new Nucleus_GateWay.cWebAPI(ref oTools);
			try
			{
				// A selection is required, but the request built below covers every row of
				// oDsActive.Tables[0], not only the selected nodes.
				if (xtlActiveChecklist.Selection.Count == 0)
				{
					throw new System.Exception("Please select any checklist.");
				}

				// Commits any editor still open in the tree, so a remark being typed is in the
				// table before it is read.
				xtlActiveChecklist.PostEditor();

				//---------Check the user access for security rule-------------------
				Nucleus_GateWay.cSecurity oNCSecurity = new Nucleus_GateWay.cSecurity(ref oTools);
				Shared.NucleusEnumerators.ReturnCode_Nucleus oNCSecurityResult = Shared.NucleusEnumerators.ReturnCode_Nucleus.ExecFailed;
				// GetSchemaCheckSecurity supplies the input schema; one INPUT_MAIN row asks for
				// SaveChecklist access for this object and login, and CheckSecurity returns the
				// answer in result table 0, column SECURITY_ACCESS.
				oNCSecurityResult = oNCSecurity.GetSchemaCheckSecurity(ref dsCheckPointSecurtyRuleCheckSchema, ref sErr);
				drCheckPointSecurtyRuleCheck = dsCheckPointSecurtyRuleCheckSchema.Tables["INPUT_MAIN"].NewRow();
				drCheckPointSecurtyRuleCheck["PROCESS_ID"] = 1;
				drCheckPointSecurtyRuleCheck["OBJECT_TYPE"] = iUObjectType;
				drCheckPointSecurtyRuleCheck["OBJECT_ID"] = iUObjectID;
				if(iUObjectType == 0)
				{
					drCheckPointSecurtyRuleCheck["SECURITY_TYPE"] = (int)Shared.NucleusEnumerators.Document.Security.SaveChecklist;
				}
				if(iUObjectType == 1)
				{
					drCheckPointSecurtyRuleCheck["SECURITY_TYPE"] = (int)Shared.NucleusEnumerators.Task.Security.SaveChecklist;
				}
				drCheckPointSecurtyRuleCheck["LOGIN_NAME"] = oTools.LoginName.Trim();

				dsCheckPointSecurtyRuleCheckSchema.Tables["INPUT_MAIN"].Rows.Add(drCheckPointSecurtyRuleCheck);
				dsCheckPointSecurtyRuleCheckSchema.AcceptChanges();
				oNCSecurityResult = oNCSecurity.CheckSecurity(ref dsCheckPointSecurtyRuleCheckSchema);
				
				//To check checkpoint closure rule
				squery[0] = "*, SELECT CHKLST_TOBE_COMPLETED,CLOSE_CHK_PNTS_ON_CHKL_CLOSING FROM SYS_CONFIG";
				iResult = oTools.GetData(oTools.Native, squery, ref dsSysConfig, ref sErr);
				if (iResult == 1)
				{
					//Checking whether record exists in the Ds
					if (dsSysConfig != null)
					{
						if (dsSysConfig.Tables.Count > 0)
						{
							//Checking whether record exists in the Ds table
							if (dsSysConfig.Tables[0].Rows.Count > 0)
							{
								Int32.TryParse(dsSysConfig.Tables[0].Rows[0]["CHKLST_TOBE_COMPLETED"].ToString(), out iAutoClose);
								Int32.TryParse(dsSysConfig.Tables[0].Rows[0]["CLOSE_CHK_PNTS_ON_CHKL_CLOSING"].ToString(), out iCloseChkPnts);
							}
						}
					}
				}

				// The open-checkpoint rules apply only when the security call succeeds and returns
				// a row; otherwise bMayClose stays true.
				if (oNCSecurityResult == Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
				{
					if (dsCheckPointSecurtyRuleCheckSchema != null && dsCheckPointSecurtyRuleCheckSchema.Tables.Count > 0 &&
						dsCheckPointSecurtyRuleCheckSchema.Tables[0].Rows.Count > 0)
					{
						#region Marked as N/A
						DataTable oDtChecklistItem = ((System.Data.DataView)xtlActiveChecklist.DataSource).ToTable();
						// Open checkpoints are non-root rows (ITEM_LEVEL not 0) of ITEM_TYPE 0
						// that are unticked and have no remark. With none found, no prompt appears
						// and bMayClose stays true.
						drCheckItems = oDtChecklistItem.Select("ITEM_LEVEL <>'0' AND ITEM_TYPE='0' AND ITEM_STATUS = '0' AND (ITEM_REMARKS IS NULL OR ITEM_REMARKS ='')");
						if (drCheckItems.Length > 0)
						{
							// Traced: flags 0/0 give no prompt and bMayClose = false || (true &&
							// true) = true. With the closing flag at 1 and SECURITY_ACCESS "1",
							// the user is asked; Yes sets bProceedToSave, which sends the open
							// checkpoints as N/A and returns true, while No returns false. Access
							// "0", or flags 1/0, warn and give false. In every case the post below
							// still runs; the flag only decides the return value.
							if (iAutoClose == 0 && iCloseChkPnts == 0)
							{
								bProceedToSave = false;
							}
							if(iAutoClose == 0 && iCloseChkPnts == 1 && dsCheckPointSecurtyRuleCheckSchema.Tables[0].Rows[0]["SECURITY_ACCESS"].ToString() == "1")
							{
								if (System.Windows.Forms.MessageBox.Show("There are open checkpoints in the checklist. Do you want to close them updating remarks as 'NA'?", oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
								{
                                    bProceedToSave = true;
                                }
							}
							if(iAutoClose == 0 && iCloseChkPnts == 1 && dsCheckPointSecurtyRuleCheckSchema.Tables[0].Rows[0]["SECURITY_ACCESS"].ToString() == "0")
							{
								System.Windows.Forms.MessageBox.Show("Checklists cannot be completed with open checkpoints.", oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
								bProceedToSave = false;
							}
							if (iAutoClose == 1 && iCloseChkPnts == 0)
							{
								bProceedToSave = false;
								System.Windows.Forms.MessageBox.Show("Checklists cannot be completed with open checkpoints.", oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
							}

							if (iAutoClose == 1 && iCloseChkPnts == 1 && dsCheckPointSecurtyRuleCheckSchema.Tables[0].Rows[0]["SECURITY_ACCESS"].ToString() == "1")
							{
								if (System.Windows.Forms.MessageBox.Show("There are open checkpoints in the checklist. Do you want to close them updating remarks as 'NA'?", oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
								{
                                    bProceedToSave = true;
                                }
							}
							if (iAutoClose == 1 && iCloseChkPnts == 1 && dsCheckPointSecurtyRuleCheckSchema.Tables[0].Rows[0]["SECURITY_ACCESS"].ToString() == "0")
							{
								bProceedToSave = false;
								System.Windows.Forms.MessageBox.Show("Checklists cannot be completed with open checkpoints.", oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
							}
							bMayClose = bProceedToSave || (iAutoClose != 1 && iCloseChkPnts != 1);
						}
						#endregion Marked as N/A
					}
				}

				// One ChecklistTransaction per triggered checklist. PROCESS_ID runs 1..n, the
				// header carries OPERATION_ID 1 and the trigger id, and each item of that trigger
				// becomes a detail with OPERATION_ID 16 and its current status and remark.
				checkListTransactionRequest.checklistTransaction = new List<Nucleus_GateWay.CheckList.ChecklistTransaction>();
				if (oDsActive != null && oDsActive.Tables.Count > 0 && oDsActive.Tables[0].Rows.Count > 0)
				{
					checklistTransaction.checklistTransactionDetails = new List<Nucleus_GateWay.CheckList.ChecklistTransactionDetail>();
					int iProcessCount = 0;
					checkListTransactionRequest.Token = oTools.sToken;
					for (int i = 0; i < oDsActive.Tables[0].Rows.Count; i++)
					{
						checklistTransaction.PROCESS_ID = iProcessCount + 1;

						// A fresh header and detail list on each pass keep the entries added below
						// from sharing one list, since the object added copies these references.
						checklistTransaction.checklistTransactionHeader = new Nucleus_GateWay.CheckList.ChecklistTransactionHeader();
						checklistTransaction.checklistTransactionDetails = new List<Nucleus_GateWay.CheckList.ChecklistTransactionDetail>();
						checklistTransaction.checklistTransactionHeader.OPERATION_ID = 1;
						checklistTransaction.checklistTransactionHeader.CHECKLIST_TRIGGER_ID = oTools.ConvertToInt(oDsActive.Tables[0].Rows[i]["CHECKLIST_TRIGGER_ID"].ToString());

						drCheckItems = null;
						drCheckItems = oDsActive.Tables[1].Select("CHECKLIST_TRIGGER_ID =" + oTools.ConvertToInt(oDsActive.Tables[0].Rows[i]["CHECKLIST_TRIGGER_ID"].ToString()));
						if (drCheckItems.Length > 0)
						{
							for (int j = 0; j < drCheckItems.Length; j++)
							{
								checklistTransactionDetailNew = new Nucleus_GateWay.CheckList.ChecklistTransactionDetail();
								checklistTransactionDetailNew.OPERATION_ID = 16;
								checklistTransactionDetailNew.CHECKLIST_ITEM_ID = oTools.ConvertToInt(drCheckItems[j]["CHECKLIST_ITEM_ID"].ToString());
								checklistTransactionDetailNew.CHECKLIST_TRIGGER_ID = oTools.ConvertToInt(drCheckItems[j]["CHECKLIST_TRIGGER_ID"].ToString());
								checklistTransactionDetailNew.ITEM_STATUS = oTools.ConvertToInt(drCheckItems[j]["ITEM_STATUS"].ToString());
								checklistTransactionDetailNew.ITEM_REMARKS = drCheckItems[j]["ITEM_REMARKS"].ToString();

								// With the user's consent, open checkpoints are sent with the
								// remark N/A, and a remark of only spaces counts as empty here.
								// Only the request carries the N/A; the row in oDsActive is not
								// changed.
								if (bProceedToSave && oTools.ConvertToInt(drCheckItems[j]["ITEM_LEVEL"].ToString()) != 0 && oTools.ConvertToInt(drCheckItems[j]["ITEM_TYPE"].ToString()) == 0)
								{
									if (oTools.ConvertToInt(drCheckItems[j]["ITEM_STATUS"].ToString()) == 0 && string.IsNullOrWhiteSpace(drCheckItems[j]["ITEM_REMARKS"].ToString()))
									{
										checklistTransactionDetailNew.ITEM_REMARKS = "N/A";
									}
								}
								checklistTransaction.checklistTransactionDetails.Add(checklistTransactionDetailNew);
							}
						}
						checkListTransactionRequest.checklistTransaction.Add(new Nucleus_GateWay.CheckList.ChecklistTransaction
						{
							PROCESS_ID = checklistTransaction.PROCESS_ID,
							checklistTransactionHeader = checklistTransaction.checklistTransactionHeader,
							checklistTransactionDetails = checklistTransaction.checklistTransactionDetails
						});

						iProcessCount++;
					}
				}

				// An empty Token in the response is taken as an expired session: the user is
				// logged in again, and the same request is posted once more with the new token.
				checklistTransactionResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistTransactionRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/UpdateTriggeredChecklist", checkListTransactionRequest);
				if (checklistTransactionResponse != null && checklistTransactionResponse.Token.ToString().Length == 0)
				{
					string token = string.Empty;
					if (oTools.Relogin(ref token) == 1)
					{
						checkListTransactionRequest.Token = oTools.sToken;
						checklistTransactionResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistTransactionRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/UpdateTriggeredChecklist", checkListTransactionRequest);
					}
				}
				// Only ProcessDetails[0] is read. Success shows a message, reloads the active tab
				// expanded and returns bMayClose; a reported error is rethrown to the catch below;
				// any other response falls through to return false without a message.
				if (checklistTransactionResponse != null && checklistTransactionResponse.ProcessDetails[0].ProcessStatus == (int)NucleusEnumerators.ReturnCode_Nucleus.Success)
				{
					System.Windows.Forms.MessageBox.Show("Saved successfully.", oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					FillValues(0, true);
					return bMayClose;
				}
				else if (checklistTransactionResponse != null && checklistTransactionResponse.ProcessDetails[0].ErrorDetails != null && checklistTransactionResponse.ProcessDetails[0].ErrorDetails.Count > 0)
					throw new System.Exception(checklistTransactionResponse.ProcessDetails[0].ErrorDetails[0].ErrorMsg);
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return false;
		}

		/// <summary>
		/// Asks the server to close every triggered checklist in oDsActive.Tables[0], one closure
		/// detail per row with PROCESS_ID 1..n; nothing is sent when table 1 has no items. On
		/// success iUChecklistStatus becomes CLOSED and the active tab is reloaded. A reported
		/// error message is shown, and a failure without one passes silently.
		/// </summary>
		private void CloseChecklist()
		{
			int iCloseCount = 0;
			Nucleus_GateWay.CheckList.ChecklistClosureRequest checkListClosureRequest = new Nucleus_GateWay.CheckList.ChecklistClosureRequest();
			Nucleus_GateWay.Utilities.ProcessResponse checklistClosureResponse = new Nucleus_GateWay.Utilities.ProcessResponse();
			Nucleus_GateWay.CheckList.ChecklistClosureDetail checklistClosureDetail = null;
			Nucleus_GateWay.cWebAPI oWebAPI = new Nucleus_GateWay.cWebAPI(ref oTools);
			try
			{
				checkListClosureRequest.Token = oTools.sToken;
				checkListClosureRequest.checklistClosureDetails = new List<Nucleus_GateWay.CheckList.ChecklistClosureDetail>();
				if (oDsActive != null && oDsActive.Tables.Count > 0 && oDsActive.Tables[1].Rows.Count > 0)
				{
					for (int i = 0; i < oDsActive.Tables[0].Rows.Count; i++)
					{
						checklistClosureDetail = new Nucleus_GateWay.CheckList.ChecklistClosureDetail();
						checklistClosureDetail.PROCESS_ID = iCloseCount + 1;
						checklistClosureDetail.CHECKLIST_TRIGGER_ID = oTools.ConvertToInt(oDsActive.Tables[0].Rows[i]["CHECKLIST_TRIGGER_ID"].ToString());
						checkListClosureRequest.checklistClosureDetails.Add(checklistClosureDetail);
						iCloseCount++;
					}

					checklistClosureResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistClosureRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/CloseChecklist", checkListClosureRequest);
					// Same expired-session retry as in Save.
					if (checklistClosureResponse != null && checklistClosureResponse.Token.ToString().Length == 0)
					{
						string token = string.Empty;
						if (oTools.Relogin(ref token) == 1)
						{
							checkListClosureRequest.Token = oTools.sToken;
							checklistClosureResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistClosureRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/CloseChecklist", checkListClosureRequest);
						}
					}
					if (checklistClosureResponse != null && checklistClosureResponse.ProcessDetails[0].ProcessStatus == (int)NucleusEnumerators.ReturnCode_Nucleus.Success)
					{
						iUChecklistStatus = (int)WBizLogics.CEnum.CheckListStatus.CLOSED;
						FillValues(0);
					}
					else if (checklistClosureResponse != null && checklistClosureResponse.ProcessDetails != null && checklistClosureResponse.ProcessDetails.Count > 0)
					{
						if (checklistClosureResponse.ProcessDetails[0].ErrorDetails != null && checklistClosureResponse.ProcessDetails[0].ErrorDetails.Count > 0 &&
							!string.IsNullOrWhiteSpace(checklistClosureResponse.ProcessDetails[0].ErrorDetails[0].ErrorMsg))
						{
							if (checklistClosureResponse.ObjectInfo != null)
							{
							}
							throw new System.Exception(checklistClosureResponse.ProcessDetails[0].ErrorDetails[0].ErrorMsg);
						}
					}
				}
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Closing depends on Save's result: declining the N/A prompt, or a rule that forbids open
		/// checkpoints, keeps the checklists open even though their data were posted.
		/// </summary>
		private void tsbSave_Close_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (Save())
					CloseChecklist();
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Each tab runs its FillValues fetch every time it is selected; the active tab's first
		/// load happens in frmCheckPointUpdations_Load.
		/// </summary>
		private void tbChecklists_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (tbChecklists.SelectedTab == tpActiveChecklists)
				{
					FillValues(0);
				}
				else if (tbChecklists.SelectedTab == tpAssignedChecklists)
				{
					FillValues(1);
				}
				else if (tbChecklists.SelectedTab == tpCompletedChecklists)
				{
					FillValues(2);
				}
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void btnUpdateRemarks_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Walks the descendants of iParentItemID depth first through PARENT_ITEM_ID in
		/// oDsActive.Tables[1], leaving the parent itself alone. With bRemarks every descendant
		/// gets sComments. Otherwise each ITEM_TYPE 0 descendant flips its own status, so under
		/// group 10 a child at 0 becomes 1 and a child at 1 becomes 0. Rows of other types or
		/// values are unchanged but still walked. The links must form a tree, because a cycle would
		/// recurse without end.
		/// </summary>
		private void FindChildrenOfSelectedTask(int iParentItemID, string sComments, bool bRemarks = false)
		{
			try
			{
				try
				{
					DataRow[] drrows = null;
					drrows = oDsActive.Tables[1].Select("PARENT_ITEM_ID =" + iParentItemID);
					if (drrows.Length > 0)
					{
						for (int i = 0; i < drrows.Length; i++)
						{
							if (bRemarks)
							{
								drrows[i]["ITEM_REMARKS"] = sComments;
								FindChildrenOfSelectedTask(oTools.ConvertToInt(drrows[i]["CHECKLIST_ITEM_ID"].ToString()), sComments, true);
							}
							else
							{
								if (drrows[i]["ITEM_TYPE"].ToString() == "0")
								{
									if (drrows[i]["ITEM_STATUS"].ToString() == "0")
										drrows[i]["ITEM_STATUS"] = 1;
									else if (drrows[i]["ITEM_STATUS"].ToString() == "1")
										drrows[i]["ITEM_STATUS"] = 0;
								}
								FindChildrenOfSelectedTask(oTools.ConvertToInt(drrows[i]["CHECKLIST_ITEM_ID"].ToString()), "", false);
							}
						}
					}
				}
				catch (System.Exception error)
				{
					// An error is shown at the level where it occurs; the loop of the calling
					// level then goes on with its next child.
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			finally
			{
			}
		}
		private void btnAssignCL_Click(object sender, System.EventArgs e)
		{
		}
		private void btnRemoveCL_Click(object sender, System.EventArgs e)
		{
		}
		private void btnAddCP_Click(object sender, System.EventArgs e)
		{
		}

		private void btnRemoveCP_Click(object sender, System.EventArgs e)
		{
		}

		private void xtlActiveChecklist_CustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
		{
			// When the node's value in column 0 reads "Category", the ITEM_TYPE cell is edited
			// with rpstatus, the check editor whose checked and unchecked values are 1 and 0.
			if (e.Column.FieldName == "ITEM_TYPE")
			{
				Object val = e.Node.GetValue(0);
				if (val != null)
				{
					switch (val.ToString())
					{
						case "Category":
							e.RepositoryItem = this.rpstatus;
							break;
					}
				}
			}
		}

		private void xtlActiveChecklist_Enter(object sender, EventArgs e)
		{
		}

		private void xtlActiveChecklist_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
		}

		private void btnEditCP_Click(object sender, System.EventArgs e)
		{
		}

		private void xtlAssignChecklist_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
		}

		/// <summary>
		/// The status check box opens only on ITEM_TYPE 0 rows; groups and checklists are toggled
		/// through tsbCheckUncheck instead. A non-numeric ITEM_TYPE throws, is swallowed, and
		/// leaves the editor allowed.
		/// </summary>
		private void xtlActiveChecklist_ShowingEditor(object sender, CancelEventArgs e)
		{
			try
			{
				if (xtlActiveChecklist.FocusedColumn.FieldName == "ITEM_STATUS")
				{
					TreeListNode oNode = xtlActiveChecklist.FocusedNode;
					if (System.Convert.ToInt32((oNode.GetValue("ITEM_TYPE")).ToString()) != 0)
						e.Cancel = true;
				}
			}
			catch
			{ }
		}

		private void btnCheckUncheck_Click(object sender, System.EventArgs e)
		{
		}

		private void ActivePanel_Paint(object sender, PaintEventArgs e)
		{
		}

		/// <summary>
		/// Applies the completed-tab filters to two views. The iteration view gets revision and
		/// stage; the per-user rows get stage, the attended choice and the TRIGGER_OBJECT_ID of the
		/// focused iteration, read after the iteration view has been refiltered. For example,
		/// OBJECT_REV_NO 3, stage Review, box ticked and focused iteration 55 give " OBJECT_REV_NO
		/// = 3 AND  STAGE_NAME ='Review'" and " STAGE_NAME ='Review' AND IS_ATTENDED = 1 AND
		/// TRIGGER_OBJECT_ID =55". Errors are swallowed silently.
		/// </summary>
		private void btnView_Click(object sender, System.EventArgs e)
		{
			string sRowFilter = string.Empty;
			string sCSRowFilter = string.Empty;
			int iRevNo = -1;
			DataRow[] oDRRevNo = null;
			try
			{
				//for TRIGGER_OBJECT
				if (cmbRev != null && cmbRev.SelectedIndex >= 0 && cmbRev.SelectedItem.ToString().Length > 0)
				{
					if (oDtRev != null && oDtRev.Rows.Count > 0)
					{
						oDRRevNo = null;
						// Maps the combo text back to OBJECT_REV_NO through oDtRev, using the
						// column the combo was filled from; no match leaves the revision out of
						// the filter.
						oDRRevNo = oDtRev.Select((iUObjectType == 1 ? "OBJECT_REV_NO" : "USER_REV_NO_VALUE") + " ='" + oTools.CompileSQL(cmbRev.SelectedItem.ToString()) + "'");
						if (oDRRevNo != null && oDRRevNo.Length > 0)
						{
							System.Int32.TryParse(oDRRevNo[0]["OBJECT_REV_NO"].ToString(), out iRevNo);
							if (sRowFilter.Length > 0)
							{
								sRowFilter += "AND  OBJECT_REV_NO = " + iRevNo + "";
							}
							else
							{
								sRowFilter += " OBJECT_REV_NO = " + iRevNo + "";
							}
						}
					}
				}
				if (cmbStage != null && cmbStage.SelectedIndex >= 0 && cmbStage.SelectedItem.ToString().Length > 0)
				{
					if (sCSRowFilter.Length > 0)
					{
						sCSRowFilter += " AND  STAGE_NAME ='" + cmbStage.SelectedItem.ToString().Replace("'", "''") + "'";
					}
					else
					{
						sCSRowFilter += " STAGE_NAME ='" + cmbStage.SelectedItem.ToString().Replace("'", "''") + "'";
					}
					if (sRowFilter.Length > 0)
					{
						sRowFilter += " AND  STAGE_NAME ='" + cmbStage.SelectedItem.ToString().Replace("'", "''") + "'";
					}
					else
					{
						sRowFilter += " STAGE_NAME ='" + cmbStage.SelectedItem.ToString().Replace("'", "''") + "'";
					}
				}
				// Ticked keeps attended rows only; unticked accepts 0 or 1, and rows whose
				// IS_ATTENDED is null match neither.
				if (checkBox1.Checked)
				{
					//for TRIGGER_OBJECT
					if (sCSRowFilter.Length > 0)
					{
						sCSRowFilter += " AND IS_ATTENDED = 1";
					}
					else
					{
						sCSRowFilter += " IS_ATTENDED = 1";
					}
				}
				else
				{
					if (sCSRowFilter.Length > 0)
					{
						sCSRowFilter += "AND (IS_ATTENDED = 0 OR IS_ATTENDED = 1)";
					}
					else
					{
						sCSRowFilter += " (IS_ATTENDED = 0 OR IS_ATTENDED = 1)";
					}
				}

				//Calling stage and rev no filter
				if (oDtComplete != null && oDtComplete.Rows.Count > 0)
				{
					// Applied only when there are iterations, so an empty table keeps whatever
					// filter it had.
					oDtComplete.DefaultView.RowFilter = sRowFilter;
				}
				if (oDsComplete != null && oDsComplete.Tables.Count > 0 && oDsComplete.Tables[0].Rows.Count > 0)
				{
					DataRow oRow = gvIterations.GetDataRow(gvIterations.FocusedRowHandle);
					int iID = -1;
					if (oRow != null) iID = oTools.ConvertToInt(oRow["TRIGGER_OBJECT_ID"].ToString());
					// The attended clause makes the filter non-empty, so the trigger clause is
					// always added; with no focused row iID stays -1 and no user row matches.
					if (sCSRowFilter.Length > 0)
					{
						sCSRowFilter = sCSRowFilter + " AND TRIGGER_OBJECT_ID =" + iID + "";
					}
					oDsComplete.Tables[0].DefaultView.RowFilter = sCSRowFilter;
				}
			}
			catch (System.Exception)
			{
			}
		}

		private void xtlCompletedChecklist_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
		}
		/// <summary>
		/// Shows the per-user rows of the newly focused iteration, applying the current stage and
		/// attended choices but not the revision, and ending in the TRIGGER_OBJECT_ID clause as in
		/// btnView_Click. With no row, iTriggerObjectID stays -1 and the users grid comes up empty.
		/// </summary>
		private void gvIterations_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			int iTriggerObjectID = -1;
			string sCsFilter = string.Empty;
			try
			{
				DataRow oRow = gvIterations.GetDataRow(e.FocusedRowHandle);
				if (oRow != null) Int32.TryParse(oRow["TRIGGER_OBJECT_ID"].ToString(), out iTriggerObjectID);

				if (oDsComplete != null && oDsComplete.Tables.Count > 0 && oDsComplete.Tables[0].Rows.Count > 0)
				{
					if (cmbStage != null && cmbStage.SelectedIndex >= 0 && cmbStage.SelectedItem.ToString().Length > 0)
					{
						if (sCsFilter.Length > 0)
						{
							sCsFilter = sCsFilter + " AND  STAGE_NAME ='" + cmbStage.SelectedItem.ToString().Replace("'", "''") + "'";
						}
						else
						{
							sCsFilter = sCsFilter + " STAGE_NAME ='" + cmbStage.SelectedItem.ToString().Replace("'", "''") + "'";
						}
					}
					if (checkBox1.Checked)
					{
						//for TRIGGER_OBJECT
						if (sCsFilter.Length > 0)
						{
							sCsFilter += " AND IS_ATTENDED = 1";
						}
						else
						{
							sCsFilter += " IS_ATTENDED = 1";
						}
					}
					else
					{
						if (sCsFilter.Length > 0)
						{
							sCsFilter += "AND (IS_ATTENDED = 0 OR IS_ATTENDED = 1)";
						}
						else
						{
							sCsFilter += " (IS_ATTENDED = 0 OR IS_ATTENDED = 1)";
						}
					}

					// As in btnView_Click, the attended clause always makes the filter non-empty,
					// so the trigger id is always included.
					if (sCsFilter.Length > 0)
					{
						sCsFilter = sCsFilter + " AND TRIGGER_OBJECT_ID =" + iTriggerObjectID + "";
					}
					oDsComplete.Tables[0].DefaultView.RowFilter = sCsFilter;
					// Setting null first makes the reassignment a real change, even though the
					// same view object is bound again.
					grdUsers.DataSource = null;
					grdUsers.DataSource = oDsComplete.Tables[0].DefaultView;
				}
			}
			catch (System.Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message.ToString(), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "FillValues", this.Name, "CheckList");
				}
				catch { }
			}
		}

		/// <summary>
		/// Filters the completed items in table 1 to the focused user row's CHECKLIST_TRIGGER_ID
		/// and rebinds the completed tree; with no row the id stays -1 and the tree shows nothing.
		/// </summary>
		private void gvUsers_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			int CHECKLIST_TRIGGER_ID = -1;
			try
			{
				DataRow oRow = gvUsers.GetDataRow(e.FocusedRowHandle);
				if (oRow != null) Int32.TryParse(oRow["CHECKLIST_TRIGGER_ID"].ToString(), out CHECKLIST_TRIGGER_ID);

				if (oDsComplete != null && oDsComplete.Tables.Count > 0 && oDsComplete.Tables[1].Rows.Count > 0)
				{
					oDsComplete.Tables[1].DefaultView.RowFilter = "CHECKLIST_TRIGGER_ID =" + CHECKLIST_TRIGGER_ID + "";

					xtlCompletedChecklist.DataSource = oDsComplete.Tables[1].DefaultView;
					xtlCompletedChecklist.KeyFieldName = "CHECKLIST_ITEM_ID";
					xtlCompletedChecklist.ParentFieldName = "PARENT_ITEM_ID";

				}
			}
			catch (System.Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message.ToString(), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "FillValues", this.Name, "CheckList");
				}
				catch { }
			}
		}

		private void xtlCompletedChecklist_ShowingEditor(object sender, CancelEventArgs e)
		{
			try
			{
			}
			catch
			{ }
		}

		/// <summary>
		/// Maps the chosen revision back to OBJECT_REV_NO through oDtRev and refills cmbStage with
		/// that revision's stages, selecting the first. If the lookup fails, iRevNo stays -1, no
		/// stage matches, and cmbStage keeps its old items.
		/// </summary>
		private void cmbRev_SelectedValueChanged(object sender, EventArgs e)
		{
			DataRow[] oDtRevRows = null;
			int iRevNo = -1;
			try
			{
				if (cmbRev != null && cmbRev.SelectedIndex >= 0 && cmbRev.SelectedItem.ToString().Length > 0)
				{
					if (oDtRev != null && oDtRev.Rows.Count > 0)
					{
						oDtRevRows = null;
						oDtRevRows = oDtRev.Select((iUObjectType == 1 ? "OBJECT_REV_NO" : "USER_REV_NO_VALUE") + " ='" + oTools.CompileSQL(cmbRev.SelectedItem.ToString()) + "'");
						if (oDtRevRows != null && oDtRevRows.Length > 0)
						{
							System.Int32.TryParse(oDtRevRows[0]["OBJECT_REV_NO"].ToString(), out iRevNo);
						}
					}
				}

				DataRow[] oDRstages = null;
				if (oDtWFstages != null && oDtWFstages.Rows.Count > 0 && oDtRev != null && oDtRev.Rows.Count > 0)
				{
					oDRstages = oDtWFstages.Select("OBJECT_REV_NO = " + iRevNo);
					if (oDRstages != null && oDRstages.Length > 0)
					{
						cmbStage.Items.Clear();
						for (int istg = 0; istg < oDRstages.Length; istg++)
						{
							cmbStage.Items.Add(oDRstages[istg]["STAGE_NAME"].ToString());
						}

						cmbStage.SelectedIndex = 0;
					}
				}
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void gvUsers_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
		}
		private void grdUsers_Validating(object sender, CancelEventArgs e)
		{
		}

		/// <summary>
		/// Toolbar expand of the active tree; the collapse handler and the assigned- and
		/// completed-tab handlers below follow the same pattern on their own trees.
		/// </summary>
		private void tsbExpandAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				xtlActiveChecklist.ExpandAll();
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void tsbCollapseAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				xtlActiveChecklist.CollapseAll();
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void btnExpandAll_Click(object sender, EventArgs e)
		{
			try
			{
				xtlAssignChecklist.ExpandAll();
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void btnCollapseAll_Click(object sender, EventArgs e)
		{
			try
			{
				xtlAssignChecklist.CollapseAll();
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void btnCompleteExpandAll_Click(object sender, EventArgs e)
		{
			try
			{
				xtlCompletedChecklist.ExpandAll();
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void btnCompleteCollapseAll_Click(object sender, EventArgs e)
		{
			try
			{
				xtlCompletedChecklist.CollapseAll();
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Toggles ticks on the selected active rows in oDsActive.Tables[1]. When no selected row
		/// is ITEM_TYPE 1, each selected checkpoint flips first; then, with bAllowMultipleChkList
		/// set, every ITEM_TYPE 0 descendant of each selected row flips through
		/// FindChildrenOfSelectedTask. So selecting group 10 flips all checkpoints beneath it, and
		/// selecting checkpoint 11 alone flips just 11.
		/// </summary>
		private void tsbCheckUncheck_Click(object sender, EventArgs e)
		{
			int iID = -1;
			DataRow[] oRow = null;
			DataTable dtSelected = new DataTable();


			try
			{
				if (xtlActiveChecklist.Selection.Count == 0)
				{
					throw new System.Exception("Please select any checklist.");
				}
				if(xtlActiveChecklist.Selection.Count > 1)
				{
					// A multi-row selection without SaveChecklist access returns here without a
					// message.
					if (!bAllowMultipleChkList)
						return;
				}

				if (xtlActiveChecklist.Selection.Count > 0)
				{
					// Selected rows are copied by taking row node.Id of a fresh copy of the bound
					// view, which assumes node ids follow the view's row order; the copies are
					// then matched back to oDsActive by CHECKLIST_ITEM_ID.
					DataTable dtTaskSelected = ((System.Data.DataView)xtlActiveChecklist.DataSource).ToTable().Clone();
					foreach (TreeListNode row2 in xtlActiveChecklist.Selection)
						dtTaskSelected.ImportRow(((DataView)row2.TreeList.DataSource).ToTable().Rows[row2.Id]);
					// Any group or checklist row in the selection skips this direct flip, leaving
					// the work to the descendant walk below.
					if (dtTaskSelected != null && dtTaskSelected.Select("ITEM_TYPE= 1").Count() == 0)
					{
						for (int k = 0; k < dtTaskSelected.Rows.Count; k++)
						{
							iID = System.Convert.ToInt32(dtTaskSelected.Rows[k]["CHECKLIST_ITEM_ID"].ToString());

							oRow = null;
							oRow = oDsActive.Tables[1].Select("CHECKLIST_ITEM_ID =" + iID + "");
							if (oRow != null && oRow.Length > 0)
							{
								if (oRow[0]["ITEM_TYPE"].ToString() == "0")
								{
									if (oRow[0]["ITEM_STATUS"].ToString() == "0")
										oRow[0]["ITEM_STATUS"] = 1;
									else if (oRow[0]["ITEM_STATUS"].ToString() == "1")
										oRow[0]["ITEM_STATUS"] = 0;

								}
							}
						}
					}
				}

				if (oDsActive != null && oDsActive.Tables.Count > 0 && oDsActive.Tables[1].Rows.Count > 0)
				{
					dtSelected = ((System.Data.DataView)xtlActiveChecklist.DataSource).ToTable().Clone();
					foreach (TreeListNode row2 in xtlActiveChecklist.Selection)
						dtSelected.ImportRow(((DataView)row2.TreeList.DataSource).ToTable().Rows[row2.Id]);
					for (int i = 0; i < dtSelected.Rows.Count; i++)
					{
						iID = System.Convert.ToInt32(dtSelected.Rows[i]["CHECKLIST_ITEM_ID"].ToString());


						if (bAllowMultipleChkList)
						{
							oRow = null;
							oRow = oDsActive.Tables[1].Select("CHECKLIST_ITEM_ID =" + iID + "");
							if (oRow != null && oRow.Length > 0)
							{
								for (int j = 0; j < oRow.Length; j++)
								{
									// Flips the descendants only; the selected row itself was
									// handled by the first block above.
									FindChildrenOfSelectedTask(oTools.ConvertToInt(oRow[j]["CHECKLIST_ITEM_ID"].ToString()), "");
								}
							}
						}
						else
						{
							oRow = null;
							oRow = oDsActive.Tables[1].Select("CHECKLIST_ITEM_ID =" + iID + "");
							if (oRow != null && oRow.Length > 0)
							{
								if (oRow[0]["ITEM_TYPE"].ToString() == "0")
								{
									if (oRow[0]["ITEM_STATUS"].ToString() == "0")
										oRow[0]["ITEM_STATUS"] = 1;
									else if (oRow[0]["ITEM_STATUS"].ToString() == "1")
										oRow[0]["ITEM_STATUS"] = 0;
								}
							}
						}

					}
					// AcceptChanges marks the flips as unchanged; Save reads current values rather
					// than row states, so they are still posted.
					oDsActive.Tables[1].AcceptChanges();
				}
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Asks for a remark through oTools.oIShowObj.AddComments; only a return of 1 with
		/// non-empty new text is applied, to the selected rows through UpdateRemarks.
		/// </summary>
		private void tsbUpdateRemarks_Click(object sender, EventArgs e)
		{
			string sFullText = string.Empty;
			string sNewText = string.Empty;

			try
			{
				if (xtlActiveChecklist.Selection.Count == 0)
				{
					throw new System.Exception("Please select any checklist.");
				}
				if (xtlActiveChecklist.Selection.Count > 1)
				{
					if (!bAllowMultipleChkList)
						return;
				}
				if (oDsActive != null && oDsActive.Tables.Count > 0 && oDsActive.Tables[1].Rows.Count > 0)
				{
					if (oTools.oIShowObj.AddComments(ref sNewText, ref sFullText, true, true) == 1)
					{
						if (sNewText != string.Empty)
						{
							UpdateRemarks(sNewText);
						}
					}
				}
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Writes sComments into the selected rows of oDsActive.Tables[1], copying the selection
		/// the same way as tsbCheckUncheck_Click. With bAllowMultipleChkList, the Select returns
		/// each row and its direct children, and FindChildrenOfSelectedTask from each covers deeper
		/// levels, so for group 10 with child 11 and grandchild 12 all three get the text, 12
		/// twice. Without it only the selected row changes.
		/// </summary>
		private void UpdateRemarks(string sComments)
		{
			int iID = -1;
			DataRow[] oRow = null;
			DataTable dtSelected = new System.Data.DataTable();
			try
			{
				dtSelected = ((System.Data.DataView)xtlActiveChecklist.DataSource).ToTable().Clone();
				foreach (TreeListNode row2 in xtlActiveChecklist.Selection)
					dtSelected.ImportRow(((DataView)row2.TreeList.DataSource).ToTable().Rows[row2.Id]);
				for (int i = 0; i < dtSelected.Rows.Count; i++)
				{
					iID = System.Convert.ToInt32(dtSelected.Rows[i]["CHECKLIST_ITEM_ID"].ToString());
					if (bAllowMultipleChkList)
					{
						oRow = null;
						oRow = oDsActive.Tables[1].Select("CHECKLIST_ITEM_ID =" + iID + " OR PARENT_ITEM_ID =" + iID + "");
						if (oRow != null && oRow.Length > 0)
						{
							for (int i1 = 0; i1 < oRow.Length; i1++)
							{
								oRow[i1]["ITEM_REMARKS"] = sComments;
								FindChildrenOfSelectedTask(oTools.ConvertToInt(oRow[i1]["CHECKLIST_ITEM_ID"].ToString()), sComments, true);
							}
						}
					}
					else
					{
						oRow = null;
						oRow = oDsActive.Tables[1].Select("CHECKLIST_ITEM_ID =" + iID + "");
						if (oRow != null && oRow.Length > 0)
						{
							oRow[0]["ITEM_REMARKS"] = sComments;
						}

					}
				}


				// As in tsbCheckUncheck_Click, accepting changes does not stop Save from posting
				// the new remarks, since it reads current values.
				oDsActive.Tables[1].AcceptChanges();

			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Opens the checklist picker for this object with the current assignments, then reloads
		/// the assigned tab whatever the picker returns.
		/// </summary>
		private void tsbAssignChecklist_Click(object sender, EventArgs e)
		{
			string sErr = string.Empty;

			try
			{
				Functions oFunctions = new Functions(ref oTools);
				oFunctions.Select_CheckList(iUObjectType, iUObjectID, oDsAssign, ref sErr);
				FillValues(1);
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Removes a manual checklist assignment. Only the first selected node counts, and it must
		/// be ITEM_TYPE 1 with ASSIGN_TYPE 1. Its CHECKLIST_ASSIGN_ID comes from assignment table 0
		/// by CHECKLIST_ID and is posted with header OPERATION_ID 6. A successful response reloads
		/// the tab; there is no confirmation prompt or success message, and a non-positive id does
		/// nothing.
		/// </summary>
		private void tsbRemoveChecklist_Click(object sender, EventArgs e)
		{
			int iChklId = -1;
			int iChkAssignId = -1;
			int iManualAssign = -1;
			int iItemType = -1;
			DataRow[] drrows = null;

			Nucleus_GateWay.CheckList.ChecklistTransactionRequest checkListTransactionRequest = new Nucleus_GateWay.CheckList.ChecklistTransactionRequest();
			Nucleus_GateWay.Utilities.ProcessResponse checklistTransactionResponse = new Nucleus_GateWay.Utilities.ProcessResponse();
			Nucleus_GateWay.CheckList.ChecklistTransaction checklistTransaction = new Nucleus_GateWay.CheckList.ChecklistTransaction();

			Nucleus_GateWay.cWebAPI oWebAPI = new Nucleus_GateWay.cWebAPI(ref oTools);
			try
			{
				if (xtlAssignChecklist.Selection.Count == 0)
				{
					throw new System.Exception("Please select any checklist.");
				}
				// The ids are read by field name from the first selected node; an empty value
				// makes Convert.ToInt32 throw, and the catch reports it.
				iChklId = Convert.ToInt32((xtlAssignChecklist.Selection[0])["CHECKLIST_ID"].ToString());
				iManualAssign = Convert.ToInt32((xtlAssignChecklist.Selection[0])["ASSIGN_TYPE"].ToString());
				iItemType = Convert.ToInt32((xtlAssignChecklist.Selection[0])["ITEM_TYPE"].ToString());
				if (iItemType == 1 && iManualAssign == 1)
				{
					if (iChklId > 0)
					{
						if (oDsAssign != null && oDsAssign.Tables.Count > 0 && oDsAssign.Tables[0].Rows.Count > 0)
						{
							checkListTransactionRequest.Token = oTools.sToken;
							checkListTransactionRequest.checklistTransaction = new List<Nucleus_GateWay.CheckList.ChecklistTransaction>();
							drrows = null;
							drrows = oDsAssign.Tables[0].Select("CHECKLIST_ID = " + iChklId + "");
							if (drrows != null && drrows.Length > 0)
							{
								iChkAssignId = Convert.ToInt32(drrows[0]["CHECKLIST_ASSIGN_ID"].ToString());

								checklistTransaction.PROCESS_ID = 1;
								checklistTransaction.checklistTransactionHeader = new Nucleus_GateWay.CheckList.ChecklistTransactionHeader();
								checklistTransaction.checklistTransactionHeader.OPERATION_ID = 6;
								checklistTransaction.checklistTransactionHeader.CHECKLIST_ASSIGN_ID = iChkAssignId;
								checklistTransaction.checklistTransactionHeader.CHECKLIST_ID = iChklId;
								checkListTransactionRequest.checklistTransaction.Add(new Nucleus_GateWay.CheckList.ChecklistTransaction
								{
									PROCESS_ID = checklistTransaction.PROCESS_ID,
									checklistTransactionHeader = checklistTransaction.checklistTransactionHeader
								});
							}
						}

						checklistTransactionResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistTransactionRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/ManageManualChecklistAssignment", checkListTransactionRequest);
						// Same expired-session retry as in Save.
						if (checklistTransactionResponse != null && checklistTransactionResponse.Token.ToString().Length == 0)
						{
							string token = string.Empty;
							if (oTools.Relogin(ref token) == 1)
							{
								checkListTransactionRequest.Token = oTools.sToken;
								checklistTransactionResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistTransactionRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/ManageManualChecklistAssignment", checkListTransactionRequest);
							}
						}
						if (checklistTransactionResponse != null && checklistTransactionResponse.ProcessDetails[0].ProcessStatus == (int)NucleusEnumerators.ReturnCode_Nucleus.Success)
						{
							FillValues(1);
						}
					}
				}
				else
					 throw new System.ApplicationException("Please select a manually added checklist.");
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Adds a manual checkpoint under the first selected node, which must not be ITEM_TYPE 0, a
		/// checkpoint itself. The typed text goes out as MANUAL_ITEM_DESCRIPTION in one detail with
		/// OPERATION_ID 12, using the node's CHECKLIST_ITEM_ID as both item and parent id together
		/// with its CHECKLIST_ASSIGN_ID. Success shows a message and reloads the tab.
		/// </summary>
		private void tsbAddCheckpoint_Click(object sender, EventArgs e)
		{
			string sNewText = string.Empty;
			string sFullText = string.Empty;
			int iChklId = -1;
			int iChklItemId = -1;
			int iChkAssignId = -1;
			int iItemType = -1;
			int iParentId = -1;

			Nucleus_GateWay.CheckList.ChecklistTransactionRequest checkListTransactionRequest = new Nucleus_GateWay.CheckList.ChecklistTransactionRequest();
			Nucleus_GateWay.Utilities.ProcessResponse checklistTransactionResponse = new Nucleus_GateWay.Utilities.ProcessResponse();
			Nucleus_GateWay.CheckList.ChecklistTransaction checklistTransaction = new Nucleus_GateWay.CheckList.ChecklistTransaction();
			Nucleus_GateWay.CheckList.ChecklistTransactionDetail checklistTransactionDetailNew = null;

			Nucleus_GateWay.cWebAPI oWebAPI = new Nucleus_GateWay.cWebAPI(ref oTools);
			try
			{
				if (xtlAssignChecklist.Selection.Count == 0)
				{
					throw new System.Exception("Please select any checklist.");
				}
				iChklId = Convert.ToInt32((xtlAssignChecklist.Selection[0])["CHECKLIST_ID"].ToString());
				iChklItemId = Convert.ToInt32((xtlAssignChecklist.Selection[0])["CHECKLIST_ITEM_ID"].ToString());
				iChkAssignId = Convert.ToInt32((xtlAssignChecklist.Selection[0])["CHECKLIST_ASSIGN_ID"].ToString());

				if ((xtlAssignChecklist.Selection[0])["PARENT_ITEM_ID"].ToString().Length > 0)
					iParentId = Convert.ToInt32((xtlAssignChecklist.Selection[0])["PARENT_ITEM_ID"].ToString());
				else
					iParentId = Convert.ToInt32((xtlAssignChecklist.Selection[0])["CHECKLIST_ID"].ToString());

				iItemType = Convert.ToInt32((xtlAssignChecklist.Selection[0])["ITEM_TYPE"].ToString());
				if (iItemType == 0)//If its a category...Calling data entry screen
					throw new System.ApplicationException("Please select a checklist/checkgroup for adding checkpoint.");

				// A cancelled dialog or empty text ends the handler without posting anything.
				if (oTools.oIShowObj.AddComments(ref sNewText, ref sFullText, true, false) == 1)
				{
					if (sNewText != string.Empty)
					{
						// A node without a positive CHECKLIST_ID raises the message below instead
						// of posting.
						if (iChklId > 0)
						{
							checkListTransactionRequest.checklistTransaction = new List<Nucleus_GateWay.CheckList.ChecklistTransaction>();
							if (oDsAssign != null && oDsAssign.Tables.Count > 0 && oDsAssign.Tables[0].Rows.Count > 0)
							{
								checkListTransactionRequest.Token = oTools.sToken;
								checklistTransaction.checklistTransactionDetails = new List<Nucleus_GateWay.CheckList.ChecklistTransactionDetail>();
								checklistTransaction.PROCESS_ID = 1;
								checklistTransactionDetailNew = new Nucleus_GateWay.CheckList.ChecklistTransactionDetail();
								checklistTransactionDetailNew.OPERATION_ID = 12;
								checklistTransactionDetailNew.PARENT_ITEM_ID = iChklItemId;
								checklistTransactionDetailNew.CHECKLIST_ITEM_ID = iChklItemId;
								checklistTransactionDetailNew.CHECKLIST_ASSIGN_ID = iChkAssignId;
								checklistTransactionDetailNew.MANUAL_ITEM_DESCRIPTION = sNewText;

								checklistTransaction.checklistTransactionDetails.Add(checklistTransactionDetailNew);
								checkListTransactionRequest.checklistTransaction.Add(new Nucleus_GateWay.CheckList.ChecklistTransaction
								{
									PROCESS_ID = checklistTransaction.PROCESS_ID,
									checklistTransactionDetails = checklistTransaction.checklistTransactionDetails
								});
							}

							checklistTransactionResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistTransactionRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/ManageManualCheckPointAssignment", checkListTransactionRequest);
							if (checklistTransactionResponse != null && checklistTransactionResponse.Token.ToString().Length == 0)
							{
								string token = string.Empty;
								if (oTools.Relogin(ref token) == 1)
								{
									checkListTransactionRequest.Token = oTools.sToken;
									checklistTransactionResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistTransactionRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/ManageManualCheckPointAssignment", checkListTransactionRequest);
								}
							}
							if (checklistTransactionResponse != null && checklistTransactionResponse.ProcessDetails[0].ProcessStatus == (int)NucleusEnumerators.ReturnCode_Nucleus.Success)
							{
								System.Windows.Forms.MessageBox.Show("Checkpoint added successfully.", oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
								FillValues(1);
							}
						}
						else
							throw new System.ApplicationException("Please select checklist to add the checkpoint.");
					}
				}
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Edits a manual checkpoint: the first selected node must be ITEM_TYPE 0 with IS_MANUAL 1.
		/// The dialog opens with the current description, and the new text is posted with
		/// OPERATION_ID 13 for that item and assignment; empty text or a cancelled dialog sends
		/// nothing.
		/// </summary>
		private void tsbEditCheckpoint_Click(object sender, EventArgs e)
		{
			int iChklItemId = -1;
			int iItemType = -1;
			int iManualAssign = -1;
			int iChklId = -1;
			int iChkAssignId = -1;
			string sNewText = string.Empty;
			string sFullText = string.Empty;
			int iParentId = -1;

			Nucleus_GateWay.CheckList.ChecklistTransactionRequest checkListTransactionRequest = new Nucleus_GateWay.CheckList.ChecklistTransactionRequest();
			Nucleus_GateWay.Utilities.ProcessResponse checklistTransactionResponse = new Nucleus_GateWay.Utilities.ProcessResponse();
			Nucleus_GateWay.CheckList.ChecklistTransaction checklistTransaction = new Nucleus_GateWay.CheckList.ChecklistTransaction();
			Nucleus_GateWay.CheckList.ChecklistTransactionDetail checklistTransactionDetailNew = null;

			Nucleus_GateWay.cWebAPI oWebAPI = new Nucleus_GateWay.cWebAPI(ref oTools);
			try
			{
				if (xtlAssignChecklist.Selection.Count == 0)
				{
					throw new System.Exception("Please select any manually added checkpoint.");
				}
				iItemType = Convert.ToInt32((xtlAssignChecklist.Selection[0])["ITEM_TYPE"].ToString());
				iManualAssign = Convert.ToInt32((xtlAssignChecklist.Selection[0])["IS_MANUAL"].ToString());
				if (iItemType == 0 && iManualAssign == 1)
				{
					sNewText = ((xtlAssignChecklist.Selection[0])["ITEM_DESCRIPTION"]).ToString();
					iChklId = System.Convert.ToInt32(((xtlAssignChecklist.Selection[0])["CHECKLIST_ID"]).ToString());
					iChklItemId = System.Convert.ToInt32(((xtlAssignChecklist.Selection[0])["CHECKLIST_ITEM_ID"]).ToString());
					iChkAssignId = System.Convert.ToInt32(((xtlAssignChecklist.Selection[0])["CHECKLIST_ASSIGN_ID"]).ToString());
					iParentId = System.Convert.ToInt32(((xtlAssignChecklist.Selection[0])["PARENT_ITEM_ID"]).ToString());
					if (oTools.oIShowObj.AddComments(ref sNewText, ref sFullText, true, false) == 1)
					{
						if (sNewText != string.Empty)
						{
							if (iChklId > 0)
							{
								checkListTransactionRequest.checklistTransaction = new List<Nucleus_GateWay.CheckList.ChecklistTransaction>();
								if (oDsAssign != null && oDsAssign.Tables.Count > 0 && oDsAssign.Tables[0].Rows.Count > 0)
								{
									checkListTransactionRequest.Token = oTools.sToken;
									checklistTransaction.checklistTransactionDetails = new List<Nucleus_GateWay.CheckList.ChecklistTransactionDetail>();
									checklistTransaction.PROCESS_ID = 1;
									checklistTransactionDetailNew = new Nucleus_GateWay.CheckList.ChecklistTransactionDetail();
									checklistTransactionDetailNew.OPERATION_ID = 13;
									checklistTransactionDetailNew.PARENT_ITEM_ID = iChklItemId;
									checklistTransactionDetailNew.CHECKLIST_ITEM_ID = iChklItemId;
									checklistTransactionDetailNew.CHECKLIST_ASSIGN_ID = iChkAssignId;
									checklistTransactionDetailNew.MANUAL_ITEM_DESCRIPTION = sNewText;

									checklistTransaction.checklistTransactionDetails.Add(checklistTransactionDetailNew);
									checkListTransactionRequest.checklistTransaction.Add(new Nucleus_GateWay.CheckList.ChecklistTransaction
									{
										PROCESS_ID = checklistTransaction.PROCESS_ID,
										checklistTransactionDetails = checklistTransaction.checklistTransactionDetails
									});
								}

								checklistTransactionResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistTransactionRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/ManageManualCheckPointAssignment", checkListTransactionRequest);
								if (checklistTransactionResponse != null && checklistTransactionResponse.Token.ToString().Length == 0)
								{
									string token = string.Empty;
									if (oTools.Relogin(ref token) == 1)
									{
										checkListTransactionRequest.Token = oTools.sToken;
										checklistTransactionResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistTransactionRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/ManageManualCheckPointAssignment", checkListTransactionRequest);
									}
								}
								if (checklistTransactionResponse != null && checklistTransactionResponse.ProcessDetails[0].ProcessStatus == (int)NucleusEnumerators.ReturnCode_Nucleus.Success)
								{
									System.Windows.Forms.MessageBox.Show("Manual checkpoint updated successfully.", oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
									FillValues(1);
								}
							}
						}
					}
				}
				else
					 throw new System.ApplicationException("Please select a manually added checkpoint.");
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Removes a manual checkpoint (ITEM_TYPE 0, IS_MANUAL 1) by posting OPERATION_ID 14 with
		/// its item and assignment ids, without a confirmation prompt. The inner try reports every
		/// failure from the selection onwards, so the outer catch only sees errors raised while
		/// building the request objects.
		/// </summary>
		private void tsbRemoveCheckpoint_Click(object sender, EventArgs e)
		{
			try
			{
				int iChklId = -1;
				int iChklItemId = -1;
				int iChkAssignId = -1;
				int iParentId = -1;
				int iItemType = -1;
				int iManualAssign = -1;

				Nucleus_GateWay.CheckList.ChecklistTransactionRequest checkListTransactionRequest = new Nucleus_GateWay.CheckList.ChecklistTransactionRequest();
				Nucleus_GateWay.Utilities.ProcessResponse checklistTransactionResponse = new Nucleus_GateWay.Utilities.ProcessResponse();
				Nucleus_GateWay.CheckList.ChecklistTransaction checklistTransaction = new Nucleus_GateWay.CheckList.ChecklistTransaction();
				Nucleus_GateWay.CheckList.ChecklistTransactionDetail checklistTransactionDetailNew = null;

				Nucleus_GateWay.cWebAPI oWebAPI = new Nucleus_GateWay.cWebAPI(ref oTools);
				try
				{
					if (xtlAssignChecklist.Selection.Count == 0)
					{
						throw new System.Exception("Please select any manually added checkpoint.");
					}
					iItemType = Convert.ToInt32((xtlAssignChecklist.Selection[0])["ITEM_TYPE"].ToString());
					iManualAssign = Convert.ToInt32((xtlAssignChecklist.Selection[0])["IS_MANUAL"].ToString());
					if (iItemType == 0 && iManualAssign == 1)
					{
						iChklId = Convert.ToInt32((xtlAssignChecklist.Selection[0])["CHECKLIST_ID"].ToString());
						iChklItemId = Convert.ToInt32((xtlAssignChecklist.Selection[0])["CHECKLIST_ITEM_ID"].ToString());
						iChkAssignId = Convert.ToInt32((xtlAssignChecklist.Selection[0])["CHECKLIST_ASSIGN_ID"].ToString());
						iParentId = Convert.ToInt32((xtlAssignChecklist.Selection[0])["PARENT_ITEM_ID"].ToString());
						if (iChklId > 0)
						{
							checkListTransactionRequest.checklistTransaction = new List<Nucleus_GateWay.CheckList.ChecklistTransaction>();
							if (oDsAssign != null && oDsAssign.Tables.Count > 0 && oDsAssign.Tables[0].Rows.Count > 0)
							{
								checkListTransactionRequest.Token = oTools.sToken;
								checklistTransaction.checklistTransactionDetails = new List<Nucleus_GateWay.CheckList.ChecklistTransactionDetail>();
								checklistTransaction.PROCESS_ID = 1;
								checklistTransactionDetailNew = new Nucleus_GateWay.CheckList.ChecklistTransactionDetail();
								checklistTransactionDetailNew.OPERATION_ID = 14;
								checklistTransactionDetailNew.CHECKLIST_ITEM_ID = iChklItemId;
								checklistTransactionDetailNew.CHECKLIST_ASSIGN_ID = iChkAssignId;

								checklistTransaction.checklistTransactionDetails.Add(checklistTransactionDetailNew);
								checkListTransactionRequest.checklistTransaction.Add(new Nucleus_GateWay.CheckList.ChecklistTransaction
								{
									PROCESS_ID = checklistTransaction.PROCESS_ID,
									checklistTransactionDetails = checklistTransaction.checklistTransactionDetails
								});
							}

							checklistTransactionResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistTransactionRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/ManageManualCheckPointAssignment", checkListTransactionRequest);
							if (checklistTransactionResponse != null && checklistTransactionResponse.Token.ToString().Length == 0)
							{
								string token = string.Empty;
								if (oTools.Relogin(ref token) == 1)
								{
									checkListTransactionRequest.Token = oTools.sToken;
									checklistTransactionResponse = oWebAPI.Post<Nucleus_GateWay.CheckList.ChecklistTransactionRequest, Nucleus_GateWay.Utilities.ProcessResponse>("CheckList/ManageManualCheckPointAssignment", checkListTransactionRequest);
								}
							}
							// Only ProcessDetails[0] is read; success shows a message and reloads
							// the tab, and any other response passes without a message.
							if (checklistTransactionResponse != null && checklistTransactionResponse.ProcessDetails[0].ProcessStatus == (int)NucleusEnumerators.ReturnCode_Nucleus.Success)
							{
								System.Windows.Forms.MessageBox.Show(" Manual checkpoint removed successfully.", oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
								FillValues(1);
							}
						}

					}
					else
						 throw new System.ApplicationException("Please select a manually added checkpoint.");
				}
				catch (System.Exception error)
				{
					try
					{
						oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
					}
					catch { }

					if (error.Message.ToString().Trim().Length > 0)
						System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void tsbAssignExpandAll_Click(object sender, EventArgs e)
		{
			try
			{
				xtlAssignChecklist.ExpandAll();
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void tsbAssignCollapseAll_Click(object sender, EventArgs e)
		{
			try
			{
				xtlAssignChecklist.CollapseAll();
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// A remark typed into a cell is passed on to UpdateRemarks, so it is also written to every
		/// selected row and, where allowed, to their descendants.
		/// </summary>
		private void xtlActiveChecklist_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
		{
			try
			{
				if (xtlActiveChecklist.FocusedColumn.FieldName == "ITEM_REMARKS")
				{
					UpdateRemarks((e.Value).ToString());
				}
			}
			catch (System.Exception error)
			{
				try
				{
					oTools.ErrorLog(error.ToString(), error.Message, MethodBase.GetCurrentMethod().Name, this.Name, this.GetType().Namespace);
				}
				catch { }

				if (error.Message.ToString().Trim().Length > 0)
					System.Windows.Forms.MessageBox.Show(error.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Runs when grdUsers is rebound. It takes the first selected row of the focused view, not
		/// the focused row, and filters the completed tree to that row's CHECKLIST_TRIGGER_ID, as
		/// gvUsers_FocusedRowChanged does. With nothing selected, or with the invalid row handle
		/// int.MinValue, the tree keeps its previous binding.
		/// </summary>
		private void gvUsers_DataSourceChanged(object sender, EventArgs e)
		{
			DataRow oRow = null;
			int CHECKLIST_TRIGGER_ID = -1;
			try
			{
				if ((grdUsers.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView).SelectedRowsCount > 0)
				{
					int[] rows = (grdUsers.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView).GetSelectedRows();
					if (rows.Length > 0 && rows[0] != int.MinValue)
					{
						oRow = (grdUsers.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView).GetDataRow(rows[0]);
					}
				}
				if (oRow != null)
				{
					if (oRow != null) Int32.TryParse(oRow["CHECKLIST_TRIGGER_ID"].ToString(), out CHECKLIST_TRIGGER_ID);

					if (oDsComplete != null && oDsComplete.Tables.Count > 0 && oDsComplete.Tables[1].Rows.Count > 0)
					{
						oDsComplete.Tables[1].DefaultView.RowFilter = "CHECKLIST_TRIGGER_ID =" + CHECKLIST_TRIGGER_ID + "";

						xtlCompletedChecklist.DataSource = oDsComplete.Tables[1].DefaultView;
						xtlCompletedChecklist.KeyFieldName = "CHECKLIST_ITEM_ID";
						xtlCompletedChecklist.ParentFieldName = "PARENT_ITEM_ID";

					}
				}

			}
			catch (System.Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message.ToString(), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "FillValues", this.Name, "CheckList");
				}
				catch { }
			}
		}

		private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
		{

		}

		private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// Releases the designer components container together with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout. Besides placing controls, it wires each handler above to its
		/// event, so a handler runs only if it is attached here. It also sets the column field
		/// names (ITEM_STATUS, ITEM_REMARKS, SL_NO, CLOSED_ON and others) that the filters and
		/// handlers rely on.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckPointUpdations));
			this.ttDocument = new System.Windows.Forms.ToolTip();
			this.btnView = new System.Windows.Forms.Button();
			this.tpCompletedChecklists = new System.Windows.Forms.TabPage();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.splitContainer4 = new System.Windows.Forms.SplitContainer();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.grdIterations = new DevExpress.XtraGrid.GridControl();
			this.gvIterations = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.rpiDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.grdUsers = new DevExpress.XtraGrid.GridControl();
			this.gvUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gcLoginName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcUserName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.rpiStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.xtlCompletedChecklist = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.rpiStatus_comp = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
			this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCompleteCollapseAll = new System.Windows.Forms.Button();
			this.btnCompleteExpandAll = new System.Windows.Forms.Button();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.cmbRev = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cmbStage = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tpActiveChecklists = new System.Windows.Forms.TabPage();
			this.ActivePanel = new System.Windows.Forms.Panel();
			this.pnlActive = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.xtlActiveChecklist = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tcStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.rpstatus = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.tcDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.rpiMemoExEditActive = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
			this.tcReference = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tcRemarks = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tsActiveCheckList = new System.Windows.Forms.ToolStrip();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.tsbSave_Close = new System.Windows.Forms.ToolStripButton();
			this.tsbCheckUncheck = new System.Windows.Forms.ToolStripButton();
			this.tsbUpdateRemarks = new System.Windows.Forms.ToolStripButton();
			this.tsbExpandAll = new System.Windows.Forms.ToolStripButton();
			this.tsbCollapseAll = new System.Windows.Forms.ToolStripButton();
			this.miniToolStrip = new System.Windows.Forms.ToolStrip();
			this.tbChecklists = new System.Windows.Forms.TabControl();
			this.tpAssignedChecklists = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.xtlAssignChecklist = new DevExpress.XtraTreeList.TreeList();
			this.tlcCHKid = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcCheckList = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.rpiMemoExEditAssign = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
			this.tlcMAnual = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.rpiManual = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.rimeText = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.rpiMemo1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.tsAssignChecklist = new System.Windows.Forms.ToolStrip();
			this.tsbAssignChecklist = new System.Windows.Forms.ToolStripButton();
			this.tsbRemoveChecklist = new System.Windows.Forms.ToolStripButton();
			this.tsbAddCheckpoint = new System.Windows.Forms.ToolStripButton();
			this.tsbEditCheckpoint = new System.Windows.Forms.ToolStripButton();
			this.tsbRemoveCheckpoint = new System.Windows.Forms.ToolStripButton();
			this.tsbAssignExpandAll = new System.Windows.Forms.ToolStripButton();
			this.tsbAssignCollapseAll = new System.Windows.Forms.ToolStripButton();
			this.MainPanel = new System.Windows.Forms.Panel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.panel4 = new System.Windows.Forms.Panel();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.tpCompletedChecklists.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
			this.splitContainer4.Panel1.SuspendLayout();
			this.splitContainer4.Panel2.SuspendLayout();
			this.splitContainer4.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdIterations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvIterations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiDate.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdUsers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvUsers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtlCompletedChecklist)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiStatus_comp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
			this.panel1.SuspendLayout();
			this.tpActiveChecklists.SuspendLayout();
			this.ActivePanel.SuspendLayout();
			this.pnlActive.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlActiveChecklist)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rpstatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiMemoExEditActive)).BeginInit();
			this.tsActiveCheckList.SuspendLayout();
			this.tbChecklists.SuspendLayout();
			this.tpAssignedChecklists.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlAssignChecklist)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiMemoExEditAssign)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiManual)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rimeText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiMemo1)).BeginInit();
			this.tsAssignChecklist.SuspendLayout();
			this.MainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnView
			// 
			resources.ApplyResources(this.btnView, "btnView");
			this.btnView.Name = "btnView";
			this.ttDocument.SetToolTip(this.btnView, resources.GetString("btnView.ToolTip"));
			this.btnView.UseVisualStyleBackColor = true;
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// tpCompletedChecklists
			// 
			this.tpCompletedChecklists.Controls.Add(this.splitContainer3);
			this.tpCompletedChecklists.Controls.Add(this.panel1);
			resources.ApplyResources(this.tpCompletedChecklists, "tpCompletedChecklists");
			this.tpCompletedChecklists.Name = "tpCompletedChecklists";
			this.tpCompletedChecklists.UseVisualStyleBackColor = true;
			// 
			// splitContainer3
			// 
			resources.ApplyResources(this.splitContainer3, "splitContainer3");
			this.splitContainer3.Name = "splitContainer3";
			this.splitContainer3.Panel1.Controls.Add(this.splitContainer4);
			this.splitContainer3.Panel2.Controls.Add(this.splitContainer1);
			// 
			// splitContainer4
			// 
			resources.ApplyResources(this.splitContainer4, "splitContainer4");
			this.splitContainer4.Name = "splitContainer4";
			this.splitContainer4.Panel1.Controls.Add(this.groupBox1);
			this.splitContainer4.Panel2.Controls.Add(this.groupBox2);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.grdIterations);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// grdIterations
			// 
			resources.ApplyResources(this.grdIterations, "grdIterations");
			this.grdIterations.MainView = this.gvIterations;
			this.grdIterations.Name = "grdIterations";
			this.grdIterations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemSpinEdit2,
			this.rpiDate});
			this.grdIterations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvIterations});
			// 
			// gvIterations
			// 
			this.gvIterations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn1,
			this.gridColumn2});
			this.gvIterations.GridControl = this.grdIterations;
			this.gvIterations.Name = "gvIterations";
			this.gvIterations.OptionsView.ColumnAutoWidth = false;
			this.gvIterations.OptionsView.ShowGroupPanel = false;
			this.gvIterations.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvIterations_FocusedRowChanged);
			// 
			// gridColumn1
			// 
			resources.ApplyResources(this.gridColumn1, "gridColumn1");
			this.gridColumn1.FieldName = "SL_NO";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.OptionsColumn.AllowEdit = false;
			this.gridColumn1.OptionsColumn.AllowMove = false;
			// 
			// gridColumn2
			// 
			resources.ApplyResources(this.gridColumn2, "gridColumn2");
			this.gridColumn2.ColumnEdit = this.rpiDate;
			this.gridColumn2.FieldName = "CLOSED_ON";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.OptionsColumn.AllowEdit = false;
			this.gridColumn2.OptionsColumn.AllowMove = false;
			// 
			// rpiDate
			// 
			resources.ApplyResources(this.rpiDate, "rpiDate");
			this.rpiDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiDate.Buttons"))))});
			this.rpiDate.Mask.EditMask = resources.GetString("rpiDate.Mask.EditMask");
			this.rpiDate.Name = "rpiDate";
			this.rpiDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			// 
			// repositoryItemSpinEdit2
			// 
			resources.ApplyResources(this.repositoryItemSpinEdit2, "repositoryItemSpinEdit2");
			this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemSpinEdit2.Mask.EditMask = resources.GetString("repositoryItemSpinEdit2.Mask.EditMask");
			this.repositoryItemSpinEdit2.MaxLength = 3;
			this.repositoryItemSpinEdit2.MaxValue = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.grdUsers);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// grdUsers
			// 
			resources.ApplyResources(this.grdUsers, "grdUsers");
			this.grdUsers.MainView = this.gvUsers;
			this.grdUsers.Name = "grdUsers";
			this.grdUsers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemSpinEdit1,
			this.rpiStatus});
			this.grdUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvUsers,
			this.gridView2});
			this.grdUsers.Validating += new System.ComponentModel.CancelEventHandler(this.grdUsers_Validating);
			// 
			// gvUsers
			// 
			this.gvUsers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gcLoginName,
			this.gcUserName,
			this.gridColumn3,
			this.gridColumn4,
			this.gridColumn5});
			this.gvUsers.GridControl = this.grdUsers;
			this.gvUsers.Name = "gvUsers";
			this.gvUsers.OptionsView.ShowGroupPanel = false;
			this.gvUsers.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvUsers_SelectionChanged);
			this.gvUsers.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvUsers_FocusedRowChanged);
			this.gvUsers.DataSourceChanged += new System.EventHandler(this.gvUsers_DataSourceChanged);
			// 
			// gcLoginName
			// 
			resources.ApplyResources(this.gcLoginName, "gcLoginName");
			this.gcLoginName.FieldName = "SL_NO";
			this.gcLoginName.Name = "gcLoginName";
			this.gcLoginName.OptionsColumn.AllowEdit = false;
			this.gcLoginName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gcLoginName.OptionsColumn.AllowMove = false;
			// 
			// gcUserName
			// 
			resources.ApplyResources(this.gcUserName, "gcUserName");
			this.gcUserName.FieldName = "ITEM_DESCRIPTION";
			this.gcUserName.Name = "gcUserName";
			this.gcUserName.OptionsColumn.AllowEdit = false;
			this.gcUserName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gcUserName.OptionsColumn.AllowMove = false;
			// 
			// gridColumn3
			// 
			resources.ApplyResources(this.gridColumn3, "gridColumn3");
			this.gridColumn3.ColumnEdit = this.rpiStatus;
			this.gridColumn3.FieldName = "CHECKLIST_STATUS";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.OptionsColumn.AllowEdit = false;
			this.gridColumn3.OptionsColumn.AllowMove = false;
			this.gridColumn3.OptionsColumn.ReadOnly = true;
			// 
			// rpiStatus
			// 
			resources.ApplyResources(this.rpiStatus, "rpiStatus");
			this.rpiStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiStatus.Buttons"))))});
			this.rpiStatus.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiStatus.Items"), resources.GetObject("rpiStatus.Items1"), ((int)(resources.GetObject("rpiStatus.Items2"))))});
			this.rpiStatus.Name = "rpiStatus";
			// 
			// gridColumn4
			// 
			resources.ApplyResources(this.gridColumn4, "gridColumn4");
			this.gridColumn4.FieldName = "CLOSED_USER_NAME";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.OptionsColumn.AllowEdit = false;
			this.gridColumn4.OptionsColumn.AllowMove = false;
			this.gridColumn4.OptionsColumn.ReadOnly = true;
			// 
			// gridColumn5
			// 
			resources.ApplyResources(this.gridColumn5, "gridColumn5");
			this.gridColumn5.Name = "gridColumn5";
			this.gridColumn5.OptionsColumn.AllowMove = false;
			// 
			// repositoryItemSpinEdit1
			// 
			resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
			this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemSpinEdit1.Mask.EditMask = resources.GetString("repositoryItemSpinEdit1.Mask.EditMask");
			this.repositoryItemSpinEdit1.MaxLength = 3;
			this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			// 
			// gridView2
			// 
			this.gridView2.GridControl = this.grdUsers;
			this.gridView2.Name = "gridView2";
			// 
			// xtlCompletedChecklist
			// 
			this.xtlCompletedChecklist.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.treeListColumn1,
			this.treeListColumn6,
			this.treeListColumn2,
			this.treeListColumn3});
			resources.ApplyResources(this.xtlCompletedChecklist, "xtlCompletedChecklist");
			this.xtlCompletedChecklist.KeyFieldName = "";
			this.xtlCompletedChecklist.Name = "xtlCompletedChecklist";
			this.xtlCompletedChecklist.OptionsBehavior.AutoChangeParent = false;
			this.xtlCompletedChecklist.OptionsBehavior.Editable = false;
			this.xtlCompletedChecklist.OptionsBehavior.PopulateServiceColumns = true;
			this.xtlCompletedChecklist.OptionsMenu.EnableFooterMenu = false;
			this.xtlCompletedChecklist.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlCompletedChecklist.ParentFieldName = "";
			this.xtlCompletedChecklist.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemMemoEdit1,
			this.repositoryItemMemoExEdit1,
			this.repositoryItemMemoEdit2,
			this.rpiStatus_comp});
			this.xtlCompletedChecklist.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlCompletedChecklist_FocusedNodeChanged);
			this.xtlCompletedChecklist.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.xtlCompletedChecklist_ShowingEditor);
			// 
			// treeListColumn1
			// 
			resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
			this.treeListColumn1.FieldName = "CHECKLIST_ID";
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// treeListColumn6
			// 
			resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
			this.treeListColumn6.ColumnEdit = this.rpiStatus_comp;
			this.treeListColumn6.FieldName = "ITEM_STATUS";
			this.treeListColumn6.Name = "treeListColumn6";
			this.treeListColumn6.OptionsColumn.AllowMove = false;
			// 
			// rpiStatus_comp
			// 
			resources.ApplyResources(this.rpiStatus_comp, "rpiStatus_comp");
			this.rpiStatus_comp.Name = "rpiStatus_comp";
			this.rpiStatus_comp.ValueChecked = 1;
			this.rpiStatus_comp.ValueUnchecked = 0;
			// 
			// treeListColumn2
			// 
			resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
			this.treeListColumn2.FieldName = "ITEM_DESCRIPTION";
			this.treeListColumn2.Name = "treeListColumn2";
			this.treeListColumn2.OptionsColumn.AllowMove = false;
			this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.treeListColumn2.OptionsColumn.ReadOnly = true;
			// 
			// treeListColumn3
			// 
			resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
			this.treeListColumn3.FieldName = "ITEM_REMARKS";
			this.treeListColumn3.Name = "treeListColumn3";
			this.treeListColumn3.OptionsColumn.AllowMove = false;
			// 
			// repositoryItemMemoEdit1
			// 
			this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
			// 
			// repositoryItemMemoExEdit1
			// 
			resources.ApplyResources(this.repositoryItemMemoExEdit1, "repositoryItemMemoExEdit1");
			this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit1.Buttons"))))});
			this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
			this.repositoryItemMemoExEdit1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.repositoryItemMemoExEdit1.ShowIcon = false;
			// 
			// repositoryItemMemoEdit2
			// 
			this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.checkBox1);
			this.panel1.Controls.Add(this.cmbRev);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.cmbStage);
			this.panel1.Controls.Add(this.btnView);
			this.panel1.Controls.Add(this.label8);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnCompleteCollapseAll
			// 
			resources.ApplyResources(this.btnCompleteCollapseAll, "btnCompleteCollapseAll");
			this.btnCompleteCollapseAll.Name = "btnCompleteCollapseAll";
			this.btnCompleteCollapseAll.UseVisualStyleBackColor = true;
			this.btnCompleteCollapseAll.Click += new System.EventHandler(this.btnCompleteCollapseAll_Click);
			// 
			// btnCompleteExpandAll
			// 
			resources.ApplyResources(this.btnCompleteExpandAll, "btnCompleteExpandAll");
			this.btnCompleteExpandAll.Name = "btnCompleteExpandAll";
			this.btnCompleteExpandAll.UseVisualStyleBackColor = true;
			this.btnCompleteExpandAll.Click += new System.EventHandler(this.btnCompleteExpandAll_Click);
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// cmbRev
			// 
			this.cmbRev.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRev.FormattingEnabled = true;
			resources.ApplyResources(this.cmbRev, "cmbRev");
			this.cmbRev.Name = "cmbRev";
			this.cmbRev.SelectedValueChanged += new System.EventHandler(this.cmbRev_SelectedValueChanged);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// cmbStage
			// 
			this.cmbStage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStage.FormattingEnabled = true;
			resources.ApplyResources(this.cmbStage, "cmbStage");
			this.cmbStage.Name = "cmbStage";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// tpActiveChecklists
			// 
			this.tpActiveChecklists.Controls.Add(this.ActivePanel);
			resources.ApplyResources(this.tpActiveChecklists, "tpActiveChecklists");
			this.tpActiveChecklists.Name = "tpActiveChecklists";
			this.tpActiveChecklists.UseVisualStyleBackColor = true;
			// 
			// ActivePanel
			// 
			this.ActivePanel.Controls.Add(this.pnlActive);
			this.ActivePanel.Controls.Add(this.tsActiveCheckList);
			resources.ApplyResources(this.ActivePanel, "ActivePanel");
			this.ActivePanel.Name = "ActivePanel";
			this.ActivePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.ActivePanel_Paint);
			// 
			// pnlActive
			// 
			this.pnlActive.Controls.Add(this.groupBox3);
			resources.ApplyResources(this.pnlActive, "pnlActive");
			this.pnlActive.Name = "pnlActive";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.xtlActiveChecklist);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// xtlActiveChecklist
			// 
			this.xtlActiveChecklist.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.treeListColumn4,
			this.treeListColumn5,
			this.tcStatus,
			this.tcDesc,
			this.tcReference,
			this.tcRemarks});
			resources.ApplyResources(this.xtlActiveChecklist, "xtlActiveChecklist");
			this.xtlActiveChecklist.Name = "xtlActiveChecklist";
			this.xtlActiveChecklist.OptionsMenu.EnableColumnMenu = false;
			this.xtlActiveChecklist.OptionsMenu.EnableFooterMenu = false;
			this.xtlActiveChecklist.OptionsSelection.MultiSelect = true;
			this.xtlActiveChecklist.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.rpstatus,
			this.rpiMemoExEditActive});
			this.xtlActiveChecklist.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.xtlActiveChecklist_CustomNodeCellEdit);
			this.xtlActiveChecklist.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.xtlChecklist_NodeCellStyle);
			this.xtlActiveChecklist.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlActiveChecklist_FocusedNodeChanged);
			this.xtlActiveChecklist.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.xtlActiveChecklist_CellValueChanged);
			this.xtlActiveChecklist.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.xtlActiveChecklist_ShowingEditor);
			this.xtlActiveChecklist.Enter += new System.EventHandler(this.xtlActiveChecklist_Enter);
			// 
			// treeListColumn4
			// 
			resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
			this.treeListColumn4.FieldName = "CHECKLIST_ITEM_ID";
			this.treeListColumn4.Name = "treeListColumn4";
			this.treeListColumn4.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// treeListColumn5
			// 
			resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
			this.treeListColumn5.FieldName = "PARENT_ITEM_ID";
			this.treeListColumn5.Name = "treeListColumn5";
			this.treeListColumn5.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tcStatus
			// 
			resources.ApplyResources(this.tcStatus, "tcStatus");
			this.tcStatus.ColumnEdit = this.rpstatus;
			this.tcStatus.FieldName = "ITEM_STATUS";
			this.tcStatus.Name = "tcStatus";
			this.tcStatus.OptionsColumn.AllowMove = false;
			this.tcStatus.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// rpstatus
			// 
			resources.ApplyResources(this.rpstatus, "rpstatus");
			this.rpstatus.Name = "rpstatus";
			this.rpstatus.ValueChecked = 1;
			this.rpstatus.ValueUnchecked = 0;
			// 
			// tcDesc
			// 
			resources.ApplyResources(this.tcDesc, "tcDesc");
			this.tcDesc.ColumnEdit = this.rpiMemoExEditActive;
			this.tcDesc.FieldName = "ITEM_DESCRIPTION";
			this.tcDesc.Name = "tcDesc";
			this.tcDesc.OptionsColumn.AllowMove = false;
			this.tcDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tcDesc.OptionsColumn.ReadOnly = true;
			// 
			// rpiMemoExEditActive
			// 
			resources.ApplyResources(this.rpiMemoExEditActive, "rpiMemoExEditActive");
			this.rpiMemoExEditActive.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiMemoExEditActive.Buttons"))))});
			this.rpiMemoExEditActive.Name = "rpiMemoExEditActive";
			this.rpiMemoExEditActive.ReadOnly = true;
			this.rpiMemoExEditActive.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.rpiMemoExEditActive.ShowIcon = false;
			// 
			// tcReference
			// 
			resources.ApplyResources(this.tcReference, "tcReference");
			this.tcReference.FieldName = "REFERENCE";
			this.tcReference.Name = "tcReference";
			this.tcReference.OptionsColumn.AllowEdit = false;
			this.tcReference.OptionsColumn.AllowMove = false;
			this.tcReference.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// tcRemarks
			// 
			resources.ApplyResources(this.tcRemarks, "tcRemarks");
			this.tcRemarks.FieldName = "ITEM_REMARKS";
			this.tcRemarks.Name = "tcRemarks";
			this.tcRemarks.OptionsColumn.AllowMove = false;
			this.tcRemarks.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// tsActiveCheckList
			// 
			this.tsActiveCheckList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbSave,
			this.tsbSave_Close,
			this.tsbCheckUncheck,
			this.tsbUpdateRemarks,
			this.tsbExpandAll,
			this.tsbCollapseAll});
			resources.ApplyResources(this.tsActiveCheckList, "tsActiveCheckList");
			this.tsActiveCheckList.Name = "tsActiveCheckList";
			// 
			// tsbSave
			// 
			this.tsbSave.Image = global::CheckList.Properties.Resources.tsbtnSaveSearch_Image;
			resources.ApplyResources(this.tsbSave, "tsbSave");
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
			// 
			// tsbSave_Close
			// 
			this.tsbSave_Close.Image = global::CheckList.Properties.Resources.tick_icon;
			resources.ApplyResources(this.tsbSave_Close, "tsbSave_Close");
			this.tsbSave_Close.Name = "tsbSave_Close";
			this.tsbSave_Close.Click += new System.EventHandler(this.tsbSave_Close_Click);
			// 
			// tsbCheckUncheck
			// 
			this.tsbCheckUncheck.Image = global::CheckList.Properties.Resources.cmnuCheckOut_Image;
			resources.ApplyResources(this.tsbCheckUncheck, "tsbCheckUncheck");
			this.tsbCheckUncheck.Name = "tsbCheckUncheck";
			this.tsbCheckUncheck.Click += new System.EventHandler(this.tsbCheckUncheck_Click);
			// 
			// tsbUpdateRemarks
			// 
			this.tsbUpdateRemarks.Image = global::CheckList.Properties.Resources.view_comment;
			resources.ApplyResources(this.tsbUpdateRemarks, "tsbUpdateRemarks");
			this.tsbUpdateRemarks.Name = "tsbUpdateRemarks";
			this.tsbUpdateRemarks.Click += new System.EventHandler(this.tsbUpdateRemarks_Click);
			// 
			// tsbExpandAll
			// 
			this.tsbExpandAll.Image = global::CheckList.Properties.Resources.nbiExpand_SmallImage1;
			resources.ApplyResources(this.tsbExpandAll, "tsbExpandAll");
			this.tsbExpandAll.Name = "tsbExpandAll";
			this.tsbExpandAll.Click += new System.EventHandler(this.tsbExpandAll_Click);
			// 
			// tsbCollapseAll
			// 
			this.tsbCollapseAll.Image = global::CheckList.Properties.Resources.minus;
			resources.ApplyResources(this.tsbCollapseAll, "tsbCollapseAll");
			this.tsbCollapseAll.Name = "tsbCollapseAll";
			this.tsbCollapseAll.Click += new System.EventHandler(this.tsbCollapseAll_Click);
			// 
			// miniToolStrip
			// 
			this.miniToolStrip.CanOverflow = false;
			this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
			this.miniToolStrip.Name = "miniToolStrip";
			// 
			// tbChecklists
			// 
			this.tbChecklists.Controls.Add(this.tpActiveChecklists);
			this.tbChecklists.Controls.Add(this.tpAssignedChecklists);
			this.tbChecklists.Controls.Add(this.tpCompletedChecklists);
			resources.ApplyResources(this.tbChecklists, "tbChecklists");
			this.tbChecklists.Name = "tbChecklists";
			this.tbChecklists.SelectedIndex = 0;
			this.tbChecklists.SelectedIndexChanged += new System.EventHandler(this.tbChecklists_SelectedIndexChanged);
			// 
			// tpAssignedChecklists
			// 
			this.tpAssignedChecklists.Controls.Add(this.panel2);
			resources.ApplyResources(this.tpAssignedChecklists, "tpAssignedChecklists");
			this.tpAssignedChecklists.Name = "tpAssignedChecklists";
			this.tpAssignedChecklists.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.tsAssignChecklist);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.groupBox5);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.xtlAssignChecklist);
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// xtlAssignChecklist
			// 
			this.xtlAssignChecklist.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.tlcCHKid,
			this.tlcCheckList,
			this.tlcMAnual});
			resources.ApplyResources(this.xtlAssignChecklist, "xtlAssignChecklist");
			this.xtlAssignChecklist.KeyFieldName = "";
			this.xtlAssignChecklist.Name = "xtlAssignChecklist";
			this.xtlAssignChecklist.OptionsBehavior.AutoChangeParent = false;
			this.xtlAssignChecklist.OptionsBehavior.PopulateServiceColumns = true;
			this.xtlAssignChecklist.OptionsMenu.EnableFooterMenu = false;
			this.xtlAssignChecklist.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlAssignChecklist.ParentFieldName = "";
			this.xtlAssignChecklist.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.rimeText,
			this.rpiMemoExEditAssign,
			this.rpiMemo1,
			this.rpiManual});
			// 
			// tlcCHKid
			// 
			resources.ApplyResources(this.tlcCHKid, "tlcCHKid");
			this.tlcCHKid.FieldName = "CHECKLIST_ID";
			this.tlcCHKid.Name = "tlcCHKid";
			this.tlcCHKid.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcCheckList
			// 
			resources.ApplyResources(this.tlcCheckList, "tlcCheckList");
			this.tlcCheckList.ColumnEdit = this.rpiMemoExEditAssign;
			this.tlcCheckList.FieldName = "ITEM_DESCRIPTION";
			this.tlcCheckList.Name = "tlcCheckList";
			this.tlcCheckList.OptionsColumn.AllowMove = false;
			this.tlcCheckList.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcCheckList.OptionsColumn.ReadOnly = true;
			// 
			// rpiMemoExEditAssign
			// 
			resources.ApplyResources(this.rpiMemoExEditAssign, "rpiMemoExEditAssign");
			this.rpiMemoExEditAssign.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiMemoExEditAssign.Buttons"))))});
			this.rpiMemoExEditAssign.Name = "rpiMemoExEditAssign";
			this.rpiMemoExEditAssign.ReadOnly = true;
			this.rpiMemoExEditAssign.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.rpiMemoExEditAssign.ShowIcon = false;
			// 
			// tlcMAnual
			// 
			resources.ApplyResources(this.tlcMAnual, "tlcMAnual");
			this.tlcMAnual.ColumnEdit = this.rpiManual;
			this.tlcMAnual.FieldName = "MANUAL";
			this.tlcMAnual.Name = "tlcMAnual";
			this.tlcMAnual.OptionsColumn.AllowEdit = false;
			this.tlcMAnual.OptionsColumn.AllowMove = false;
			this.tlcMAnual.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcMAnual.OptionsColumn.ReadOnly = true;
			// 
			// rpiManual
			// 
			resources.ApplyResources(this.rpiManual, "rpiManual");
			this.rpiManual.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiManual.Buttons"))))});
			this.rpiManual.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiManual.Items"), resources.GetObject("rpiManual.Items1"), ((int)(resources.GetObject("rpiManual.Items2")))),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("rpiManual.Items3"), resources.GetObject("rpiManual.Items4"), ((int)(resources.GetObject("rpiManual.Items5"))))});
			this.rpiManual.Name = "rpiManual";
			// 
			// rimeText
			// 
			this.rimeText.Name = "rimeText";
			// 
			// rpiMemo1
			// 
			this.rpiMemo1.Name = "rpiMemo1";
			// 
			// tsAssignChecklist
			// 
			this.tsAssignChecklist.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbAssignChecklist,
			this.tsbRemoveChecklist,
			this.tsbAddCheckpoint,
			this.tsbEditCheckpoint,
			this.tsbRemoveCheckpoint,
			this.tsbAssignExpandAll,
			this.tsbAssignCollapseAll});
			resources.ApplyResources(this.tsAssignChecklist, "tsAssignChecklist");
			this.tsAssignChecklist.Name = "tsAssignChecklist";
			// 
			// tsbAssignChecklist
			// 
			this.tsbAssignChecklist.Image = global::CheckList.Properties.Resources._16_Add_releated_item;
			resources.ApplyResources(this.tsbAssignChecklist, "tsbAssignChecklist");
			this.tsbAssignChecklist.Name = "tsbAssignChecklist";
			this.tsbAssignChecklist.Click += new System.EventHandler(this.tsbAssignChecklist_Click);
			// 
			// tsbRemoveChecklist
			// 
			this.tsbRemoveChecklist.Image = global::CheckList.Properties.Resources.tsmDelete_Image1;
			resources.ApplyResources(this.tsbRemoveChecklist, "tsbRemoveChecklist");
			this.tsbRemoveChecklist.Name = "tsbRemoveChecklist";
			this.tsbRemoveChecklist.Click += new System.EventHandler(this.tsbRemoveChecklist_Click);
			// 
			// tsbAddCheckpoint
			// 
			this.tsbAddCheckpoint.Image = global::CheckList.Properties.Resources._16_Add_releated_item1;
			resources.ApplyResources(this.tsbAddCheckpoint, "tsbAddCheckpoint");
			this.tsbAddCheckpoint.Name = "tsbAddCheckpoint";
			this.tsbAddCheckpoint.Click += new System.EventHandler(this.tsbAddCheckpoint_Click);
			// 
			// tsbEditCheckpoint
			// 
			this.tsbEditCheckpoint.Image = global::CheckList.Properties.Resources.btnProperties_Image;
			resources.ApplyResources(this.tsbEditCheckpoint, "tsbEditCheckpoint");
			this.tsbEditCheckpoint.Name = "tsbEditCheckpoint";
			this.tsbEditCheckpoint.Click += new System.EventHandler(this.tsbEditCheckpoint_Click);
			// 
			// tsbRemoveCheckpoint
			// 
			this.tsbRemoveCheckpoint.Image = global::CheckList.Properties.Resources.tsmDelete_Image1;
			resources.ApplyResources(this.tsbRemoveCheckpoint, "tsbRemoveCheckpoint");
			this.tsbRemoveCheckpoint.Name = "tsbRemoveCheckpoint";
			this.tsbRemoveCheckpoint.Click += new System.EventHandler(this.tsbRemoveCheckpoint_Click);
			// 
			// tsbAssignExpandAll
			// 
			this.tsbAssignExpandAll.Image = global::CheckList.Properties.Resources.nbiExpand_SmallImage1;
			resources.ApplyResources(this.tsbAssignExpandAll, "tsbAssignExpandAll");
			this.tsbAssignExpandAll.Name = "tsbAssignExpandAll";
			this.tsbAssignExpandAll.Click += new System.EventHandler(this.tsbAssignExpandAll_Click);
			// 
			// tsbAssignCollapseAll
			// 
			this.tsbAssignCollapseAll.Image = global::CheckList.Properties.Resources.minus;
			resources.ApplyResources(this.tsbAssignCollapseAll, "tsbAssignCollapseAll");
			this.tsbAssignCollapseAll.Name = "tsbAssignCollapseAll";
			this.tsbAssignCollapseAll.Click += new System.EventHandler(this.tsbAssignCollapseAll_Click);
			// 
			// MainPanel
			// 
			this.MainPanel.Controls.Add(this.tbChecklists);
			resources.ApplyResources(this.MainPanel, "MainPanel");
			this.MainPanel.Name = "MainPanel";
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.panel4);
			this.splitContainer1.Panel2.Controls.Add(this.xtlCompletedChecklist);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.splitContainer2);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// splitContainer2
			// 
			resources.ApplyResources(this.splitContainer2, "splitContainer2");
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Panel1.Controls.Add(this.btnCompleteExpandAll);
			this.splitContainer2.Panel2.Controls.Add(this.btnCompleteCollapseAll);
			// 
			// frmCheckPointUpdations
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MainPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCheckPointUpdations";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCheckPointUpdations_FormClosing);
			this.Load += new System.EventHandler(this.frmCheckPointUpdations_Load);
			this.tpCompletedChecklists.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			this.splitContainer4.Panel1.ResumeLayout(false);
			this.splitContainer4.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
			this.splitContainer4.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdIterations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvIterations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiDate.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdUsers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvUsers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtlCompletedChecklist)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiStatus_comp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tpActiveChecklists.ResumeLayout(false);
			this.ActivePanel.ResumeLayout(false);
			this.ActivePanel.PerformLayout();
			this.pnlActive.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtlActiveChecklist)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rpstatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiMemoExEditActive)).EndInit();
			this.tsActiveCheckList.ResumeLayout(false);
			this.tsActiveCheckList.PerformLayout();
			this.tbChecklists.ResumeLayout(false);
			this.tpAssignedChecklists.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtlAssignChecklist)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiMemoExEditAssign)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiManual)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rimeText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiMemo1)).EndInit();
			this.tsAssignChecklist.ResumeLayout(false);
			this.tsAssignChecklist.PerformLayout();
			this.MainPanel.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
