/*
 * Drives the checkpoint-update form and the checklist picker by calling their button handlers
 * directly against seeded tables, then checks tree nodes, grid rows, dialog messages and database
 * rows. Chk builds the shared fixture. Each test calls Seed first, calls Assign where a checklist
 * must already be running, and calls Ui.Login before Open shows the form for an object type and
 * id. A Dialogs scope runs its handler on forms opened inside it, such as the comments dialog and
 * the picker, and the tests read the messages shown through Messages and Last. The tests cover the
 * active, assigned and completed tabs, button rights, the open-checkpoint rules on save, and a
 * stale token.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Shared;
using Xunit;

namespace CheckList.Tests
{
    /// <summary>Checklist data for the checkpoint screens and the picker: checklist 100 (group -11 > checkpoint -12, nested group -13 > checkpoint -14;
    /// checkpoint -15) and checklist 200 (checkpoint -21), both set for task type 7; stage 2 of team 1 holds them.</summary>
    static class Chk
    {
        /// <summary>
        /// Every test calls this first, so these rows are all the checklist data its counts rest
        /// on. For example, the six CHECKLIST_ITEM rows inserted here are the 6 counted at the end
        /// of AssignedTab_RemoveAndEditOnlyOnManualRows.
        /// </summary>
        public static void Seed()
        {
            Db.Reset();
            // Level-1 items carry the checklist id itself as PARENT_ITEM_ID, which is why the
            // trees show checklist 100 as a root node with -11 and -15 under it. The WBS_DETAILS
            // row ties task 12 to type 7, matching OBJ_SUBTYPE '7'. The last two inserts place
            // both checklists in stage 2 of team 1.
            Db.Exec("INSERT INTO CHKL_HDR_MSTR (CHK_ID, OBJ_TYPE, OBJ_SUBTYPE, DESCR) VALUES (100, 2, '7', 'Release checks'), (200, 2, '7', 'Safety checks');" +
                "INSERT INTO CHECKLIST_ITEM (CHECKLIST_ITEM_ID, CHECKLIST_ID, PARENT_ITEM_ID, ITEM_LEVEL, ITEM_TYPE, ITEM_DESCRIPTION) VALUES" +
                " (-11, 100, 100, 1, 1, 'Docs'), (-12, 100, -11, 2, 0, 'Spec signed'), (-13, 100, -11, 2, 1, 'Review'), (-14, 100, -13, 3, 0, 'Peer review')," +
                " (-15, 100, 100, 1, 0, 'Tests green'), (-21, 200, 200, 1, 0, 'Guards fitted');" +
                "INSERT INTO WBS_DETAILS VALUES (12, 7, NULL); INSERT INTO WF_TEAM_STAGE_DET VALUES (2, 1, 'Review');" +
                "INSERT INTO WF_TEAM_STAGE_CHK_LST_DET VALUES (2, 100), (2, 200)");
        }

        /// <summary>Assigns checklist iChk to the object (ASSIGN_TYPE 1 manual) and starts it there.</summary>
        public static void Assign(int iChk, int iType, int iObj, int iAssignType = 1)
        {
            // One statement inserts the assignment and passes its returned CHECKLIST_ASSIGN_ID to
            // CHECKLIST_START, so the started copy is tied to this assignment. @p0 to @p3 take
            // iChk, iType, iObj and iAssignType in that order.
            // AssignedTab_RemoveAndEditOnlyOnManualRows passes 0 for a checklist that must not
            // count as manually added.
            Db.Exec("WITH a AS (INSERT INTO CHECKLIST_ASSIGN (CHECKLIST_ID, OBJECT_TYPE, OBJECT_ID, ASSIGN_TYPE) VALUES (@p0, @p1, @p2, @p3) RETURNING CHECKLIST_ASSIGN_ID)" +
                " SELECT CHECKLIST_START(@p0, @p1, @p2, CHECKLIST_ASSIGN_ID, NULL) FROM a", iChk, iType, iObj, iAssignType);
        }

        /// <summary>
        /// Reads the started copy in CHECKLIST_TRIGGER_ITEM, not the master CHECKLIST_ITEM row, so
        /// values written by the form show up here. sField is spliced in as the column name, so it
        /// must be a column of that table.
        /// </summary>
        public static object Item(int iItem, string sField = "ITEM_STATUS")
        {
            return Db.Scalar("SELECT " + sField + " FROM CHECKLIST_TRIGGER_ITEM WHERE CHECKLIST_ITEM_ID = @p0", iItem);
        }

        public static TreeList Tree(Form oForm, string sName) { return Ui.Get<TreeList>(oForm, sName); }

        public static void Pick(TreeList oTree, params int[] iKeys)
        {
            // Expands every node first, so nested rows such as -14 under group -13 are shown
            // before they are focused or selected.
            oTree.ExpandAll();
            // The first key is required and becomes the focused node; calling with no keys throws
            // on iKeys[0].
            oTree.FocusedNode = oTree.FindNodeByKeyID(iKeys[0]);
            // Further keys are added to the selection. A key with no node gives null, and setting
            // Selected on it throws.
            foreach (int iKey in iKeys.Skip(1)) oTree.FindNodeByKeyID(iKey).Selected = true;
        }

        /// <summary>Answers the comments dialog with sText (OK).</summary>
        public static Action<Form> Comments(string sText)
        {
            // The returned handler is meant for a Dialogs scope. Find is told not to search nested
            // containers, so txtComments and btnOK must sit directly on the form, and indexing [0]
            // throws when either is absent.
            return f =>
            {
                f.Controls.Find("txtComments", false)[0].Text = sText;
                ((Button)f.Controls.Find("btnOK", false)[0]).PerformClick();
            };
        }
    }

    public class CheckPointTests
    {
        /// <summary>
        /// Shows the form for the object and, when sTab names a tab page, switches tbChecklists to
        /// it after showing. oTools is passed by ref because the constructor takes it that way.
        /// </summary>
        static frmCheckPointUpdations Open(int iType, int iObj, ref Tools oTools, string sTab = null)
        {
            var f = Ui.Show(new frmCheckPointUpdations(iType, iObj, ref oTools, false));
            if (sTab != null) Ui.Get<TabControl>(f, "tbChecklists").SelectedTab = Ui.Get<TabPage>(f, sTab);
            return f;
        }

        /// <summary>
        /// The grid must be bound to a DataView, so indexing gives DataRowView rows readable by
        /// column name.
        /// </summary>
        static DataView Grid(Form f, string sName) { return (DataView)Ui.Get<DevExpress.XtraGrid.GridControl>(f, sName).DataSource; }

        /// <summary>
        /// Checklist 100 is started on object 0/7, and the comments dialog is answered with "seen"
        /// throughout. The test ticks -12, adds a remark to -15 through the dialog, and types a
        /// remark into the tcRemarks cell of group -13. That typed remark is then asserted on -14,
        /// the checkpoint inside group -13. One save stores all three changes.
        /// </summary>
        [Fact]
        public void ActiveTab_TickRemarkSaveAndClose()
        {
            Chk.Seed();
            Chk.Assign(100, 0, 7);
            Tools oTools = Ui.Login();
            using (var d = new Dialogs(Chk.Comments("seen")))
            {
                var f = Open(0, 7, ref oTools);
                TreeList t = Chk.Tree(f, "xtlActiveChecklist");
                Assert.Equal(new object[] { 100 }, t.Nodes.Select(n => n["CHECKLIST_ITEM_ID"]).ToArray());
                Assert.Equal("Spec signed", t.FindNodeByKeyID(-12).ParentNode.Nodes[0]["ITEM_DESCRIPTION"]);
                Chk.Pick(t, -12);
                Ui.Call(f, "tsbCheckUncheck_Click");
                Chk.Pick(t, -15);
                Ui.Call(f, "tsbUpdateRemarks_Click");
                Chk.Pick(t, -13);
                t.FocusedColumn = Ui.Get<DevExpress.XtraTreeList.Columns.TreeListColumn>(f, "tcRemarks");
                Ui.Call(t, "ShowEditor", "typed");
                t.PostEditor();
                Ui.Call(f, "tsbSave_Click");
                Assert.Equal(new[] { "Saved successfully." }, d.Messages);
                Assert.Equal(new object[] { 1, "seen", "typed" }, new[] { Chk.Item(-12), Chk.Item(-15, "ITEM_REMARKS"), Chk.Item(-14, "ITEM_REMARKS") });
                // With nothing selected, save-and-close only warns, and the trigger keeps status
                // 0.
                t.Selection.Clear();
                Ui.Call(f, "tsbSave_Close_Click");
                Assert.Equal("Please select any checklist.", d.Last);
                Assert.Equal(0, Db.Scalar("SELECT CHECKLIST_STATUS FROM CHECKLIST_TRIGGER"));
                // Picking root 100 lets save-and-close complete: the active tree empties and the
                // trigger status becomes 1.
                Chk.Pick(t, 100);
                Ui.Call(f, "tsbSave_Close_Click");
                Assert.Equal(0, t.Nodes.Count);
                Assert.Equal(1, Db.Scalar("SELECT CHECKLIST_STATUS FROM CHECKLIST_TRIGGER"));
                // The closed checklist then appears by its description on the completed tab.
                Ui.Get<TabControl>(f, "tbChecklists").SelectedTab = Ui.Get<TabPage>(f, "tpCompletedChecklists");
                Assert.Equal("Release checks", Grid(f, "grdUsers")[0]["ITEM_DESCRIPTION"]);
                // Three messages in all: the save confirmation, the warning, and one from the
                // successful close.
                Assert.Equal(3, d.Messages.Count);
                f.Close();
            }
        }

        [Fact]
        public void AssignedTab_AssignCheckpointsAndRemove()
        {
            Chk.Seed();
            Tools oTools = Ui.Login();
            using (var d = new Dialogs())
            {
                var f = Open(0, 7, ref oTools, "tpAssignedChecklists");
                TreeList t = Chk.Tree(f, "xtlAssignChecklist");
                object oTicked = null;
                // Answers the picker by first recording checklist 200's ICHK, which shows whether
                // the picker lists 200 as already assigned. It then ticks iTick, unticks iUntick
                // unless that is 0, and presses select.
                Action<int, int> fAssign = (iTick, iUntick) =>
                {
                    d.OnForm = (p =>
                    {
                        TreeList c = Chk.Tree(p, "xtlClassType");
                        oTicked = c.FindNodeByKeyID(200)["ICHK"];
                        c.FindNodeByKeyID(iTick)["ICHK"] = 1;
                        if (iUntick != 0) c.FindNodeByKeyID(iUntick)["ICHK"] = 0;
                        Ui.Call(p, "btnSelect_Click");
                    });
                    Ui.Call(f, "tsbAssignChecklist_Click");
                };
                // In the first call, 200 shows unticked (0) and is added with MANUAL 1. In the
                // second call, 200 shows ticked (1), and ticking 100 while unticking 200 swaps
                // them, leaving only 100 in the tree and in CHECKLIST_TRIGGER.
                fAssign(200, 0);
                Assert.Equal(0, oTicked);
                Assert.Equal(1, t.FindNodeByKeyID(200)["MANUAL"]);
                fAssign(100, 200);
                Assert.Equal(1, oTicked);
                Assert.Equal(new object[] { 100 }, t.Nodes.Select(n => n["CHECKLIST_ITEM_ID"]).ToArray());
                Assert.Equal(100, Db.Scalar("SELECT CHECKLIST_ID FROM CHECKLIST_TRIGGER WHERE OBJECT_TYPE = 0 AND OBJECT_ID = 7"));

                // The comments dialog supplies the checkpoint text. Adding under group -13 gives a
                // child node with IS_MANUAL 1 and a trigger item whose parent is -13.
                d.OnForm = Chk.Comments("Minutes filed");
                Chk.Pick(t, -13);
                Ui.Call(f, "tsbAddCheckpoint_Click");
                Assert.Equal("Checkpoint added successfully.", d.Last);
                var oManual = t.FindNodeByKeyID(-13).Nodes.Single(n => n["IS_MANUAL"].Equals(1));
                Assert.Equal("Minutes filed", oManual["ITEM_DESCRIPTION"]);
                Assert.Equal(-13, Db.Scalar("SELECT PARENT_ITEM_ID FROM CHECKLIST_TRIGGER_ITEM WHERE ITEM_DESCRIPTION = 'Minutes filed'"));
                // The new checkpoint's key is only known from the tree, so it is read back here
                // for the edit and remove steps.
                int iManual = (int)oManual["CHECKLIST_ITEM_ID"];

                d.OnForm = Chk.Comments("Minutes signed");
                Chk.Pick(t, iManual);
                Ui.Call(f, "tsbEditCheckpoint_Click");
                Assert.Equal("Manual checkpoint updated successfully.", d.Last);
                Assert.Equal("Minutes signed", t.FindNodeByKeyID(iManual)["ITEM_DESCRIPTION"]);

                // Removing the manual checkpoint drops its node and leaves no CHECKLIST_ITEM row
                // that carries a CHECKLIST_ASSIGN_ID.
                Chk.Pick(t, iManual);
                Ui.Call(f, "tsbRemoveCheckpoint_Click");
                Assert.Null(t.FindNodeByKeyID(iManual));
                Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM CHECKLIST_ITEM WHERE CHECKLIST_ASSIGN_ID IS NOT NULL"));

                // Removing the checklist empties both CHECKLIST_ASSIGN and CHECKLIST_TRIGGER; the
                // sum of the two counts comes back as a long.
                Chk.Pick(t, 100);
                Ui.Call(f, "tsbRemoveChecklist_Click");
                Assert.Equal(0, t.Nodes.Count);
                Assert.Equal(0L, Db.Scalar("SELECT (SELECT count(*) FROM CHECKLIST_ASSIGN) + (SELECT count(*) FROM CHECKLIST_TRIGGER)"));
                // Only three messages have been shown across all steps so far, and two of them are
                // the add and edit confirmations.
                Assert.Equal(3, d.Messages.Count);

                // a refusal from the server is shown, and the picker stays open
                fAssign(200, 0);
                bool bOpen = false;
                d.OnForm = p =>
                {
                    Chk.Tree(p, "xtlClassType").FindNodeByKeyID(200)["ICHK"] = 0;
                    // Every assignment is deleted while the picker is still open, so unticking 200
                    // is refused with the message asserted below.
                    Db.Exec("DELETE FROM CHECKLIST_ASSIGN");
                    Ui.Call(p, "btnSelect_Click");
                    // Visible is read inside the handler, right after btnSelect_Click returns, so
                    // it shows whether the refusal left the picker open.
                    bOpen = p.Visible;
                };
                Ui.Call(f, "tsbAssignChecklist_Click");
                Assert.Equal("Checklist 200 is not assigned to the object.", d.Last);
                Assert.True(bOpen);
                f.Close();
            }
        }

        [Fact]
        public void CompletedTab_IterationsChecklistsItemsAndAttendedFilter()
        {
            Chk.Seed();
            Chk.Assign(100, 0, 7);
            Chk.Assign(200, 0, 7);
            // This builds two iterations. First, both checklists are closed as TRIGGER_OBJECT_ID
            // 1, with -12 ticked. Then checklist 100 is started again with no assignment id, and
            // only that still-open copy is closed as iteration 2. So iteration 1 lists both
            // checklists, and iteration 2 lists only checklist 100, with nothing ticked.
            Db.Exec("UPDATE CHECKLIST_TRIGGER_ITEM SET ITEM_STATUS = 1 WHERE CHECKLIST_ITEM_ID = -12;" +
                "UPDATE CHECKLIST_TRIGGER SET CHECKLIST_STATUS = 1, TRIGGER_OBJECT_ID = 1, CLOSED_ON = '2024-01-02', CLOSED_BY = 'admin';" +
                "SELECT CHECKLIST_START(100, 0, 7, NULL, NULL);" +
                "UPDATE CHECKLIST_TRIGGER SET CHECKLIST_STATUS = 1, TRIGGER_OBJECT_ID = 2, CLOSED_ON = '2024-02-03', CLOSED_BY = 'admin' WHERE CHECKLIST_STATUS = 0");
            Tools oTools = Ui.Login();
            using (new Dialogs())
            {
                var f = Open(0, 7, ref oTools, "tpCompletedChecklists");
                // The revision combo holds the single entry "0".
                Assert.Equal(new object[] { "0" }, Ui.Get<ComboBox>(f, "cmbRev").Items.Cast<object>().ToArray());
                Assert.Equal(new object[] { 1, 2 }, Grid(f, "grdIterations").Cast<DataRowView>().Select(r => r["TRIGGER_OBJECT_ID"]).ToArray());
                DataView oUsers = Grid(f, "grdUsers");
                Assert.Equal(new object[] { "Release checks", "Safety checks" }, oUsers.Cast<DataRowView>().Select(r => r["ITEM_DESCRIPTION"]).ToArray());
                Assert.Equal("Administrator", oUsers[0]["CLOSED_USER_NAME"]);
                TreeList t = Chk.Tree(f, "xtlCompletedChecklist");
                t.ExpandAll();
                Assert.Equal(1, t.FindNodeByKeyID(-12)["ITEM_STATUS"]);
                // Focusing the second user row (Safety checks) reloads the tree with checklist
                // 200, whose first node under the root is -21.
                Ui.Get<DevExpress.XtraGrid.GridControl>(f, "grdUsers").MainView.FocusedRowHandle = 1;
                Assert.Equal("Guards fitted", t.Nodes[0].Nodes[0]["ITEM_DESCRIPTION"]);
                // With checkBox1 ticked and View pressed, iteration 1 keeps only Release checks,
                // its one checklist with a ticked checkpoint (-12). Iteration 2's copy of 100 has
                // no ticked checkpoint, so its grid comes back empty.
                Ui.Get<CheckBox>(f, "checkBox1").Checked = true;
                Ui.Call(f, "btnView_Click");
                Assert.Equal(new object[] { "Release checks" }, Grid(f, "grdUsers").Cast<DataRowView>().Select(r => r["ITEM_DESCRIPTION"]).ToArray());
                Ui.Get<DevExpress.XtraGrid.GridControl>(f, "grdIterations").MainView.FocusedRowHandle = 1;
                Assert.Empty(Grid(f, "grdUsers").Cast<DataRowView>());
                f.Close();
            }
        }

        /// <summary>
        /// Revision series 4 maps numbers 1, 2 and 3 to A, B and C, and document 5 uses that
        /// series, so asking for "1,3" returns A and C. The stage query for team 1 returns only the
        /// 'Review' stage from Chk.Seed. The form is built but never shown, and both queries return
        /// 1 with their rows in table 0.
        /// </summary>
        [Fact]
        public void StageQueries_ReturnTheirRows()
        {
            Chk.Seed();
            Db.Exec("INSERT INTO REV_SERIES_HDR_MST VALUES (4, 'Letters'); INSERT INTO REV_SERIES_DTL_MSTR VALUES (4, 1, 'A'), (4, 2, 'B'), (4, 3, 'C');" +
                "INSERT INTO DOC_TYPE_MSTR VALUES (9, 'Drawing'); INSERT INTO DOC_INFO VALUES (5, 9, 4)");
            Tools oTools = Ui.Login();
            var f = new frmCheckPointUpdations(0, 5, ref oTools, false);
            DataSet oDs = null;
            string sErr = "";
            Assert.Equal(1, f.GetStageDetails(5, "1,3", ref oDs, ref sErr));
            Assert.Equal(new object[] { "A", "C" }, oDs.Tables[0].Rows.Cast<DataRow>().Select(r => r["EXTERNAL_REV_NO"]).OrderBy(o => o).ToArray());
            Assert.Equal(1, f.GetStageDetailForCombo(1, ref oDs, ref sErr));
            Assert.Equal("Review", oDs.Tables[0].Rows.Cast<DataRow>().Single()["STAGE_NAME"]);
            f.Dispose();
        }

        /// <summary>
        /// There is one CHECKLIST_RIGHTS row, for the restricted login on object type 0. On type 0
        /// that login keeps the save buttons but none of the assign buttons. On object type 1,
        /// which has no row, it has neither. The default login from Ui.Login() has all of them on
        /// type 1.
        /// </summary>
        [Fact]
        public void Rights_DisableAssignedAndSaveButtons()
        {
            Chk.Seed();
            Db.Exec("INSERT INTO CHECKLIST_RIGHTS VALUES ('bob', 0, 2)");
            Tools oTools = Ui.Login("bob");
            string[] sAssign = { "tsbAssignChecklist", "tsbRemoveChecklist", "tsbAddCheckpoint", "tsbEditCheckpoint", "tsbRemoveCheckpoint" };
            string[] sSave = { "tsbCheckUncheck", "tsbUpdateRemarks" };
            using (new Dialogs())
            {
                var f = Open(0, 7, ref oTools);
                Assert.All(sAssign, s => Assert.False(Ui.Get<ToolStripButton>(f, s).Enabled));
                Assert.All(sSave, s => Assert.True(Ui.Get<ToolStripButton>(f, s).Enabled));
                f.Close();
                f = Open(1, 12, ref oTools);
                Assert.All(sAssign.Concat(sSave), s => Assert.False(Ui.Get<ToolStripButton>(f, s).Enabled));
                f.Close();
                oTools = Ui.Login();
                f = Open(1, 12, ref oTools);
                Assert.All(sAssign.Concat(sSave), s => Assert.True(Ui.Get<ToolStripButton>(f, s).Enabled));
                f.Close();
            }
        }

        /// <summary>
        /// The button inverts each affected checkpoint rather than setting them all to one value.
        /// Trace of -12, -14 and -15: picking -12 and -15 gives 1,0,1. Picking root 100 flips all
        /// three to 0,1,0. Group -13 flips only -14, giving 0,0,0. Group -11 flips -12 and nested
        /// -14 but not -15, giving 1,1,0. The single message is the warning for the empty
        /// selection.
        /// </summary>
        [Fact]
        public void CheckUncheck_TogglesSelectedCheckpointsAndThoseUnderAChecklistOrNestedGroup()
        {
            Chk.Seed();
            Chk.Assign(100, 0, 7);
            Tools oTools = Ui.Login();
            using (var d = new Dialogs())
            {
                var f = Open(0, 7, ref oTools);
                TreeList t = Chk.Tree(f, "xtlActiveChecklist");
                Func<object[]> fStatus = () => new[] { -12, -14, -15 }.Select(i => t.FindNodeByKeyID(i)["ITEM_STATUS"]).ToArray();
                t.Selection.Clear();
                Ui.Call(f, "tsbCheckUncheck_Click");
                Assert.Equal("Please select any checklist.", d.Last);
                Chk.Pick(t, -12, -15);
                Ui.Call(f, "tsbCheckUncheck_Click");
                Assert.Equal(new object[] { 1, 0, 1 }, fStatus());
                Chk.Pick(t, 100);
                Ui.Call(f, "tsbCheckUncheck_Click");
                Assert.Equal(new object[] { 0, 1, 0 }, fStatus());
                Chk.Pick(t, -13);
                Ui.Call(f, "tsbCheckUncheck_Click");
                Assert.Equal(new object[] { 0, 0, 0 }, fStatus());
                Chk.Pick(t, -11);
                Ui.Call(f, "tsbCheckUncheck_Click");
                Assert.Equal(new object[] { 1, 1, 0 }, fStatus());
                Assert.Single(d.Messages);
                f.Close();
            }
        }

        const string Ask = "There are open checkpoints in the checklist. Do you want to close them updating remarks as 'NA'?";
        const string Refuse = "Checklists cannot be completed with open checkpoints.";

        /// <summary>
        /// Each row gives CHKLST_TOBE_COMPLETED, CLOSE_CHK_PNTS_ON_CHKL_CLOSING, the login, the
        /// message expected before the save confirmation, and the remark expected on open
        /// checkpoint -14. Where the default login is asked the question, the other login gets
        /// Refuse instead.
        /// </summary>
        [Theory]
        [InlineData(0, 0, "admin", null, null)]
        [InlineData(0, 1, "admin", Ask, "N/A")]
        [InlineData(0, 1, "admin", Ask, null)]
        [InlineData(0, 1, "bob", Refuse, null)]
        [InlineData(1, 0, "admin", Refuse, null)]
        [InlineData(1, 1, "admin", Ask, "N/A")]
        [InlineData(1, 1, "admin", Ask, null)]
        [InlineData(1, 1, "bob", Refuse, null)]
        public void Save_OpenCheckpoints_SysConfigAndRightDecide(int iToBeCompleted, int iClosePoints, string sLogin, string sAsked, string sRemark)
        {
            Chk.Seed();
            Chk.Assign(100, 0, 7);
            Db.Exec("UPDATE SYS_CONFIG SET CHKLST_TOBE_COMPLETED = @p0, CLOSE_CHK_PNTS_ON_CHKL_CLOSING = @p1", iToBeCompleted, iClosePoints);
            Tools oTools = Ui.Login(sLogin);
            // The question is answered No only in rows that expect it and no remark. For example,
            // (0, 1, Ask, no remark) answers No and leaves -14 without a remark and the checklist
            // open, while (0, 1, Ask, "N/A") answers Yes.
            using (var d = new Dialogs { Answer = sAsked == Ask && sRemark == null ? DialogResult.No : DialogResult.Yes })
            {
                var f = Open(0, 7, ref oTools);
                string[] sSaved = new[] { sAsked, "Saved successfully." }.Where(m => m != null).ToArray();
                Ui.Call(f, "tsbSave_Click");
                Assert.Equal(sSaved, d.Messages);
                Assert.Equal(sRemark ?? (object)DBNull.Value, Chk.Item(-14, "ITEM_REMARKS") ?? DBNull.Value);
                // open checkpoints are closed with the checklist only as 'NA', or where no rule asks for them
                bool bCloses = sRemark != null || (iToBeCompleted == 0 && iClosePoints == 0);
                Ui.Call(f, "tsbSave_Close_Click");
                Assert.Equal(bCloses ? 1 : 0, Db.Scalar("SELECT CHECKLIST_STATUS FROM CHECKLIST_TRIGGER"));
                // After a Yes the open points are already closed, so save-and-close adds just one
                // confirmation. Every other row repeats its save messages; for example, (1, 0)
                // gives Refuse, Saved, Refuse, Saved.
                Assert.Equal(sSaved.Concat(sRemark != null ? new[] { "Saved successfully." } : sSaved), d.Messages);
                f.Close();
            }
        }

        /// <summary>
        /// Checklist 100 is assigned with type 0 and 200 with the default 1. Each case picks a row
        /// that the action rejects and expects its warning: 100 is not manually added, -21 is a
        /// checkpoint rather than a checklist, -12 is a seeded checkpoint, and -21 cannot take a
        /// new checkpoint.
        /// </summary>
        [Fact]
        public void AssignedTab_RemoveAndEditOnlyOnManualRows()
        {
            Chk.Seed();
            Chk.Assign(100, 0, 7, 0);
            Chk.Assign(200, 0, 7);
            Tools oTools = Ui.Login();
            using (var d = new Dialogs())
            {
                var f = Open(0, 7, ref oTools, "tpAssignedChecklists");
                TreeList t = Chk.Tree(f, "xtlAssignChecklist");
                foreach (var oCase in new[] {
                    Tuple.Create(100, "tsbRemoveChecklist_Click", "Please select a manually added checklist."),
                    Tuple.Create(-21, "tsbRemoveChecklist_Click", "Please select a manually added checklist."),
                    Tuple.Create(-12, "tsbEditCheckpoint_Click", "Please select a manually added checkpoint."),
                    Tuple.Create(-12, "tsbRemoveCheckpoint_Click", "Please select a manually added checkpoint."),
                    Tuple.Create(-21, "tsbAddCheckpoint_Click", "Please select a checklist/checkgroup for adding checkpoint.") })
                {
                    Chk.Pick(t, oCase.Item1);
                    Ui.Call(f, oCase.Item2);
                    Assert.Equal(oCase.Item3, d.Last);
                }
                // Five warnings, one per case, and the 2 assignments and 6 seeded items are
                // unchanged.
                Assert.Equal(5, d.Messages.Count);
                Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM CHECKLIST_ASSIGN"));
                Assert.Equal(6L, Db.Scalar("SELECT count(*) FROM CHECKLIST_ITEM"));
                f.Close();
            }
        }

        /// <summary>
        /// The token is set to an unknown value before saving. The save still succeeds, the token
        /// changes, and -12 is stored ticked.
        /// </summary>
        [Fact]
        public void Post_UnknownTokenIsRefused_ThenReloginAndPostAgain()
        {
            Chk.Seed();
            Chk.Assign(100, 0, 7);
            Tools oTools = Ui.Login();
            using (var d = new Dialogs())
            {
                var f = Open(0, 7, ref oTools);
                Chk.Pick(Chk.Tree(f, "xtlActiveChecklist"), -12);
                Ui.Call(f, "tsbCheckUncheck_Click");
                oTools.sToken = "stale";
                Ui.Call(f, "tsbSave_Click");
                Assert.Equal("Saved successfully.", d.Last);
                Assert.NotEqual("stale", oTools.sToken);
                Assert.Equal(1, Chk.Item(-12));
                // Closing the trigger directly in the database makes the next save fail with a
                // message ending " is not active."
                Db.Exec("UPDATE CHECKLIST_TRIGGER SET CHECKLIST_STATUS = 1");
                Ui.Call(f, "tsbSave_Click");
                Assert.EndsWith(" is not active.", d.Last);
                f.Close();
            }
        }
    }
}
