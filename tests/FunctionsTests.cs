/*
 * Calls the Functions entry points and checks both their return values and the forms they open,
 * answering those forms through Dialogs handlers that also capture tree contents. Trn creates a
 * checklist transaction through CChecklist.MakeCheckList for routing 3 of type 7. The fixture,
 * tree access and node picking come from Chk. A return of 1 marks success and -1 failure, and
 * error texts are compared with the messages MsgManager resolves. Assertions also read
 * CHKL_TRN_HDR, CHECKLIST_ASSIGN and CHECKLIST_TRIGGER, and the IChecklistStatus carried back
 * after the forms close.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Shared;
using WBizLogics;
using WMsg;
using Xunit;

namespace CheckList.Tests
{
    /// <summary>Functions calls, the checklist status list and the picker. Routing 3 of task 12 (type 7) at stage 2 of team 1.</summary>
    public class FunctionsTests
    {
        /// <summary>
        /// Asserts E_OK so that a failed creation stops the test here; the transaction id comes
        /// back through iTrn.
        /// </summary>
        static int Trn(int iChk)
        {
            int iTrn = 0;
            string sErr = "";
            Assert.Equal(CEnum.ReturnCodes.E_OK, new CChecklist().MakeCheckList((int)ObjectType.WorkFlow, 3, 7, iChk, ref iTrn, ref sErr));
            return iTrn;
        }

        /// <summary>
        /// Reads top-level nodes only; nested checkpoints are not included.
        /// </summary>
        static object[] Nodes(Form f, string sTree, string sField)
        {
            return Chk.Tree(f, sTree).Nodes.Select(n => n[sField]).ToArray();
        }

        /// <summary>
        /// Every transaction header is set to STATUS 2. Only one transaction exists, so iTrn + 1
        /// has no row, and the second call returns -1 with the M_5675 message.
        /// </summary>
        [Fact]
        public void GetStatus_ReadsTheTransactionStatus()
        {
            Chk.Seed();
            int iTrn = Trn(100);
            Db.Exec("UPDATE CHKL_TRN_HDR SET STATUS = 2");
            Tools oTools = Ui.Login();
            int iStatus = -1;
            string sErr = "";
            Assert.Equal(1, new Functions(ref oTools).GetStatus(iTrn, ref iStatus, ref sErr));
            Assert.Equal(2, iStatus);
            Assert.Equal(-1, new Functions(ref oTools).GetStatus(iTrn + 1, ref iStatus, ref sErr));
            Assert.Equal(WMsg.MsgManager.GetMessage("M_5675"), sErr);
        }

        /// <summary>
        /// Two transactions exist, and the shown form lists only Release checks, the checklist of
        /// the transaction passed in.
        /// </summary>
        [Fact]
        public void ShowCheckListTrans_OpensTheTransactionsChecklists()
        {
            Chk.Seed();
            int iTrn = Trn(100);
            Trn(200);
            Tools oTools = Ui.Login();
            string sErr = "";
            object[] oShown = null;
            using (new Dialogs(f => oShown = Nodes(f, "xtlActiveChecklist", "ITEM_DESCRIPTION")))
                Assert.Equal(1, new Functions(ref oTools).ShowCheckListTrans("Release checks", iTrn, true, true, ref sErr));
            Assert.Equal(new object[] { "Release checks" }, oShown);
        }

        /// <summary>
        /// With a single transaction at stage 2, the checkpoint form opens directly. Ticking root
        /// 100 toggles every checkpoint under it, including nested -14. Save-and-close then empties
        /// the tree, sets the header STATUS to 1 and leaves 1 in IChecklistStatus.
        /// </summary>
        [Fact]
        public void UpdateCheckList_OneTransaction_SaveAndCloseCarriesStatusBack()
        {
            Chk.Seed();
            int iTrn = Trn(100);
            Tools oTools = Ui.Login();
            string sErr = "";
            var oFunctions = new Functions(ref oTools);
            int iLeft = -1;
            using (var d = new Dialogs())
            {
                d.OnForm = f =>
                {
                    Chk.Pick(Chk.Tree(f, "xtlActiveChecklist"), 100);
                    Ui.Call(f, "tsbCheckUncheck_Click");
                    Ui.Call(f, "tsbSave_Close_Click");
                    iLeft = Chk.Tree(f, "xtlActiveChecklist").Nodes.Count;
                };
                Assert.Equal(1, oFunctions.UpdateCheckList("TSK", 12, 3, 2, 1, 0, ref sErr));
                Assert.Equal(new[] { "Saved successfully." }, d.Messages);
            }
            Assert.Equal(0, iLeft);
            Assert.Equal(1, Chk.Item(-14));
            Assert.Equal(1, Db.Scalar("SELECT STATUS FROM CHKL_TRN_HDR WHERE CHKL_TRN_ID = @p0", iTrn));
            Assert.Equal(1, oFunctions.IChecklistStatus);
        }

        /// <summary>
        /// An unknown object code or object id 0 gives the M_6317 message and opens no form. Task
        /// 12 at stage 2 gets transactions for both checklists and opens the status list. Document
        /// 5, of type 9, gets one transaction for checklist 300 and opens the checkpoint form. The
        /// same with routing -1 opens the form but creates no transaction. Task 13 gets one
        /// transaction. Stage 4 has no checklists and returns the literal refusal text.
        /// </summary>
        [Theory]
        [InlineData("XYZ", 12, 2, "M_6317", null, 0)]
        [InlineData("TSK", 0, 2, "M_6317", null, 0)]
        [InlineData("TSK", 12, 2, "", "frmChecklistStatus", 2)]
        [InlineData("DOC", 5, 2, "", "frmCheckPointUpdations", 1)]
        [InlineData("DOC", 5, 2, "", "frmCheckPointUpdations", 0, -1)]
        [InlineData("TSK", 13, 2, "", "frmCheckPointUpdations", 1)]
        [InlineData("TSK", 12, 4, "Checklists not assigned to the object.", null, 0)]
        public void UpdateCheckList_Branches(string sObject, int iObj, int iStage, string sErr, string sForm, int iTransactions, int iRouting = 3)
        {
            Chk.Seed();
            // Checklist 300 is set for OBJ_TYPE 1 with subtype '9', the document type of document
            // 5, and is linked to stage 2. The WBS row for task 13 has 5 as its third column, and
            // stage 4 exists with no checklists.
            Db.Exec("INSERT INTO DOC_TYPE_MSTR VALUES (9, 'Drawing'); INSERT INTO DOC_INFO VALUES (5, 9, NULL); INSERT INTO WBS_DETAILS VALUES (13, 7, 5);" +
                "INSERT INTO CHKL_HDR_MSTR (CHK_ID, OBJ_TYPE, OBJ_SUBTYPE, DESCR) VALUES (300, 1, '9', 'Drawing checks');" +
                "INSERT INTO WF_TEAM_STAGE_CHK_LST_DET VALUES (2, 300); INSERT INTO WF_TEAM_STAGE_DET VALUES (4, 1, 'Empty')");
            Tools oTools = Ui.Login();
            string sGot = "";
            Form oShown = null;
            object[] oRows = null;
            bool bSave = false;
            // The handler keeps the shown form, its top-level descriptions (DESCR on the status
            // list, ITEM_DESCRIPTION on the checkpoint form) and whether tsbSave is enabled.
            using (new Dialogs(f => { oShown = f; oRows = Nodes(f, f is frmChecklistStatus ? "xtlChecklistStatus" : "xtlActiveChecklist", f is frmChecklistStatus ? "DESCR" : "ITEM_DESCRIPTION");
                bSave = f is frmCheckPointUpdations && Ui.Get<ToolStripButton>(f, "tsbSave").Enabled; }))
                Assert.Equal(sErr == "" ? 1 : -1, new Functions(ref oTools).UpdateCheckList(sObject, iObj, iRouting, iStage, 1, 0, ref sGot));
            // routing -1 is a view: the checklist opens read-only
            Assert.Equal(sForm == "frmCheckPointUpdations" && iRouting > 0, bSave);
            Assert.Equal(sErr.StartsWith("M_") ? MsgManager.GetMessage(sErr) : sErr, sGot);
            Assert.DoesNotContain("M_", sGot);
            Assert.Equal(sForm, oShown?.Name);
            // Transactions are counted by OBJ_ID 3, the routing used by every row except the view,
            // so the routing -1 row expects 0.
            Assert.Equal((long)iTransactions, Db.Scalar("SELECT count(*) FROM CHKL_TRN_HDR WHERE OBJ_TYPE = 5 AND OBJ_ID = 3"));
            // The rows shown must match every transaction description; both lists are sorted
            // before comparing.
            if (sForm != null)
                Assert.Equal(Db.Rows("SELECT DESCR FROM CHKL_TRN_HDR ORDER BY DESCR").Rows.Cast<DataRow>().Select(r => r[0]).ToArray(), oRows.OrderBy(o => o).ToArray());
        }

        /// <summary>
        /// With two transactions the status list opens first, and both rows read Open. Focusing the
        /// second row and pressing Show opens the checkpoint form for checklist 200 alone. A
        /// percentage of 40, typed and saved, is stored on the second header. Closing with the
        /// first node selected leaves both nodes reading Close and both headers at STATUS 1.
        /// M_2367's text is the only message.
        /// </summary>
        [Fact]
        public void ChecklistStatus_ShowSavePercentageCloseAndStatusBack()
        {
            Chk.Seed();
            int iTrn = Trn(100), iTrn2 = Trn(200);
            Tools oTools = Ui.Login();
            string sErr = "";
            var oFunctions = new Functions(ref oTools);
            object[] oShown = null, oBefore = null, oAfter = null;
            using (var d = new Dialogs())
            {
                d.OnForm = f =>
                {
                    // Returns early so the checkpoint form opened by btnShow is only inspected and
                    // not handled as the status list.
                    if (f is frmCheckPointUpdations) { oShown = Nodes(f, "xtlActiveChecklist", "CHECKLIST_ITEM_ID"); return; }
                    TreeList t = Chk.Tree(f, "xtlChecklistStatus");
                    oBefore = Nodes(f, "xtlChecklistStatus", "STATUS_DESC");
                    t.FocusedNode = t.Nodes[1];
                    Ui.Call(f, "btnShow_Click");
                    t.FocusedColumn = Ui.Get<DevExpress.XtraTreeList.Columns.TreeListColumn>(f, "tlcPercentage");
                    Ui.Call(t, "ShowEditor", "40");
                    t.PostEditor();
                    Ui.Call(f, "btnSave_Click");
                    t.Nodes[0].Selected = true;
                    Ui.Call(f, "btnClose_Click");
                    oAfter = Nodes(f, "xtlChecklistStatus", "STATUS_DESC");
                };
                Assert.Equal(1, oFunctions.UpdateCheckList("TSK", 12, 3, 2, 1, 0, ref sErr));
                Assert.Equal(new[] { MsgManager.GetMessage("M_2367") }, d.Messages);
            }
            Assert.Equal(new object[] { "Open", "Open" }, oBefore);
            Assert.Equal(new object[] { "Close", "Close" }, oAfter);
            Assert.Equal(new object[] { 200 }, oShown);
            Assert.Equal(40m, Db.Scalar("SELECT PERCENTAGE_COMPL FROM CHKL_TRN_HDR WHERE CHKL_TRN_ID = @p0", iTrn2));
            Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM CHKL_TRN_HDR WHERE STATUS = 1"));
            Assert.Equal(1, oFunctions.IChecklistStatus);
        }

        /// <summary>
        /// Opened with no object, the picker lists both checklists. Selecting 200 sets CHK_ID,
        /// DESCR and Selected to 200, its description and 1. Exiting instead leaves 0, an empty
        /// description and 0.
        /// </summary>
        [Fact]
        public void Picker_WithoutObjectAndSingleChoiceReplacingTheObjectsOne()
        {
            Chk.Seed();
            Tools oTools = Ui.Login();
            using (new Dialogs())
            {
                var p = Ui.Show(new frmSelectCheckList(ref oTools));
                TreeList t = Chk.Tree(p, "xtlClassType");
                Assert.Equal(new object[] { "Release checks", "Safety checks" }, t.Nodes.Select(n => n["ITEM_DESCRIPTION"]).ToArray());
                t.FocusedNode = t.FindNodeByKeyID(200);
                Ui.Call(p, "btnSelect_Click");
                Assert.Equal(Tuple.Create(200, "Safety checks", 1), Tuple.Create(p.CHK_ID, p.DESCR, p.Selected));
                p = Ui.Show(new frmSelectCheckList(ref oTools));
                Ui.Call(p, "btnExit_Click");
                Assert.Equal(Tuple.Create(0, "", 0), Tuple.Create(p.CHK_ID, p.DESCR, p.Selected));
            }
            int iChk = -1;
            string sDesc = "", sErr = "";
            // Picking 100 and then 200 for object type 1, id 12 leaves only the latest pick in
            // CHECKLIST_ASSIGN, so the second choice replaces the first.
            foreach (int iPick in new[] { 100, 200 })
            {
                using (new Dialogs(f => { Chk.Tree(f, "xtlClassType").FocusedNode = Chk.Tree(f, "xtlClassType").FindNodeByKeyID(iPick); Ui.Call(f, "btnSelect_Click"); }))
                    Assert.Equal(1, new Functions(ref oTools).Select_CheckList(1, 12, ref iChk, ref sDesc, ref sErr));
                Assert.Equal(iPick, iChk);
                Assert.Equal(iPick == 100 ? "Release checks" : "Safety checks", sDesc);
                Assert.Equal(new object[] { iPick }, Db.Rows("SELECT CHECKLIST_ID FROM CHECKLIST_ASSIGN WHERE OBJECT_TYPE = 1 AND OBJECT_ID = 12").Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
            }
        }

        /// <summary>
        /// Picking 200 for object type 2, id 12 writes a header whose GENO_KEY is 7, the type
        /// WBS_DETAILS gives task 12, and a trigger for the same transaction.
        /// </summary>
        [Fact]
        public void SelectCheckList_PickMakesTransaction_NegativeTypeOrIdGivesM6319()
        {
            Chk.Seed();
            Tools oTools = Ui.Login();
            var oFunctions = new Functions(ref oTools);
            int iTrn = 0, iChk = 0;
            string sDesc = "", sErr = "";
            using (var d = new Dialogs(f => { Chk.Tree(f, "xtlClassType").FocusedNode = Chk.Tree(f, "xtlClassType").FindNodeByKeyID(200); Ui.Call(f, "btnSelect_Click"); }))
            {
                Assert.Equal(1, oFunctions.SelectCheckList(2, 12, ref iTrn, ref sDesc, ref sErr));
                Assert.Equal("frmSelectCheckList", d.Seen.Single().Name);
                Assert.Equal("Safety checks", sDesc);
                Assert.Equal(new object[] { 200, 2, 12, 7 }, Db.Rows("SELECT CHKL_ID, OBJ_TYPE, OBJ_ID, GENO_KEY FROM CHKL_TRN_HDR WHERE CHKL_TRN_ID = @p0", iTrn).Rows[0].ItemArray);
                Assert.Equal(200, Db.Scalar("SELECT CHECKLIST_ID FROM CHECKLIST_TRIGGER WHERE CHKL_TRN_ID = @p0", iTrn));
                // With OnForm cleared the picker is left unanswered, so the call returns -1 and no
                // second header is written.
                d.OnForm = null;
                Assert.Equal(-1, oFunctions.SelectCheckList(2, 12, ref iTrn, ref sDesc, ref sErr));
                Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM CHKL_TRN_HDR"));
                // The DataSet overload for object 0/7 shows the picker a third time and returns 1.
                Assert.Equal(1, oFunctions.Select_CheckList(0, 7, new DataSet(), ref sErr));
                Assert.Equal(3, d.Seen.Count);
                string sM6319 = MsgManager.GetMessage("M_6319");
                // Checks that the code resolves to text, so the comparisons below cannot pass on
                // the bare code.
                Assert.NotEqual("M_6319", sM6319);
                oFunctions.SelectCheckList(-1, 12, ref iTrn, ref sDesc, ref sErr);
                Assert.Equal(sM6319, sErr);
                // sErr is cleared between calls so each check sees only the latest error. A
                // negative type or id returns the M_6319 text without opening a form, since Seen
                // stays at 3.
                sErr = "";
                oFunctions.Select_CheckList(1, -12, new DataSet(), ref sErr);
                Assert.Equal(sM6319, sErr);
                sErr = "";
                oFunctions.Select_CheckList(-1, 12, ref iChk, ref sDesc, ref sErr);
                Assert.Equal(sM6319, sErr);
                Assert.Equal(3, d.Seen.Count);
            }
        }

        /// <summary>
        /// The picker chooses 200 for document 500, and ShowCheckListTrans then shows it. The
        /// checkpoint form opened for object 0/500 lists the same checklist.
        /// </summary>
        [Fact]
        public void SelectCheckList_ForADocument_ListedOnTheDocumentAndOnItsTransaction()
        {
            Chk.Seed();
            Tools oTools = Ui.Login();
            var oFunctions = new Functions(ref oTools);
            int iTrn = 0;
            string sDesc = "", sErr = "";
            object[] oShown = null;
            using (new Dialogs(f => { if (f is frmSelectCheckList) { Chk.Tree(f, "xtlClassType").FocusedNode = Chk.Tree(f, "xtlClassType").FindNodeByKeyID(200); Ui.Call(f, "btnSelect_Click"); } else oShown = Nodes(f, "xtlActiveChecklist", "ITEM_DESCRIPTION"); }))
            {
                Assert.Equal(1, oFunctions.SelectCheckList(ObjectType.Document, 500, ref iTrn, ref sDesc, ref sErr));
                Assert.Equal(1, oFunctions.ShowCheckListTrans(sDesc, iTrn, true, true, ref sErr));
            }
            Assert.Equal(new object[] { "Safety checks" }, oShown);
            var oDocument = Ui.Show(new frmCheckPointUpdations(0, 500, ref oTools, false));
            Assert.Equal(new object[] { "Safety checks" }, Nodes(oDocument, "xtlActiveChecklist", "ITEM_DESCRIPTION"));
            oDocument.Close();
        }
    }
}
