/*
 * Lists check items from CHKL_ITEMS in a read-only DevExpress tree list and lets the user search,
 * add, edit and delete them. On load the form checks admin access, fills oDsCheckPoints through
 * FillChecks and binds the first table's default view to the tree, keyed on ID. Add and Properties
 * give frmCheckEntry a copy of that DataSet and merge the copy back once the dialog closes, so the
 * tree shows the edits. Remove refuses items still referenced from CHKL_DTL_MSTR. Every database
 * call goes through oTools, which only the three-argument constructor assigns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace CheckList
{
    #region frmCheckItemsList

    public class frmCheckItemsList : System.Windows.Forms.Form
    {
        #region Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnProperties;
        private System.Windows.Forms.ToolStripButton btnRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tsbCmbLookFor;
        private System.Windows.Forms.ToolStripComboBox tsbCmbStatus;
        private System.Windows.Forms.ToolStripButton btnSearch;
        /// <summary>
        /// Holds the rows shown in the tree; FillChecks and SearchChecks refill it, and the add and
        /// edit handlers merge their edited copies back into it.
        /// </summary>
        private System.Data.DataSet oDsCheckPoints = new DataSet();
        /// <summary>
        /// Shared database and logging helper used by every handler, including the error paths; it
        /// is assigned only by the constructor that takes it by reference.
        /// </summary>
        private Shared.Tools oTools;
        private WSecurity.Tools oSecurity;
        private DevExpress.XtraTreeList.TreeList xtlCheckListItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCheckList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCHKL_ID;
        /// <summary>
        /// Scratch copy handed by reference to frmCheckEntry, so the entry form edits this copy
        /// rather than the bound DataSet.
        /// </summary>
        private System.Data.DataSet oDsCheckPointsCopy = new DataSet();
        /// <summary>
        /// Id passed to frmCheckEntry: -1 when adding a new item, otherwise the ID of the first
        /// selected node.
        /// </summary>
        private int iChk_id = -1;

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheckItemsList));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbCmbLookFor = new System.Windows.Forms.ToolStripComboBox();
            this.tsbCmbStatus = new System.Windows.Forms.ToolStripComboBox();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnProperties = new System.Windows.Forms.ToolStripButton();
            this.btnRemove = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.xtlCheckListItems = new DevExpress.XtraTreeList.TreeList();
            this.tlcCheckList = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCHKL_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckListItems)).BeginInit();
            this.SuspendLayout();

            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripLabel1,
                this.tsbCmbLookFor,
                this.tsbCmbStatus,
                this.btnSearch,
                this.toolStripSeparator5,
                this.btnAdd,
                this.btnProperties,
                this.btnRemove,
                this.btnClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";

            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");

            this.tsbCmbLookFor.Name = "tsbCmbLookFor";
            resources.ApplyResources(this.tsbCmbLookFor, "tsbCmbLookFor");

            this.tsbCmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsbCmbStatus.Name = "tsbCmbStatus";
            resources.ApplyResources(this.tsbCmbStatus, "tsbCmbStatus");

            this.btnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);

            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");

            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);

            resources.ApplyResources(this.btnProperties, "btnProperties");
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);

            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);

            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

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

            resources.ApplyResources(this.tlcCheckList, "tlcCheckList");
            this.tlcCheckList.FieldName = "DESCR";
            this.tlcCheckList.Name = "tlcCheckList";
            this.tlcCheckList.OptionsColumn.AllowEdit = false;
            this.tlcCheckList.OptionsColumn.ReadOnly = true;

            resources.ApplyResources(this.tlcCHKL_ID, "tlcCHKL_ID");
            this.tlcCHKL_ID.FieldName = "CHK_ID";
            this.tlcCHKL_ID.Name = "tlcCHKL_ID";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlCheckListItems);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.Name = "frmCheckItemsList";
            this.Load += new System.EventHandler(this.frmCheckItemsList_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlCheckListItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructor

        public frmCheckItemsList()
        {

            InitializeComponent();


        }

        /// <summary>
        /// The close button is shown only when sView is exactly "Classic"; any other value, null
        /// included, hides it.
        /// </summary>
        public frmCheckItemsList(string sView)
        {
            InitializeComponent();
            if (sView == "Classic")
            {
                btnClose.Visible = true;
            }
            else
            {
                btnClose.Visible = false;
            }
        }

        /// <summary>
        /// The only constructor that makes the form usable for data work: it keeps the caller's
        /// Shared.Tools and builds a security helper from it.
        /// </summary>
        public frmCheckItemsList(string sView, ref Shared.Tools roTools)
        {
            InitializeComponent();

            if (sView == "Classic")
            {
                btnClose.Visible = true;
            }
            else
            {
                btnClose.Visible = false;
            }

            oTools = roTools;
            oSecurity = new WSecurity.Tools(ref roTools);

        }

        #endregion

        #region Private Function

        /// <summary>
        /// Populate the check point list
        /// </summary>
        /// <length>145</length>

        private int FillChecks(ref string sFillErr)
        {
            // Stays -1 unless a table arrives, so a query that returns no tables also reports
            // failure, but without setting sFillErr.
            int iRetVal = -1;
            string[] sSQLs = new string[1];
            int iRow = -1;
            string sErr = string.Empty;
            try
            {
                sSQLs[0] = "*,SELECT DESCR, ID FROM  CHKL_ITEMS ORDER BY DESCR ";
                // A return of -1 from GetData signals failure, and sErr then carries the reason,
                // which is passed back through sFillErr.
                iRow = oTools.GetData(oTools.Native, sSQLs, ref oDsCheckPoints, ref sErr);
                if (iRow == -1)
                {
                    sFillErr = sErr;
                    return iRetVal;
                }

                if (oDsCheckPoints != null && oDsCheckPoints.Tables.Count > 0)
                {
                    // Making ID the primary key lets the later DataSet.Merge calls match edited
                    // rows to existing ones by ID instead of appending duplicates.
                    oDsCheckPoints.Tables[0].PrimaryKey = new DataColumn[] { oDsCheckPoints.Tables[0].Columns["ID"] };
                    oDsCheckPoints.Tables[0].AcceptChanges();
                    // Old nodes are cleared before the tree is rebound to the new view, and
                    // KeyFieldName tells the tree which column identifies each node.
                    xtlCheckListItems.ClearNodes();
                    xtlCheckListItems.DataSource = oDsCheckPoints.Tables[0].DefaultView;
                    xtlCheckListItems.KeyFieldName = "ID";
                    iRetVal = 1;
                }
            }
            catch (Exception Ex)
            {
                // Errors are reported through sFillErr and the -1 return rather than rethrown; the
                // caller decides whether to show them.
                sFillErr = Ex.Message.ToString();
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "FillChecks", this.Name, "CheckList");
                }
                catch { }
            }
            return iRetVal;
        }

        /// <summary>
        /// Verify whether the Check Items are used elsewhere or not
        /// </summary>
        /// <length>77</length>

        private int IsLinkedWithCheckID(int iCheckItemID, ref int isLinked, ref string rsErr)
        {
            DataSet dsLinkDetails = new System.Data.DataSet();
            string[] sSQLs = new string[1];
            int iRetVal = -1;

            try
            {
                // Counts the rows in CHKL_DTL_MSTR whose CHK_DET_ID equals the item id, so a count
                // above zero means the item is still in use.
                sSQLs[0] = "*,SELECT COUNT(*) FROM CHKL_DTL_MSTR WHERE (CHK_DET_ID = " + iCheckItemID + ")";
                iRetVal = oTools.GetData(oTools.Native, sSQLs, ref dsLinkDetails, ref rsErr);
                // Negative GetData results are turned into an exception so that they take the same
                // logging path as other failures.
                if (iRetVal < 0)
                {
                    throw new Exception(rsErr);
                }

                // isLinked is only ever set to 1 here and never reset, so the caller must pass in
                // 0.
                if (Convert.ToInt32(dsLinkDetails.Tables[0].Rows[0][0].ToString()) > 0)
                {
                    isLinked = 1;
                }
            }
            catch (Exception Ex)
            {
                rsErr = Ex.Message;
                iRetVal = -1;
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "IsLinkedWithCheckID", this.Name, "CheckList");
                }
                catch { }
                // After logging, the error is rethrown carrying only the message, so callers get
                // an exception rather than a -1 result.
                throw new Exception(Ex.Message);
            }

            return iRetVal;
        }

        /// <summary>
        /// Delete the Selected Check Point from the Database
        /// </summary>
        /// <length>60</length>

        private void DeleteCheckListItem()
        {
            int iRetVal = -1;
            string sErr = "";
            string[] sSQLs = new string[1];
            string[] sExecError = new string[1];
            int iCheckID = 0;
            int isLinked = 0;

            try
            {
                // With no selection the method does nothing and returns normally; with several
                // nodes selected, only the first one is deleted.
                if (xtlCheckListItems.Selection.Count > 0) // Check whether Grid has a selection or not
                {
                    if (MessageBox.Show(WMsg.MsgManager.GetMessage("M_693"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                        return;

                    // Reads the ID column of the first selected node; this is the key used both
                    // for the link check and for the DELETE.
                    iCheckID = Convert.ToInt32((xtlCheckListItems.Selection[0])["ID"].ToString());

                    // Check the selected checklist value is linked anywhere in the system
                    iRetVal = IsLinkedWithCheckID(iCheckID, ref isLinked, ref sErr);
                    if (iRetVal < 0)
                    {
                        throw new Exception(sErr);
                    }
                    else if (isLinked > 0)
                    {
                        iRetVal = -1;
                        // A linked item is never deleted: a message is built and thrown, so it
                        // reaches the user through the finally block below.
                        sErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5504"), 400082, true);
                        throw new Exception(sErr);
                    }


                    sSQLs[0] = "DELETE FROM CHKL_ITEMS WHERE (ID =" + iCheckID + ")";
                    iRetVal = oTools.ExecuteSQL(oTools.Native, sSQLs, ref sExecError, ref sErr);
                    if (iRetVal < 0)
                    {
                        throw new Exception(sErr);
                    }
                    // Each entry holds the result of one executed statement; a value of 0 means
                    // the DELETE removed no row, which is treated as an error.
                    foreach (string result in sExecError)
                    {
                        if (Convert.ToInt32(result) == 0)
                        {
                            iRetVal = -1;
                            sErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5596"), 400083, true);
                            throw new Exception(sErr);
                        }
                    }

                    // The node is removed from the tree only after the database delete succeeds,
                    // so the grid and the table stay in step.
                    TreeListNode currentNode = xtlCheckListItems.Selection[0];
                    xtlCheckListItems.Nodes.Remove(currentNode);
                    xtlCheckListItems.EndCurrentEdit();
                }
                // Return success.
                iRetVal = 1;
            }
            catch (Exception Ex)
            {
                // The catch logs and returns, and the finally block then rethrows sErr, so
                // btnRemove_Click shows the message; an empty message is dropped silently.
                sErr = Ex.Message;
                iRetVal = -1;
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "DeleteCheckListItem", this.Name, "CheckList");
                }
                catch { }
                return;
            }
            finally
            {
                // On success iRetVal is 1, so nothing is thrown; after a failure the non-empty
                // message goes back to the caller.
                if (iRetVal < 0 && sErr != "") // Error raising 
                {
                    throw new Exception(sErr);
                }
            }
        }



        /// <summary>
        /// Browse The Searched Data
        /// </summary>
        /// <length>89</length>

        private void SearchChecks()
        {
            string[] sSQLs = new string[1];
            int iRow = -1;
            string sErr = "";
            string sFieldValue = string.Empty;
            string sSearchValue = string.Empty;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // With no search text this base query runs unchanged, with no WHERE and no ORDER
                // BY, so every item is returned in database order.
                sSQLs[0] = "*,SELECT DESCR, ID FROM  CHKL_ITEMS  ";
                if ((tsbCmbLookFor.Text.Trim() != string.Empty) || (tsbCmbLookFor.SelectedIndex != -1))
                {
                    if (!tsbCmbLookFor.Text.Equals(""))
                    {
                        tsbCmbLookFor.Visible = true;
                        // The column to filter on is read from the status item's text, everything
                        // from offset 850 onward, trimmed, so the item added in the load handler
                        // must keep its column name past that offset; shorter text throws and the
                        // error is shown.
                        sFieldValue = tsbCmbStatus.Text.Substring(850, tsbCmbStatus.Text.Length - 850).Trim();
                        // The search text is trimmed and upper-cased; typing " ab " gives "AB",
                        // which becomes a prefix match: like 'AB%', after CompileSQL.
                        sSearchValue = tsbCmbLookFor.Text.ToString().Trim().ToUpper();
                        if (!tsbCmbLookFor.Text.ToString().Trim().Equals(""))
                        {
                            // Matching is a prefix LIKE on the chosen column, and results are
                            // sorted by DESCR only when a filter is applied.
                            sSQLs[0] = sSQLs[0] + "Where " + sFieldValue + " like '" + oTools.CompileSQL(sSearchValue.ToString()) + "%' ORDER BY DESCR";
                        }
                    }
                }

                iRow = oTools.GetData(oTools.Native, sSQLs, ref oDsCheckPoints, ref sErr);
                if (iRow == -1)
                {
                    Cursor.Current = Cursors.Default;
                    throw new Exception(sErr);
                }
                // Rebinds exactly as FillChecks does, so Add and Properties merge into the
                // filtered set afterwards.
                if (oDsCheckPoints != null && oDsCheckPoints.Tables.Count > 0)
                {
                    oDsCheckPoints.Tables[0].PrimaryKey = new DataColumn[] { oDsCheckPoints.Tables[0].Columns["ID"] };
                    oDsCheckPoints.Tables[0].AcceptChanges();
                    xtlCheckListItems.ClearNodes();
                    xtlCheckListItems.DataSource = oDsCheckPoints.Tables[0].DefaultView;
                    xtlCheckListItems.KeyFieldName = "ID";
                }
            }
            catch (Exception Ex)
            {
                // Search failures are shown to the user here and are not passed on, and the cursor
                // is reset below on every path.
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SearchChecks", this.Name, "CheckList");
                }
                catch { }
            }

            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Events

        
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                iChk_id = -1;
                // A fresh copy is taken on every click, so rows left over from an earlier dialog
                // do not leak into this one.
                oDsCheckPointsCopy = null;
                this.oDsCheckPointsCopy = this.oDsCheckPoints.Copy();
                frmCheckEntry oCheck = new frmCheckEntry(ref oTools, iChk_id, ref oDsCheckPointsCopy, NumberGenerator.NumberGen.DBOperation.ADD);
                oCheck.StartPosition = FormStartPosition.CenterScreen;
                oCheck.ShowDialog();
                // The copy is merged back after the dialog closes, whatever its result. Rows match
                // on the ID primary key, and AcceptChanges clears their row states.
                this.oDsCheckPoints.Merge(this.oDsCheckPointsCopy);
                this.oDsCheckPoints.AcceptChanges();
                // Focuses and scrolls to the last node, where a newly added row is expected to
                // appear.
                xtlCheckListItems.FocusedNode = xtlCheckListItems.Nodes.LastNode;
                xtlCheckListItems.MakeNodeVisible(xtlCheckListItems.Nodes.LastNode);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message.ToString(), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "btnAdd_Click", this.Name, "CheckList");
                }
                catch { }
            }
        }

        private void btnProperties_Click(object sender, EventArgs e)
        {
            try
            {
                // Exits when the tree is empty; otherwise the first selected node supplies the id
                // to edit.
                if (xtlCheckListItems.Nodes.Count == 0) // Exit when no rows in Grid
                    return;

                if (xtlCheckListItems.Selection[0] != null)
                {
                    xtlCheckListItems.MakeNodeVisible(xtlCheckListItems.Selection[0]);
                }
                iChk_id = Convert.ToInt32((xtlCheckListItems.Selection[0])["ID"].ToString());
                oDsCheckPointsCopy = null;
                this.oDsCheckPointsCopy = this.oDsCheckPoints.Copy();
                // The dialog opens in MODIFY mode for iChk_id and edits a copy, which is merged
                // back after it closes, as in the add handler.
                frmCheckEntry oCheck = new frmCheckEntry(ref oTools, iChk_id, ref oDsCheckPointsCopy, NumberGenerator.NumberGen.DBOperation.MODIFY);
                oCheck.StartPosition = FormStartPosition.CenterScreen;
                oCheck.ShowDialog();
                this.oDsCheckPoints.Merge(this.oDsCheckPointsCopy); 
                this.oDsCheckPoints.AcceptChanges(); 
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message.ToString(), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "btnProperties_Click", this.Name, "CheckList");
                }
                catch { }
            }
        }

        private void frmCheckItemsList_Load(object sender, EventArgs e)
        {
            int iRetVal = -1;
            string sErr = string.Empty;
            Shared.CWEIManager oCWEIManager = null;
            object oMainForm = null;

            try
            {
                string sLoginUserName = oTools.LoginName;
                WSecurity.Tools oSecurity = new WSecurity.Tools(ref oTools);
                // When GetAdminAccess returns 0, the add, remove and properties buttons are
                // disabled, so the list becomes read-only; other values leave them enabled.
                iRetVal = oSecurity.GetAdminAccess(sLoginUserName, ref sErr);
                if (iRetVal == 0)
                {
                    btnAdd.Enabled = false;
                    btnRemove.Enabled = false;
                    btnProperties.Enabled = false;
                }

                // A fill failure is turned into an exception so that it is shown and logged; the
                // search combo is then not filled.
                iRetVal = FillChecks(ref sErr);
                if (iRetVal < 0)
                {
                    throw new Exception(sErr);
                }

                // This is the only search-column entry; SearchChecks takes the column name from
                // position 850 of this text onward.
                tsbCmbStatus.Items.Add("Checks" + oTools.GetString(" ", 1000) + "CHKL_ITEMS.DESCR");

                // Selects the first entry when one exists, so SearchChecks always has a column to
                // read.
                tsbCmbStatus.SelectedIndex = (tsbCmbStatus.Items.Count > 0 ? 0 : -1);

                oCWEIManager = new Shared.CWEIManager(ref oTools);
                oMainForm = this;
                string sErrString = string.Empty;


                // Passes the executing module's name, the form name and the form itself to
                // CWEIManager; the error string it returns is not checked here.
                oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oMainForm, ref sErrString);

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "frmCheckItemsList_Load", this.Name, "CheckList");
                }
                catch { }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // DeleteCheckListItem reports failures by throwing, including the link and no-row
                // cases, so the message is shown and logged here.
                DeleteCheckListItem();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "btnRemove_Click", this.Name, "CheckList");
                }
                catch { }
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchChecks();
        }

        #endregion

    }

    #endregion
}
