/*
 * Drives each checklist screen through its private controls and click handlers against a freshly
 * rebuilt database, then checks both what the screen's trees show and which rows the tables hold.
 * Each test resets the database (directly or through SeedTransaction), inserts only the rows it
 * needs, logs in, and shows forms inside a Dialogs. The Dialogs' OnForm answers pickers and entry
 * forms, and its Messages list records every message box in order. Most expected messages are
 * looked up through MsgManager by code, so the tests check which message appeared rather than its
 * wording; a few compare literal text. The helpers at the top read and write controls by field
 * name.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Shared;
using WMsg;
using Xunit;

namespace CheckList.Tests
{
    /// <summary>The legacy screens, driven as a user would.</summary>
    public class LegacyScreensTests
    {
        static TreeList Tree(Form f, string sName) { return Ui.Get<TreeList>(f, sName); }
        /// <summary>
        /// Text and Type go through Ui.Get, so the name must match the form's field exactly.
        /// Writing Text clicks nothing, so tests call the handler afterwards.
        /// </summary>
        static string Text(Form f, string sName) { return Ui.Get<Control>(f, sName).Text; }
        static void Type(Form f, string sName, string sText) { Ui.Get<Control>(f, sName).Text = sText; }
        /// <summary>
        /// The named member may be a control or a tool-strip item. Both have Enabled but share no
        /// base type, so anything that is not a Control is cast to ToolStripItem.
        /// </summary>
        static bool Enabled(Form f, string sName) { object o = Ui.Get<object>(f, sName); return o is Control ? ((Control)o).Enabled : ((ToolStripItem)o).Enabled; }
        /// <summary>
        /// Reads the field from each top-level node in display order, converted to string; child
        /// nodes are not visited.
        /// </summary>
        static string[] Col(TreeList t, string sField) { return t.Nodes.Select(n => Convert.ToString(n[sField])).ToArray(); }
        /// <summary>
        /// Setting FocusedNode is how the tests pick a row; the header test shows that it fills the
        /// screen's description box. Comparing as strings lets an int id match whatever numeric
        /// type the tree holds. Single throws unless exactly one top-level node matches.
        /// </summary>
        static TreeListNode Focus(TreeList t, string sField, object oValue)
        {
            return t.FocusedNode = t.Nodes.Single(n => Convert.ToString(n[sField]) == Convert.ToString(oValue));
        }
        /// <summary>
        /// First column of each row as boxed values; tests compare these with int arrays, so the
        /// columns must come back as int.
        /// </summary>
        static object[] Ids(string sSQL) { return Db.Rows(sSQL).Rows.Cast<DataRow>().Select(r => r[0]).ToArray(); }
        /// <summary>
        /// Resolves a message code to its text, so expectations follow whatever MsgManager returns
        /// for that code.
        /// </summary>
        static string M(string sCode) { return MsgManager.GetMessage(sCode); }

        /// <summary>Answers the checklist picker by focusing checklist iChk and pressing Select.</summary>
        static Action<Form> Pick(int iChk)
        {
            // Meant as an OnForm: it focuses checklist iChk in the picker's tree and presses
            // Select, so the screen that opened the picker receives that checklist.
            return f => { Focus(Tree(f, "xtlClassType"), "CHECKLIST_ID", iChk); Ui.Call(f, "btnSelect_Click"); };
        }

        /// <summary>
        /// sValues is pasted in as a VALUES list, e.g. "(1, 5, 'WF', 'Release')" adds header 1 for
        /// object type 5 with subtype WF.
        /// </summary>
        static void Headers(string sValues) { Db.Exec("INSERT INTO CHKL_HDR_MSTR (CHK_ID, OBJ_TYPE, OBJ_SUBTYPE, DESCR) VALUES " + sValues); }

        [Fact]
        public void HeaderMaster_ListsAddsRenamesDeletes()
        {
            Db.Reset();
            // Four headers over three object types; the two of type 5 differ in subtype, 'WF' and
            // 'Work Flow'.
            Headers("(1, 5, 'WF', 'Release'), (2, 5, 'Work Flow', 'Hand-over'), (7, 1, '3', 'Spec'), (3, 3, 'DCR', 'Impact')");
            Tools oTools = Ui.Login();
            using (var d = new Dialogs())
            {
                var f = Ui.Show(new _frmCheckListHeaderMaster(ref oTools));
                TreeList t = Tree(f, "xtlCLHM");
                var cmb = Ui.Get<ComboBox>(f, "cmbObject");
                // The object combo lists five entries from its data source in this order; indexes
                // 2 and 4 below select DCR and Work Flow.
                Assert.Equal(new[] { "Document", "Task", "DCR", "DCN", "Work Flow" }, cmb.Items.Cast<DataRowView>().Select(r => r["OBJECT"].ToString()));
                cmb.SelectedIndex = 2;
                Assert.Equal(new[] { "Impact" }, Col(t, "DESCR"));
                // Choosing Work Flow lists only header 1 (subtype 'WF') and not header 2, whose
                // subtype is 'Work Flow'; Search then lists both type-5 headers.
                cmb.SelectedIndex = 4;
                Assert.Equal(new[] { "Release" }, Col(t, "DESCR"));
                Ui.Call(f, "btnSearch_Click");
                Assert.Equal(new[] { "Release", "Hand-over" }, Col(t, "DESCR"));
                // The padded text is stored trimmed. The new header gets id 8, one above the
                // highest existing id 7, with the login as editor, service id 1 and a fresh
                // timestamp.
                Type(f, "txtDescr", " Closing ");
                Ui.Call(f, "btnAdd_Click");
                // RECENT is computed in the query, so the timestamp check uses the database's
                // clock, not the test's.
                DataRow r = Db.Rows("SELECT *, LAST_EDITED_ON > LOCALTIMESTAMP - interval '1 minute' AS RECENT FROM CHKL_HDR_MSTR WHERE CHK_ID = 8").Rows[0];
                Assert.Equal(new object[] { 5, "WF", "Closing", "admin", 1, true }, new[] { r["OBJ_TYPE"], r["OBJ_SUBTYPE"], r["DESCR"], r["LAST_EDITED_BY"], r["SRV_ID"], r["RECENT"] });
                Assert.Contains("Closing", Col(t, "DESCR"));
                // Focusing the new row fills the description box, which the rename then edits.
                Focus(t, "CHK_ID", 8);
                Assert.Equal("Closing", Text(f, "txtDescr"));
                Type(f, "txtDescr", "Closed");
                Ui.Call(f, "btnUpdate_Click");
                Assert.Equal("Closed", Db.Scalar("SELECT DESCR FROM CHKL_HDR_MSTR WHERE CHK_ID = 8"));
                Assert.Contains("Closed", Col(t, "DESCR"));
                Focus(t, "CHK_ID", 8);
                // The item screen is still open after the handler returns, so it is shown
                // modelessly; the test finds it among open forms and closes it itself.
                Ui.Call(f, "btnItemDetails_Click");
                Form oItems = Application.OpenForms.OfType<frmCheckItem>().Single();
                Assert.Equal("Closed", Text(oItems, "txtChk"));
                oItems.Close();
                // Delete acts on the still-focused header 8: one message box appears, the row is
                // gone, and the list keeps the two type-5 headers.
                Ui.Call(f, "btnDelete_Click");
                Assert.Equal(new[] { M("M_689") }, d.Messages);
                Assert.Empty(Ids("SELECT CHK_ID FROM CHKL_HDR_MSTR WHERE CHK_ID = 8"));
                Assert.Equal(new[] { "Release", "Hand-over" }, Col(t, "DESCR"));
                // Clear empties both the tree and the object-type box.
                Ui.Call(f, "btnClear_Click");
                Assert.Equal(0, t.Nodes.Count);
                Assert.Equal("", Text(f, "txtObjectType"));
                f.Close();
            }
        }

        [Fact]
        public void HeaderMaster_Refusals()
        {
            Db.Reset();
            Headers("(1, 5, 'WF', 'Release')");
            // Header 1 gets a detail row, which later blocks its deletion.
            Db.Exec("INSERT INTO CHKL_ITEMS VALUES (10, 'Signed'); INSERT INTO CHKL_DTL_MSTR VALUES (1, 10)");
            Tools oTools = Ui.Login();
            using (var d = new Dialogs())
            {
                var f = Ui.Show(new _frmCheckListHeaderMaster(ref oTools));
                var cmb = Ui.Get<ComboBox>(f, "cmbObject");
                // Four adds, each refused with its own message: with no object chosen, with the
                // first object (index 0), with a blank description, and with a description
                // containing an apostrophe. The table keeps its single header.
                Type(f, "txtDescr", "New");
                Ui.Call(f, "btnAdd_Click");
                cmb.SelectedIndex = 0;
                Type(f, "txtDescr", "New");
                Ui.Call(f, "btnAdd_Click");
                cmb.SelectedIndex = 4;
                Type(f, "txtDescr", "  ");
                Ui.Call(f, "btnAdd_Click");
                Type(f, "txtDescr", "Bob's");
                Ui.Call(f, "btnAdd_Click");
                Assert.Equal(new[] { M("M_6837"), M("M_6836"), M("M_5652"), M("M_6288") }, d.Messages);
                Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM CHKL_HDR_MSTR"));
                // Cleared so the next three messages can be checked by position.
                d.Messages.Clear();
                TreeList t = Tree(f, "xtlCLHM");
                // Both updates are refused, one blank and one containing an apostrophe; header 1
                // is refocused before each.
                foreach (string s in new[] { " ", "Bob's" })
                {
                    Focus(t, "CHK_ID", 1);
                    Type(f, "txtDescr", s);
                    Ui.Call(f, "btnUpdate_Click");
                }
                // Deleting header 1 is refused because of its detail row.
                Focus(t, "CHK_ID", 1);
                Ui.Call(f, "btnDelete_Click");
                Assert.Equal(3, d.Messages.Count);
                Assert.Contains("Cannot Update Empty Description", d.Messages[0]);
                Assert.Contains("Invalid Check List Description", d.Messages[1]);
                Assert.Contains("Cannot delete, Check list item(s) added", d.Messages[2]);
                // The stored description survives both refused updates.
                Assert.Equal("Release", Db.Scalar("SELECT DESCR FROM CHKL_HDR_MSTR WHERE CHK_ID = 1"));
                f.Close();
            }
        }

        [Fact]
        public void CheckItem_AddsPickedItemRenamesDeletes()
        {
            Db.Reset();
            Headers("(1, 5, 'WF', 'Release')");
            // Two items, of which only 10 is attached to header 1; 11 is the one the picker adds.
            Db.Exec("INSERT INTO CHKL_ITEMS VALUES (10, 'Signed'), (11, 'Tagged'); INSERT INTO CHKL_DTL_MSTR VALUES (1, 10)");
            Tools oTools = Ui.Login();
            // Answers the item picker by focusing item 11 and pressing Select.
            Action<Form> oPickItem = m => { Focus(Tree(m, "xtlCheckListItems"), "ID", 11); Ui.Call(m, "btnSelect_Click"); };
            using (var d = new Dialogs(oPickItem))
            {
                // Opened with the header's description and id; the tree lists only items attached
                // to that header.
                var f = Ui.Show(new frmCheckItem(ref oTools, "Release", 1));
                TreeList t = Tree(f, "xtlCLDetails");
                Assert.Equal("Release", Text(f, "txtChk"));
                Assert.Equal(new[] { "Signed" }, Col(t, "DESCR"));
                Ui.Call(f, "btnAdd_Click");
                // Add opens the item master modally as a picker, the only dialog seen here.
                Assert.IsType<frmCheckListItemMaster>(d.Seen.Single());
                Assert.Equal(new object[] { 10, 11 }, Ids("SELECT CHK_DET_ID FROM CHKL_DTL_MSTR WHERE CHK_ID = 1 ORDER BY 1"));
                Assert.Equal(new[] { "Signed", "Tagged" }, Col(t, "DESCR"));
                // Renaming an attached row changes the description in CHKL_ITEMS itself.
                Focus(t, "CHK_DET_ID", 11);
                Type(f, "txtCheckItemDescription", "Tagged v2");
                Ui.Call(f, "btnUpdate_Click");
                Assert.Equal("Tagged v2", Db.Scalar("SELECT DESCR FROM CHKL_ITEMS WHERE ID = 11"));
                Assert.Equal(new[] { "Signed", "Tagged v2" }, Col(t, "DESCR"));
                // Deleting item 10 removes both its link row and the item row, as the two queries
                // show.
                Focus(t, "CHK_DET_ID", 10);
                Ui.Call(f, "btnDelete_Click");
                Assert.Equal(new[] { M("M_693") }, d.Messages);
                Assert.Equal(new object[] { 11 }, Ids("SELECT CHK_DET_ID FROM CHKL_DTL_MSTR"));
                Assert.Equal(new object[] { 11 }, Ids("SELECT ID FROM CHKL_ITEMS"));
                Assert.Equal(new[] { "Tagged v2" }, Col(t, "DESCR"));
                // With no selection, Delete refuses with a prompt and the link table keeps its one
                // row.
                t.Selection.Clear();
                Ui.Call(f, "btnDelete_Click");
                Assert.Contains("Select Check List Item for Deletion", d.Last);
                Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM CHKL_DTL_MSTR"));
                f.Close();
            }
        }

        [Fact]
        public void ItemMaster_AddsUpdatesDeletesSelects()
        {
            Db.Reset();
            Db.Exec("INSERT INTO CHKL_ITEMS VALUES (4, 'Signed'), (9, 'Tagged')");
            Tools oTools = Ui.Login();
            using (var d = new Dialogs())
            {
                // Mode 0 opens the master for maintenance with Select disabled; mode 1 below is
                // used for picking.
                var f = Ui.Show(new frmCheckListItemMaster(ref oTools, 0));
                TreeList t = Tree(f, "xtlCheckListItems");
                Assert.False(Enabled(f, "btnSelect"));
                // The new item gets id 10, one above the highest existing id 9.
                Type(f, "txtItemDescr", "Approved");
                Ui.Call(f, "btnAdd_Click");
                Assert.Equal("Approved", Db.Scalar("SELECT DESCR FROM CHKL_ITEMS WHERE ID = 10"));
                Assert.Contains("Approved", Col(t, "DESCR"));
                Focus(t, "ID", 4);
                Type(f, "txtItemDescr", "Signed off");
                Ui.Call(f, "btnUpdate_Click");
                Assert.Equal("Signed off", Db.Scalar("SELECT DESCR FROM CHKL_ITEMS WHERE ID = 4"));
                // Deleting item 9 raises two message boxes, both answered with the default;
                // afterwards ids 4 and 10 remain.
                Focus(t, "ID", 9);
                Ui.Call(f, "btnDelete_Click");
                Assert.Equal(new[] { M("M_4370"), M("M_693") }, d.Messages);
                Assert.Equal(new object[] { 4, 10 }, Ids("SELECT ID FROM CHKL_ITEMS ORDER BY 1"));
                // Tree order is not asserted, so descriptions are sorted before comparing.
                Assert.Equal(new[] { "Approved", "Signed off" }, Col(t, "DESCR").OrderBy(s => s));
                f.Close();

                // In picking mode, Select copies the focused item's id and description into public
                // properties and hides or disposes the form, which is how a caller reads the
                // choice.
                var s1 = Ui.Show(new frmCheckListItemMaster(ref oTools, 1));
                Focus(Tree(s1, "xtlCheckListItems"), "ID", 10);
                Ui.Call(s1, "btnSelect_Click");
                Assert.Equal(10, s1.CHKITEM_ID);
                Assert.Equal("Approved", s1.CHKITEM_DESCR);
                Assert.True(s1.IsDisposed || !s1.Visible);
            }
        }

        [Fact]
        public void ItemMaster_Refusals_AndFirstIdOnEmptyTable()
        {
            Db.Reset();
            Tools oTools = Ui.Login();
            using (var d = new Dialogs())
            {
                var f = Ui.Show(new frmCheckListItemMaster(ref oTools, 0));
                TreeList t = Tree(f, "xtlCheckListItems");
                // A blank add is refused with literal text; the later add of First gets id 1 on
                // the empty table and raises no message.
                Type(f, "txtItemDescr", " ");
                Ui.Call(f, "btnAdd_Click");
                Type(f, "txtItemDescr", "First");
                Ui.Call(f, "btnAdd_Click");
                Assert.Equal(new object[] { 1 }, Ids("SELECT ID FROM CHKL_ITEMS"));
                // Item 1 is attached to a header directly in the database, so the screen's next
                // delete is refused.
                Db.Exec("INSERT INTO CHKL_HDR_MSTR (CHK_ID, OBJ_TYPE, DESCR) VALUES (1, 5, 'Release'); INSERT INTO CHKL_DTL_MSTR VALUES (1, 1)");
                Focus(t, "ID", 1);
                // An empty update is refused with text different from the add refusal.
                Type(f, "txtItemDescr", "");
                Ui.Call(f, "btnUpdate_Click");
                Focus(t, "ID", 1);
                Ui.Call(f, "btnDelete_Click");
                // The rows are removed directly, so the screen still lists item 1; deleting it
                // then draws a different second message, and the tree keeps showing First.
                Db.Exec("DELETE FROM CHKL_DTL_MSTR; DELETE FROM CHKL_ITEMS");
                Focus(t, "ID", 1);
                Ui.Call(f, "btnDelete_Click");
                Assert.Equal(new[] { "Empty Description.", "Check description cannot be empty.", M("M_693"), M("M_5504"), M("M_693"), M("M_5596") }, d.Messages);
                Assert.Equal(new[] { "First" }, Col(t, "DESCR"));
                f.Close();
            }
        }

        [Fact]
        public void ItemsList_AddsChangesRemoves()
        {
            Db.Reset();
            Headers("(1, 5, 'WF', 'Release')");
            Db.Exec("INSERT INTO CHKL_ITEMS VALUES (3, 'Signed'), (5, 'Tagged'); INSERT INTO CHKL_DTL_MSTR VALUES (1, 5)");
            Tools oTools = Ui.Login();
            string sText = "Approved";
            // Each entry form opened by Add or Properties gets sText typed and OK pressed. The
            // lambda reads sText when the form appears, so changing it between uses changes what
            // is entered.
            using (var d = new Dialogs(e => { Type(e, "txtItemDescr", sText); Ui.Call(e, "btnOK_Click"); }))
            {
                var f = Ui.Show(new frmCheckItemsList("Classic", ref oTools));
                TreeList t = Tree(f, "xtlCheckListItems");
                Assert.Equal(new[] { "Signed", "Tagged" }, Col(t, "DESCR"));
                Ui.Call(f, "btnAdd_Click");
                // The new item gets id 6, one above the highest 5, and appears last in the list.
                Assert.Equal("Approved", Db.Scalar("SELECT DESCR FROM CHKL_ITEMS WHERE ID = 6"));
                Assert.Equal(new[] { "Signed", "Tagged", "Approved" }, Col(t, "DESCR"));
                Focus(t, "ID", 3);
                sText = "Signed off";
                // Properties edits the focused item 3 through the same entry form.
                Ui.Call(f, "btnProperties_Click");
                Assert.Equal("Signed off", Db.Scalar("SELECT DESCR FROM CHKL_ITEMS WHERE ID = 3"));
                Assert.Equal(new[] { "Signed off", "Tagged", "Approved" }, Col(t, "DESCR"));
                // Both Add and Properties went through frmCheckEntry dialogs.
                Assert.Equal(2, d.Seen.OfType<frmCheckEntry>().Count());
                Focus(t, "ID", 5);
                // Removing item 5, which is attached to header 1, shows two messages and leaves it
                // in place; removing 6 shows one and deletes it.
                Ui.Call(f, "btnRemove_Click");
                Focus(t, "ID", 6);
                Ui.Call(f, "btnRemove_Click");
                Assert.Equal(new[] { M("M_693"), M("M_5504"), M("M_693") }, d.Messages);
                Assert.Equal(new object[] { 3, 5 }, Ids("SELECT ID FROM CHKL_ITEMS ORDER BY 1"));
                Assert.Equal(new[] { "Signed off", "Tagged" }, Col(t, "DESCR"));
                f.Close();
            }
        }

        [Fact]
        public void ItemsList_SearchMatchesPrefixWhateverItsCase()
        {
            Db.Reset();
            Db.Exec("INSERT INTO CHKL_ITEMS VALUES (1, 'Alpha'), (2, 'alpine'), (3, 'Beta'), (4, 'Salt')");
            // Filled inside the timer callback, while Main is running the screen.
            string[] sShown = null;
            bool bClosed = false;
            using (new Dialogs())
            using (var oTimer = new Timer { Interval = 50 })
            {
                // A second timer finds the items list after the host shows it and drives the
                // search from the UI thread; the values it records are checked only after Main
                // returns.
                oTimer.Tick += (s, e) =>
                {
                    var f = Application.OpenForms.OfType<frmCheckItemsList>().FirstOrDefault();
                    if (f == null || !f.Visible) return;
                    // Stopped first so the callback runs only once.
                    oTimer.Stop();
                    try
                    {
                        // The mixed-case term 'aL' keeps Alpha and alpine, but not Salt, where the
                        // letters sit mid-word, and not Beta.
                        Ui.Get<ToolStripComboBox>(f, "tsbCmbLookFor").Text = "aL";
                        Ui.Call(f, "btnSearch_Click");
                        sShown = Col(Tree(f, "xtlCheckListItems"), "DESCR");
                    }
                    finally
                    {
                        // Close is clicked on the tool strip so its own handler runs; bClosed
                        // records whether that hid the form, and the Close after it ends the
                        // screen either way.
                        Ui.Get<ToolStripButton>(f, "btnClose").PerformClick();
                        bClosed = !f.Visible;
                        f.Close();
                    }
                };
                oTimer.Start();
                // Only the login's side effects matter here; the returned Tools is discarded.
                Ui.Login();
                Assert.Equal(0, CheckListHost.Program.Main(new[] { "frmCheckItemsList", "Classic" }));
            }
            Assert.Equal(new[] { "Alpha", "alpine" }, sShown);
            Assert.True(bClosed);
        }

        [Fact]
        public void ObjCheckListLink_ListsTypesAndLinksPickedChecklist()
        {
            Db.Reset();
            // Headers 1 and 2 belong to document type 3. The link row ties checklist 1 to object
            // type 3, id 1, as the later query reads it.
            Headers("(1, 1, '3', 'Spec review'), (2, 1, '3', 'Drawing check')");
            Db.Exec("INSERT INTO DOC_TYPE_MSTR VALUES (3, 'Spec'), (4, 'Drawing'); INSERT INTO WBS_TASK_TYPE_MSTR VALUES (8, 'Coding')");
            Db.Exec("INSERT INTO CHKL_OBJ_LINK VALUES (3, 1, 1)");
            Tools oTools = Ui.Login();
            using (var d = new Dialogs(Pick(2)))
            {
                var f = Ui.Show(new frmObjCheckListLink(ref oTools));
                var cbo = Ui.Get<ComboBox>(f, "cboObjectType");
                TreeList tTypes = Tree(f, "xtlObjectType"), tLinks = Tree(f, "xtlCheckList");
                // Task lists the one task type. Document lists Drawing before Spec, though Spec
                // was inserted first.
                cbo.SelectedIndex = cbo.Items.IndexOf("Task");
                Assert.Equal(new[] { "Coding" }, Col(tTypes, "DESCR"));
                cbo.SelectedIndex = cbo.Items.IndexOf("Document");
                Assert.Equal(new[] { "Drawing", "Spec" }, Col(tTypes, "DESCR"));
                Focus(tTypes, "ID", 3);
                Assert.Equal(new[] { "Spec review" }, Col(tLinks, "DESCR"));
                // Three picker rounds. Exit cancels without a change, picking the already linked
                // checklist 1 draws one message, and picking 2 links it silently, so the message
                // count stays one.
                d.OnForm = p => Ui.Call(p, "btnExit_Click");
                Ui.Call(f, "btnAddClass_Click");
                d.OnForm = Pick(1);
                Ui.Call(f, "btnAddClass_Click");
                Assert.Single(d.Messages);
                d.OnForm = Pick(2);
                Ui.Call(f, "btnAddClass_Click");
                Assert.Equal(3, d.Seen.OfType<frmSelectCheckList>().Count());
                Assert.Equal(new object[] { 1, 2 }, Ids("SELECT CHK_ID FROM CHKL_OBJ_LINK WHERE OBJ_TYPE = 3 AND OBJ_ID = 1 ORDER BY 1"));
                Assert.Single(d.Messages);
                // Ids are read through the tree's id column object and sorted, since row order is
                // not asserted.
                var oIdColumn = Ui.Get<DevExpress.XtraTreeList.Columns.TreeListColumn>(f, "tlcClassId");
                Assert.Equal(new object[] { 1, 2 }, tLinks.Nodes.Select(n => n[oIdColumn]).OrderBy(o => o).ToArray());
                // Exit is clicked as a real button, which hides the form.
                Ui.Get<Button>(f, "btnExit").PerformClick();
                Assert.False(f.Visible);
            }
        }

        [Fact]
        public void ManageCheckList_ObjectLinksAddDeleteUpdate()
        {
            Db.Reset();
            // Headers 1 and 2 are for task type 8 and header 3 for document type 3; task 12 is of
            // type 8, document 7 of type 3, and each has one link.
            Headers("(1, 2, '8', 'Build'), (2, 2, '8', 'Test'), (3, 1, '3', 'Spec review')");
            Db.Exec("INSERT INTO WBS_TASK_TYPE_MSTR VALUES (8, 'Coding'); INSERT INTO WBS_DETAILS VALUES (12, 8, NULL)");
            Db.Exec("INSERT INTO DOC_TYPE_MSTR VALUES (3, 'Spec'); INSERT INTO DOC_INFO VALUES (7, 3, NULL)");
            Db.Exec("INSERT INTO CHKL_OBJ_LINK VALUES (2, 12, 1), (1, 7, 3)");
            Tools oTools = Ui.Login();
            DataTable oHanded = null;
            using (var d = new Dialogs(Pick(2)))
            {
                // For task 12 only the linked Build is listed; Add through the picker links Test
                // as well.
                var f = Ui.Show(new frmManageCheckList(ref oTools, 2, 12));
                TreeList t = Tree(f, "xtlCheckList");
                Assert.Equal(new[] { "Build" }, Col(t, "DESCR"));
                Ui.Call(f, "btnAdd_Click");
                Assert.Equal(new object[] { 1, 2 }, Ids("SELECT CHK_ID FROM CHKL_OBJ_LINK WHERE OBJ_TYPE = 2 AND OBJ_ID = 12 ORDER BY 1"));
                Assert.Equal(new[] { "Build", "Test" }, Col(t, "DESCR"));
                Focus(t, "CHK_ID", 1);
                // Deleting the focused link shows one message and removes only that link.
                Ui.Call(f, "btnDelete_Click");
                Assert.Equal(new[] { M("M_376") }, d.Messages);
                Assert.Equal(new object[] { 2 }, Ids("SELECT CHK_ID FROM CHKL_OBJ_LINK WHERE OBJ_TYPE = 2 AND OBJ_ID = 12"));
                Assert.Equal(new[] { "Test" }, Col(t, "DESCR"));
                // Update opens the master checklist screen modally. The answer keeps the table
                // handed to it, checks the object id it shows, and closes it.
                d.OnForm = m => { oHanded = Ui.Get<DataSet>(m, "oDsMaster").Tables[0]; Assert.Equal("12", Text(m, "txtObjectID")); m.Close(); };
                Focus(t, "CHK_ID", 2);
                Ui.Call(f, "btnUpdate_Click");
                Assert.IsType<frmMasterCheckList>(d.Seen.Last());
                // The handed table holds only the focused checklist's id and description.
                Assert.Equal(new object[] { 2, "Test" }, oHanded.Rows.Cast<DataRow>().Single().ItemArray);
                f.Close();
                // Document 7 lists only its own link, so the list depends on the object type and
                // id passed in.
                var g = Ui.Show(new frmManageCheckList(ref oTools, 1, 7));
                Assert.Equal(new[] { "Spec review" }, Col(Tree(g, "xtlCheckList"), "DESCR"));
                g.Close();
                int iSeen = d.Seen.Count;
                // Task 99 has nothing to list, and Update then opens no dialog, as the unchanged
                // Seen count shows.
                var h = Ui.Show(new frmManageCheckList(ref oTools, 2, 99));
                Ui.Call(h, "btnUpdate_Click");
                Assert.Equal(iSeen, d.Seen.Count);
                h.Close();
            }
        }

        [Fact]
        public void ManageCheckList_StageListsChecklistsOfTheObjectsType()
        {
            Db.Reset();
            Headers("(1, 1, '3', 'Spec review'), (2, 1, '4', 'Drawing check'), (3, 2, '8', 'Build')");
            Db.Exec("INSERT INTO DOC_TYPE_MSTR VALUES (3, 'Spec'), (4, 'Drawing'); INSERT INTO DOC_INFO VALUES (7, 3, NULL)");
            Db.Exec("INSERT INTO WBS_TASK_TYPE_MSTR VALUES (8, 'Coding'); INSERT INTO WBS_DETAILS VALUES (12, 8, NULL)");
            // Stage 9 has all three headers attached, across both object types and two document
            // types.
            Db.Exec("INSERT INTO WF_TEAM_STAGE_DET VALUES (9, 1, 'Review'); INSERT INTO WF_TEAM_STAGE_CHK_LST_DET VALUES (9, 1), (9, 2), (9, 3)");
            Tools oTools = Ui.Login();
            DataTable oHanded = null;
            // The answer keeps the table handed to the master screen and closes it.
            using (new Dialogs(m => { oHanded = Ui.Get<DataSet>(m, "oDsMaster").Tables[0]; m.Close(); }))
            {
                // Each case gives object type, object id and the expected checklist. Document 7,
                // of type 3, shows only Spec review, not Drawing check of type 4; task 12 shows
                // only Build.
                foreach (int[] o in new[] { new[] { 1, 7, 1 }, new[] { 2, 12, 3 } })
                {
                    // The fourth argument is the stage; opened this way, Add and Delete are
                    // disabled.
                    var f = Ui.Show(new frmManageCheckList(ref oTools, o[0], o[1], 9));
                    string sDescr = o[0] == 1 ? "Spec review" : "Build";
                    Assert.Equal(new[] { sDescr }, Col(Tree(f, "xtlCheckList"), "DESCR"));
                    Assert.False(Enabled(f, "btnAdd") || Enabled(f, "btnDelete"));
                    Focus(Tree(f, "xtlCheckList"), "CHK_ID", o[2]);
                    Ui.Call(f, "btnUpdate_Click");
                    Assert.Equal(new object[] { o[2], sDescr }, oHanded.Rows.Cast<DataRow>().Single().ItemArray);
                    f.Close();
                }
            }
        }

        [Fact]
        public void MasterCheckList_AddWritesTransactionsDeleteRemovesRow()
        {
            Db.Reset();
            Headers("(1, 2, '8', 'Build'), (2, 2, '8', 'Test')");
            Db.Exec("INSERT INTO CHKL_ITEMS VALUES (10, 'Unit'), (11, 'Lint'); INSERT INTO CHKL_DTL_MSTR VALUES (2, 10), (2, 11)");
            // The caller's data set carries the current list, one table keyed by CHK_ID holding
            // Build. It is passed by reference and the screen changes it in place.
            DataSet oDs = new DataSet();
            oDs.Tables.Add().Columns.Add("CHK_ID", typeof(int));
            oDs.Tables[0].Columns.Add("DESCR");
            oDs.Tables[0].Rows.Add(1, "Build");
            oDs.Tables[0].PrimaryKey = new[] { oDs.Tables[0].Columns[0] };
            Tools oTools = Ui.Login();
            using (var d = new Dialogs(Pick(2)))
            {
                // The three text boxes show the object name, the type description and the object
                // id from the arguments.
                var f = Ui.Show(new frmMasterCheckList(ref oTools, ref oDs, "Task", 2, "Coding", "8", 12));
                TreeList t = Tree(f, "xtlMasterCheckList");
                Assert.Equal(new[] { "Task", "Coding", "12" }, new[] { Text(f, "txtObject"), Text(f, "txtObjectType"), Text(f, "txtObjectID") });
                Assert.Equal(new[] { "Build" }, Col(t, "DESCR"));
                // Adding picked checklist 2 writes one header transaction (id 1, object 2/12,
                // status 0) and one detail row with value 0 for each of its items 10 and 11,
                // without any message.
                Ui.Call(f, "btnAdd_Click");
                Assert.Equal(new object[] { 1, 2, 12, 2, "Test", 0 }, Db.Rows("SELECT CLH_ID, OBJ, OBJ_ID, CHK_ID, DESCR, STATUS FROM CHKL_HDR_TRAN").Rows.Cast<DataRow>().Single().ItemArray);
                Assert.Equal(new object[] { 10, 11 }, Ids("SELECT CLD_ID FROM CHKL_DTL_TRAN WHERE CLH_ID = 1 AND CH_VALUE = 0 ORDER BY 1"));
                Assert.Equal(new[] { "Build", "Test" }, Col(t, "DESCR"));
                Assert.Empty(d.Messages);
                // Adding the same checklist again shows one message and writes no more rows.
                Ui.Call(f, "btnAdd_Click");
                Assert.Single(d.Messages);
                Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM CHKL_HDR_TRAN"));
                Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM CHKL_DTL_TRAN"));
                Focus(t, "CHK_ID", 1);
                // Delete removes checklist 1 from the caller's data set, not only from the tree.
                Ui.Call(f, "btnDelete_Click");
                Assert.Equal(new object[] { 2 }, oDs.Tables[0].Rows.Cast<DataRow>().Select(r => r["CHK_ID"]).ToArray());
                Assert.Equal(new[] { "Test" }, Col(t, "DESCR"));
                f.Close();
            }
        }

        /// <summary>
        /// One header transaction for object 2/12 and checklist 5, with two detail rows 10 and 11
        /// at value 0 and empty remarks.
        /// </summary>
        static void SeedTransaction()
        {
            Db.Reset();
            Db.Exec("INSERT INTO CHKL_HDR_TRAN VALUES (1, 2, 12, 5, 'Release', 0); INSERT INTO CHKL_DTL_TRAN VALUES (1, 10, 'Unit', 0, ''), (1, 11, 'Lint', 0, '')");
        }

        /// <summary>
        /// Ticks a row the way the keyboard does: focus it, move to the check column, and send
        /// Space to the tree's protected OnKeyDown, which Call finds on the tree's class.
        /// </summary>
        static void Tick(Form f, int iCldId)
        {
            TreeList t = Tree(f, "xtlCheckListItem");
            Focus(t, "CLD_ID", iCldId);
            t.FocusedColumn = Ui.Get<DevExpress.XtraTreeList.Columns.TreeListColumn>(f, "CheckColumn");
            Ui.Call(t, "OnKeyDown", new KeyEventArgs(Keys.Space));
        }

        [Fact]
        public void UpdateCheckItems_WritesTickedRows()
        {
            SeedTransaction();
            Tools oTools = Ui.Login();
            using (var d = new Dialogs())
            {
                // Opened for object 2/12 and checklist 5; the last argument 1 allows editing,
                // while 0 in the next test makes the screen read-only.
                var f = Ui.Show(new frmUpdateCheckItems(ref oTools, 2, 12, 5, 1));
                Assert.Equal("Release", Text(f, "txtCheckListDescription"));
                Assert.Equal(new[] { "Unit", "Lint" }, Col(Tree(f, "xtlCheckListItem"), "DESCR"));
                Tick(f, 11);
                TreeList t = Tree(f, "xtlCheckListItem");
                Focus(t, "CLD_ID", 10);
                t.Nodes[1].Selected = true;   // another row selected: the edited one is still the one saved
                t.Nodes[0].Selected = false;
                t.FocusedColumn = Ui.Get<DevExpress.XtraTreeList.Columns.TreeListColumn>(f, "Remarks");
                // A key press opens the cell editor on the remarks column; its text box is filled
                // and posted into row 10.
                Ui.Call(t, "OnKeyPress", new KeyPressEventArgs('x'));
                t.Controls.OfType<TextBox>().Single().Text = "Bob's note";
                t.PostEditor();
                // Update saves row 11 ticked and row 10's remark with the apostrophe intact, keeps
                // header status 0 because not every row is ticked, shows one message and disposes
                // the form.
                Ui.Call(f, "btnUpdate_Click");
                Assert.Equal(new[] { "10 0 Bob's note", "11 1 " }, Db.Rows("SELECT CLD_ID, CH_VALUE, REMARKS FROM CHKL_DTL_TRAN ORDER BY 1").Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
                Assert.Equal(0, Db.Scalar("SELECT STATUS FROM CHKL_HDR_TRAN"));
                Assert.Equal(new[] { M("M_4374") }, d.Messages);
                Assert.True(f.IsDisposed);
            }
        }

        [Fact]
        public void UpdateCheckItems_HeaderStatus_AllTicked_None_ReadOnly()
        {
            SeedTransaction();
            Tools oTools = Ui.Login();
            using (var d = new Dialogs())
            {
                var f = Ui.Show(new frmUpdateCheckItems(ref oTools, 2, 12, 5, 1));
                // With both rows ticked, Update sets the header status to 1.
                Tick(f, 10);
                Tick(f, 11);
                Ui.Call(f, "btnUpdate_Click");
                Assert.Equal(1, Db.Scalar("SELECT STATUS FROM CHKL_HDR_TRAN"));
                // Object 2/13 has no transaction header, so the screen shows a message and is
                // disposed during Show.
                var g = Ui.Show(new frmUpdateCheckItems(ref oTools, 2, 13, 5, 1));
                Assert.Equal(new[] { M("M_4374"), M("M_556") }, d.Messages);
                Assert.True(g.IsDisposed);
                // With 0 as the last argument, Update is disabled and the tree is not editable.
                var h = Ui.Show(new frmUpdateCheckItems(ref oTools, 2, 12, 5, 0));
                Assert.False(Enabled(h, "btnUpdate") || Tree(h, "xtlCheckListItem").OptionsBehavior.Editable);
                h.Close();
            }
        }

        [Fact]
        public void LinkNewOpensSearch_HdrEntryShowsRow()
        {
            Db.Reset();
            Tools oTools = Ui.Login();
            using (var d = new Dialogs())
            {
                // Add opens the search form modally, and Dialogs closes it because no OnForm is
                // set.
                var f = Ui.Show(new frmCheckListLinkNew("Classic"));
                Assert.True(Ui.Get<ToolStripButton>(f, "btnClose").Available);
                Ui.Call(f, "btnAdd_Click");
                Assert.IsType<CheckListSearch>(d.Seen.Single());
                Ui.Get<ToolStripButton>(f, "btnClose").PerformClick();
                Assert.False(f.Visible);
                // The entry form opened in MODIFY mode for id 6 fills its description, object and
                // object-type boxes from row 6 of the given set, raising no message.
                DataSet oDs = new DataSet();
                DataTable oTable = oDs.Tables.Add();
                oTable.Columns.Add("CHK_ID", typeof(int));
                oTable.Columns.Add("DESCR");
                oTable.Columns.Add("OBJ_TYPE", typeof(int));
                oTable.Columns.Add("OBJ_SUBTYPE");
                oTable.Rows.Add(6, "Change review", 3, "DCR");
                oTable.PrimaryKey = new[] { oTable.Columns[0] };
                var g = Ui.Show(new frmCheckListHdrEntry(ref oTools, 6, ref oDs, NumberGenerator.NumberGen.DBOperation.MODIFY));
                Assert.Equal(new[] { "Change review", "DCR", "DCR" }, new[] { Text(g, "txtItemDescr"), Text(g, "cmbObject"), Text(g, "txtObjectType") });
                Assert.Empty(d.Messages);
                g.Close();
            }
        }

        [Fact]
        public void AdminCheck_NonAdminGetsMasterButtonsDisabled()
        {
            Db.Reset();
            // Adds the clerk login; the loop below expects admin's master buttons enabled and
            // clerk's disabled.
            Db.Exec("INSERT INTO USER_MSTR VALUES ('clerk', 'Clerk', 0)");
            DataSet oDs = new DataSet();
            oDs.Tables.Add().Columns.Add("CHK_ID", typeof(int));
            oDs.Tables[0].Columns.Add("DESCR");
            foreach (string sLogin in new[] { "admin", "clerk" })
            {
                Tools oTools = Ui.Login(sLogin);
                using (new Dialogs())
                {
                    // Five screens and, index for index, the buttons that must be enabled exactly
                    // when the login is admin.
                    var oForms = new Form[] { new _frmCheckListHeaderMaster(ref oTools), new frmCheckListItemMaster(ref oTools, 1), new frmCheckItemsList("Classic", ref oTools),
                        new frmObjCheckListLink(ref oTools), new frmMasterCheckList(ref oTools, ref oDs, "Task", 2, "", "", 1) };
                    string[][] sButtons = { new[] { "btnAdd", "btnUpdate", "btnDelete" }, new[] { "btnAdd", "btnUpdate", "btnDelete", "btnSelect" },
                        new[] { "btnAdd", "btnProperties", "btnRemove" }, new[] { "btnAddClass", "btnDeleteClass" }, new[] { "btnAdd", "btnDelete" } };
                    for (int i = 0; i < oForms.Length; i++)
                    {
                        Ui.Show(oForms[i]);
                        Assert.All(sButtons[i], b => Assert.Equal(sLogin == "admin", Enabled(oForms[i], b)));
                        oForms[i].Close();
                    }
                }
            }
            // Login left CHECKLIST_USER as clerk, so admin is restored for the tests that follow.
            Environment.SetEnvironmentVariable("CHECKLIST_USER", "admin");
        }

        [Fact]
        public void Tools_GetDataAndExecuteSQL()
        {
            Db.Reset();
            // Used without Relogin; ExecuteSQL and GetData run on the Native connection.
            Tools oTools = new Tools();
            DataSet oDs = null;
            string sErr = "old";
            string[] sStatus = null;
            // Null entries are skipped. Affected counts come back as strings by position, with
            // null for a skipped entry. Success returns 1 and clears the error.
            Assert.Equal(1, oTools.ExecuteSQL(oTools.Native, new[] { "INSERT INTO CHKL_ITEMS VALUES (1, 'a')", null, "INSERT INTO CHKL_ITEMS VALUES (2, 'b'), (3, 'c')" }, ref sStatus, ref sErr));
            Assert.Equal(new[] { "1", null, "2" }, sStatus);
            Assert.Equal("", sErr);
            // A duplicate key in the second statement gives -1 and the database's error text.
            Assert.Equal(-1, oTools.ExecuteSQL(oTools.Native, new[] { "INSERT INTO CHKL_ITEMS VALUES (4, 'd')", "INSERT INTO CHKL_ITEMS VALUES (1, 'again')" }, ref sStatus, ref sErr));
            Assert.Contains("duplicate key", sErr);
            sErr = "old";
            // Each entry is "name,SQL": ITEMS names the first table, and the "*" table is read by
            // index. The null entry adds no table, so the count lands at index 1. @p0 binds to 1,
            // giving a bigint count of 2 for ids above 1.
            Assert.Equal(1, oTools.GetData(oTools.Native, new[] { "ITEMS,SELECT id, descr FROM CHKL_ITEMS ORDER BY id", null, "*,SELECT COUNT(*) FROM CHKL_ITEMS WHERE ID > @p0" }, new object[] { 1 }, ref oDs, ref sErr));
            // r["ID"] finds the column id because DataTable name lookup falls back to
            // case-insensitive matching.
            Assert.Equal(new object[] { 1, 2, 3 }, oDs.Tables["ITEMS"].Rows.Cast<DataRow>().Select(r => r["ID"]).ToArray());
            Assert.Equal(2L, oDs.Tables[1].Rows[0][0]);
            Assert.Equal("", sErr);
            // The overload without parameters; a missing table gives -1, and the error names it in
            // lower case because PostgreSQL folds unquoted identifiers.
            Assert.Equal(-1, oTools.GetData(oTools.Native, new[] { "*,SELECT * FROM NO_SUCH_TABLE" }, ref oDs, ref sErr));
            Assert.Contains("no_such_table", sErr);
        }
    }
}
