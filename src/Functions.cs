/*
 * Wraps the checklist dialogs and database lookups in calls that return 1 on success and -1 on
 * failure, with error text passed back through a ref string. The selection methods open
 * frmSelectCheckList modally and read the user's choice back from the form. SelectCheckList then
 * resolves the object's key with GetGenoKey and turns the chosen checklist into a transaction
 * through CChecklist.MakeCheckList. UpdateCheckList is the main path: it looks up the transactions
 * of a workflow routing and stage, creates them from the object's assigned checklists when none
 * exist, and shows either one checkpoint form or a list form. All queries go through the Tools
 * instance given to the constructor. The fields iRet, sSQL and oDs are shared scratch state, and
 * each helper call overwrites them.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Shared;
using WBizLogics;
using WMsg;

namespace CheckList
{
    public class Functions
    {
        /// <summary>
        /// Shared Tools instance; every query (GetData against its Native connection), message
        /// formatting and error log in this class goes through it.
        /// </summary>
        private Tools oTools;
        /// <summary>
        /// Reused result buffer: GetStatus and GetGenoKey both load into it, so each call replaces
        /// the previous result.
        /// </summary>
        private DataSet oDs = new DataSet();
        private DataSet oDsFormat = new DataSet();
        /// <summary>
        /// Query array shared by the helpers; each helper allocates a fresh one-element array
        /// before filling slot 0, and UpdateCheckList's document-task loop refills whichever array
        /// the last helper left.
        /// </summary>
        private string[] sSQL;
        /// <summary>
        /// Shared return code; the public methods and most helpers set it first, so a nested helper
        /// call overwrites the caller's value until the caller sets it again.
        /// </summary>
        private int iRet = 0;
        private string[] sStatus;
        private String sObjectDescription;
        /// <summary>
        /// Receives GetData's error text in GetStatus and GetCheckListForRoutingId; UpdateCheckList
        /// rethrows the latter so it reaches the caller's rsErr through the catch.
        /// </summary>
        private String sErr = "";
        /// <summary>
        /// Holds the last selection dialog so its result properties can still be read after
        /// ShowDialog returns and the form is disposed.
        /// </summary>
        private frmSelectCheckList ofrmSelectCheckList;
        private string sObjectType;
        private DataSet oDsTemp = new DataSet();
        /// <summary>
        /// Status read back from the checkpoint or status form in UpdateCheckList; stays -1 until
        /// such a form has been shown.
        /// </summary>
        private int iChecklistStatus = -1;
        /// <summary>
        /// Stores the Tools instance that every query, message lookup and error log in this class
        /// goes through; it must be set before any other call.
        /// </summary>
        public Functions(ref Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>
        /// Reads the STATUS column of the checklist transaction header with the given id into
        /// Status and returns 1. A failed query or a missing row returns -1 with the M_5675
        /// message, and Status keeps the value the caller passed.
        /// </summary>
        public int GetStatus(int iCheckListTrans_ID, ref int Status, ref string rsErr)
        {
            iRet = -1;
            sSQL = new string[1];

            try
            {
                sSQL[0] = "*,SELECT STATUS FROM CHKL_TRN_HDR WHERE CHKL_TRN_ID=" + iCheckListTrans_ID + "";

                // GetData's own error text goes to the sErr field, not rsErr, so the caller only
                // sees the M_5675 message below.
                iRet = oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr);
                if (iRet == -1)
                {
                    rsErr = MsgManager.GetMessage("M_5675");
                    return iRet;
                }
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    rsErr = MsgManager.GetMessage("M_5675");
                    iRet = -1;
                    return iRet;
                }
                // Only the first row's first column is used; Convert throws on a non-numeric
                // value, and the catch turns that into rsErr.
                Status = Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString());
            }
            catch (Exception objExp)
            {
                rsErr = objExp.Message;
                // Logging is wrapped separately so a failure while writing the log cannot replace
                // the original error already placed in rsErr.
                try
                {
                    oTools.ErrorLog(objExp.ToString(), objExp.Message, "GetStatus", "GetStatus", "CheckList");
                }
                catch
                {
                }
                return iRet;
            }
            iRet = 1;
            return iRet;
        }

        /// <summary>
        /// Lets the user pick a checklist for an object type and creates a transaction of it for
        /// the given object. Returns 1 with the new transaction id and the checklist's description
        /// only when MakeCheckList reports E_OK; a cancelled dialog, a failed key lookup or a
        /// failed creation all return -1.
        /// </summary>
        public int SelectCheckList(int iObjectType, int iObjectID, ref int riChecklistTrnsID, ref string CheckListDescription, ref string rsErr)
        {
            iRet = -1;

            int intShow = -1;

            CChecklist oChecklist = new CChecklist();
            // Starts as E_FAILED so that any path that skips MakeCheckList ends in the -1 result
            // below.
            CEnum.ReturnCodes enumRetval = CEnum.ReturnCodes.E_FAILED;

            // Outputs are reset first so a cancelled or failed selection returns -1 and an empty
            // description rather than the caller's earlier values.
            CheckListDescription = "";
            riChecklistTrnsID = -1;

            try
            {
                // A negative type or id is rejected before any dialog opens; iRet stays -1 and
                // rsErr carries M_6319.
                if (iObjectType < 0 || iObjectID < 0)
                {
                    rsErr = MsgManager.GetMessage("M_6319");
                }
                else
                {
                    ofrmSelectCheckList = new frmSelectCheckList(ref oTools, iObjectType, intShow);
                    // Blocks until the user closes the dialog; its Selected, CHK_ID and DESCR
                    // values are read afterwards from the kept form object.
                    ofrmSelectCheckList.ShowDialog();
                    ofrmSelectCheckList.Dispose();
                    // The picked checklist becomes a checklist transaction of the object.
                    int iGenoKey = 0;
                    // The && short-circuit means a cancelled dialog (Selected not 1) skips
                    // GetGenoKey, so rsErr is left untouched and no transaction is made.
                    // GetGenoKey also overwrites iRet, which is why iRet is set again just below.
                    if (ofrmSelectCheckList.Selected == 1 && GetGenoKey(iObjectType, iObjectID, ref iGenoKey, ref rsErr) == 1)
                        enumRetval = oChecklist.MakeCheckList(iObjectType, iObjectID, iGenoKey, ofrmSelectCheckList.CHK_ID, ref riChecklistTrnsID, ref rsErr);
                    iRet = -1;
                    if (enumRetval == CEnum.ReturnCodes.E_OK)
                    {
                        CheckListDescription = ofrmSelectCheckList.DESCR;
                        iRet = 1;
                    }
                }
            }
            catch (Exception objException)
            {
                // Exceptions are shown to the user here rather than passed back in rsErr; the
                // transaction id is set to 0, which differs from the -1 left by the other failure
                // paths.
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_992"), 400166, true) + objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                riChecklistTrnsID = 0;
                CheckListDescription = "";

                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "SelectCheckList", "SelectCheckList", "CheckList");
                }
                catch { }
            }
            return iRet;
        }

        /// <summary>
        /// Opens the selection dialog for a specific object, handing it oDsAssign, and returns 1
        /// once the dialog closes, whether or not anything was chosen. No transaction is made here
        /// and nothing is read back from the form. The dialog constructor in this call takes the
        /// object id before the type, unlike the one SelectCheckList uses.
        /// </summary>
        public int Select_CheckList(int iObjectType, int iObjectID, DataSet oDsAssign, ref string rsErr)
        {
            iRet = -1;
            try
            {
                if (iObjectType < 0 || iObjectID < 0)
                {
                    rsErr = MsgManager.GetMessage("M_6319");
                }
                else
                {
                    ofrmSelectCheckList = new frmSelectCheckList(ref oTools, iObjectID, iObjectType, oDsAssign);
                    ofrmSelectCheckList.ShowDialog();
                    ofrmSelectCheckList.Dispose();
                    iRet = 1;
                }

            }
            catch (Exception objException)
            {
                // Failures are reported through a message box and the log; rsErr is not set, so
                // the caller only sees the -1.
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_992"), 400166, true) + objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "SelectCheckList", "SelectCheckList", "CheckList");

                }
                catch { }
            }
            return iRet;
        }

        /// <summary>
        /// Pre-fills the selection dialog with the caller's checklist id and description and, after
        /// it closes, copies the form's values back into the same ref parameters. No DataSet is
        /// passed, and the method returns 1 whenever the dialog ran.
        /// </summary>
        public int Select_CheckList(int iObjectType, int iObjectID, ref int iChecklistId, ref string sChecklistDesc, ref string rsErr)
        {
            iRet = -1;
            try
            {
                if (iObjectType < 0 || iObjectID < 0)
                    rsErr = MsgManager.GetMessage("M_6319");
                else
                {
                    ofrmSelectCheckList = new frmSelectCheckList(ref oTools, iObjectID, iObjectType, null);
                    ofrmSelectCheckList.iChecklistId = iChecklistId;
                    ofrmSelectCheckList.sCheckListDesc = sChecklistDesc;
                    // These values are set before ShowDialog so the form has them while it is
                    // displayed.
                    ofrmSelectCheckList.bCallFromCRCN = true;
                    ofrmSelectCheckList.ShowDialog();
                    ofrmSelectCheckList.Dispose();
                    // Read back only after the dialog closes; if an exception occurs first, the
                    // ref parameters keep whatever was passed in.
                    iChecklistId = ofrmSelectCheckList.iChecklistId;
                    sChecklistDesc = ofrmSelectCheckList.sCheckListDesc;
                    iRet = 1;
                }
            }
            catch (Exception objException)
            {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_992"), 400166, true) + objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "SelectCheckList", "SelectCheckList", "CheckList");

                }
                catch { }
            }
            return iRet;
        }

        /// <summary>
        /// Resolves the key for an object by calling the database function dbo.CHK_GET_GENOKEY with
        /// its type and id, writes it to IGenoKey and returns 1. A failed query or an empty result
        /// returns -1 with the M_5684 message and leaves IGenoKey unchanged; an exception,
        /// including a non-numeric value hitting Convert, returns -1 with the exception message.
        /// </summary>
        private int GetGenoKey(int iObjectType, int iObjectID, ref int IGenoKey, ref string sErr)
        {
            iRet = -1;
            sSQL = new string[1];
            try
            {
                sSQL[0] = "*,SELECT dbo.CHK_GET_GENOKEY(" + iObjectType + "," + iObjectID + ") GENO_KEY";
                iRet = oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr);
                if (iRet == -1 || oDs.Tables[0].Rows.Count == 0)
                {
                    sErr = MsgManager.GetMessage("M_5684");
                    iRet = -1;
                    return iRet;
                }
                if (oDs.Tables[0].Rows.Count > 0)
                {
                    IGenoKey = Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString());
                }

                iRet = 1;
            }
            catch (Exception objExp)
            {
                sErr = objExp.Message;
                iRet = -1;
                try
                {
                    oTools.ErrorLog(objExp.ToString(), objExp.Message, "GetGenoKey", "SelectCheckList", "CheckList");
                }
                catch { }
            }
            return iRet;
        }

        /// <summary>
        /// Status chosen in the last form UpdateCheckList showed; callers read it after
        /// UpdateCheckList returns. It starts at -1.
        /// </summary>
        public int IChecklistStatus
        {
            get { return iChecklistStatus; }
            set { iChecklistStatus = value; }
        }

        /// <summary>
        /// Shows the checkpoint form for an existing checklist transaction, passing the editable
        /// and show-message flags straight through, and returns 1 after the dialog closes. Unlike
        /// UpdateCheckList it does not read the form's status back, so IChecklistStatus is left
        /// unchanged.
        /// </summary>
        public int ShowCheckListTrans(string sCheckListDesc, int iCheckList_Trans_Id, bool IsEditable, bool iShowMessage, ref string rsErr)
        {
            iRet = -1;
            try
            {
                // This constructor takes the transaction id and two flags, unlike the one in
                // UpdateCheckList, which also passes the checklist id.
                frmCheckPointUpdations objFrmCheckListStatus = new frmCheckPointUpdations(sCheckListDesc, iCheckList_Trans_Id, IsEditable, iShowMessage, ref oTools);
                objFrmCheckListStatus.StartPosition = FormStartPosition.CenterScreen;
                objFrmCheckListStatus.ShowDialog();
                objFrmCheckListStatus.Dispose();
                iRet = 1;
            }
            catch (Exception e)
            {
                // Errors go to a message box and the log; rsErr is left as passed, and -1 is
                // returned.
                MessageBox.Show(MsgManager.GetMessage("M_1018") + e.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "ShowCheckListTrans", "UpdateCheckList", "CheckList");
                }
                catch { }
            }
            return iRet;
        }

        /// <summary>
        /// Opens the checklists of a workflow routing at a stage for an object, creating the
        /// transactions first when the routing has none. The object type is named by a text code,
        /// and RoutingID -1 opens the forms read-only. ObjectId, StageId and WorkFlowTeamId must
        /// all be at least 1. Returns 1 after a form has been shown, with IChecklistStatus holding
        /// its result, and -1 with rsErr set on a failure.
        /// </summary>
        public int UpdateCheckList(string sObjectName, int ObjectId, int RoutingID, int StageId, int WorkFlowTeamId, int iRunId, ref string rsErr)
        {
            iRet = -1;
            int iObjectType = 0;
            // Filled by GetDocumentTypeForTask for tasks; stays empty when that lookup returns no
            // row.
            string DOC_TYPE_CODE = "";
            int IS_DOCUMENTTASK = 0;
            DataSet oDsCheckList = new DataSet();
            // Receives the routing's existing transactions. When there are none, its first table
            // is cleared and reused for the newly created ones, so the lookup must return the
            // columns written below (CHKL_TRN_ID, CHKL_ID, DESCR, STATUS, OBJ_TYPE, OBJ_ID).
            DataSet orDts = new DataSet();

            // -1 until MakeCheckList or the header lookup supplies a transaction id; the creation
            // loops keep it from one checklist to the next.
            int iChecklist_Trans_Id = -1;
            int iGenoId = -1;
            CChecklist oChecklist = new CChecklist();
            CEnum.ReturnCodes enumRetval = CEnum.ReturnCodes.E_FAILED;
            DataRow oRow = null;

            bool bIsEdit = true;
            try
            {


                // Only these five codes are accepted; anything else returns -1 with the M_6317
                // message before any query runs. For example, TSK maps to ObjectType.Task (2).
                switch (sObjectName)
                {
                    case "DOC":
                        iObjectType = ObjectType.Document;
                        break;
                    case "TSK":
                        iObjectType = ObjectType.Task;
                        break;
                    case "DCN":
                        iObjectType = ObjectType.DCN;
                        break;
                    case "DCR":
                        iObjectType = ObjectType.DCR;
                        break;
                    case "WF":
                        iObjectType = ObjectType.WorkFlow;
                        break;
                    default:
                        rsErr = oTools.GetMessage(MsgManager.GetMessage("M_6317"), 400133, true);
                        iRet = -1;
                        return iRet;

                }

                // A RoutingID of -1 still runs the lookups, but every form below is opened with
                // editing off.
                if (RoutingID == -1)
                    bIsEdit = false;

                // All three ids must be positive; otherwise the else branch at the end puts M_6317
                // in rsErr and returns -1.
                if (ObjectId >= 1 & StageId >= 1 && WorkFlowTeamId >= 1)
                {
                    // A document task must have a document type key, so an empty DOC_TYPE_CODE
                    // means its genealogy could not be read; the throw sends that text to rsErr.
                    if (iObjectType == ObjectType.Task)
                    {
                        GetDocumentTypeForTask(ObjectId, ref IS_DOCUMENTTASK, ref DOC_TYPE_CODE, ref rsErr);
                        if (IS_DOCUMENTTASK == 1 && DOC_TYPE_CODE == "")
                        {
                            iRet = -1;
                            throw new Exception("Error in getting genealogy of the Document Task.");
                        }
                    }
                    // Existing transactions are always looked up under ObjectType.WorkFlow with
                    // the routing, run and stage, whatever the object type. The helper's error
                    // text comes back in the sErr field and is rethrown so the catch copies it
                    // into rsErr.
                    iRet = GetCheckListForRoutingId(ObjectType.WorkFlow, RoutingID, iRunId, StageId, ref orDts, ref sErr);
                    if (iRet < 0)
                        throw new Exception(sErr);

                    if (orDts != null && orDts.Tables.Count > 0)
                    {
                        // Exactly one transaction opens its checkpoint form directly, several open
                        // the status list form, and none falls through to creating them. Each
                        // form's status is copied to IChecklistStatus after ShowDialog returns and
                        // before the form is disposed.
                        if (orDts.Tables[0].Rows.Count == 1)
                        {

                            // Description, checklist id and transaction id come from the single
                            // row; iRouting_ID is set before ShowDialog so the form has it while
                            // open.
                            frmCheckPointUpdations objFrmCheckListStatus = new frmCheckPointUpdations(orDts.Tables[0].Rows[0]["DESCR"].ToString(), Convert.ToInt32(orDts.Tables[0].Rows[0]["CHKL_ID"].ToString()), Convert.ToInt32(orDts.Tables[0].Rows[0]["CHKL_TRN_ID"].ToString()), bIsEdit, ref oTools);
                            objFrmCheckListStatus.StartPosition = FormStartPosition.CenterScreen;
                            objFrmCheckListStatus.iRouting_ID = RoutingID;
                            objFrmCheckListStatus.ShowDialog();
                            IChecklistStatus = objFrmCheckListStatus.iUChecklistStatus;
                            objFrmCheckListStatus.Close();
                            objFrmCheckListStatus.Dispose();
                            iRet = 1;
                            return iRet;

                        }
                        else if (orDts.Tables[0].Rows.Count > 1)
                        {
                            // The list form receives the whole DataSet and reports one status back
                            // through ICheckListStatus.
                            frmChecklistStatus objfrmChecklistStatus = new frmChecklistStatus(orDts, ref oTools);
                            objfrmChecklistStatus.StartPosition = FormStartPosition.CenterScreen;
                            objfrmChecklistStatus.ShowDialog();
                            IChecklistStatus = objfrmChecklistStatus.ICheckListStatus;
                            objfrmChecklistStatus.Dispose();
                            iRet = 1;
                            return iRet;
                        }
                        else if (orDts.Tables[0].Rows.Count == 0)
                        {
                            // For tasks the checklist source depends on the document-type lookup:
                            // an ordinary task uses its own key with ObjectType.Task, and a
                            // document task uses DOC_TYPE_CODE as the key with
                            // ObjectType.Document.
                            if (iObjectType == ObjectType.Task)
                            {
                                // A failed key lookup returns -1 directly, with GetGenoKey's
                                // message in rsErr.
                                iRet = GetGenoKey(iObjectType, ObjectId, ref iGenoId, ref rsErr);
                                if (iRet == -1)
                                    return iRet;

                                // The lookup runs again on this branch because it needs
                                // IS_DOCUMENTTASK after GetGenoKey; the empty-code rule is the
                                // same as above.
                                GetDocumentTypeForTask(ObjectId, ref IS_DOCUMENTTASK, ref DOC_TYPE_CODE, ref rsErr);
                                if (IS_DOCUMENTTASK == 1 && DOC_TYPE_CODE == "")
                                {
                                    iRet = -1;
                                    throw new Exception("Error in getting genealogy of the Document Task.");
                                }
                                if (IS_DOCUMENTTASK == 0)
                                {
                                    iRet = GetCheckListForObjects(iObjectType, iGenoId, StageId, WorkFlowTeamId, ref oDsCheckList, ref rsErr);
                                    if (iRet == -1)
                                    {
                                        iRet = -1;
                                        return -1;
                                    }
                                }
                                if (IS_DOCUMENTTASK == 1)
                                {
                                    // DOC_TYPE_CODE must hold an integer, otherwise Convert throws
                                    // and the catch reports it. A code of "12" becomes key 12 and
                                    // replaces the task key in iGenoId, which MakeCheckList in the
                                    // document-task loop then receives.
                                    iGenoId = Convert.ToInt32(DOC_TYPE_CODE);
                                    iRet = GetCheckListForObjects(ObjectType.Document, iGenoId, StageId, WorkFlowTeamId, ref oDsCheckList, ref rsErr);
                                    if (iRet == -1)
                                    {
                                        iRet = -1;
                                        return -1;
                                    }
                                }

                                // Creation runs only when checklists are assigned; otherwise the
                                // else below throws with iRet at -1.
                                if (oDsCheckList != null && oDsCheckList.Tables.Count > 0 && oDsCheckList.Tables[0].Rows.Count > 0)
                                {
                                    if (IS_DOCUMENTTASK == 0)
                                    {
                                        // Clearing rows keeps the table's columns, so the routing
                                        // lookup's layout is reused for the created rows.
                                        orDts.Tables[0].Rows.Clear();
                                        foreach (DataRow orNewDr in oDsCheckList.Tables[0].Rows)
                                        {
                                            enumRetval = CEnum.ReturnCodes.E_OK;
                                            // Without a positive routing no transaction is made,
                                            // enumRetval stays E_OK, and the row is still added
                                            // using the current iChecklist_Trans_Id.
                                            if (RoutingID > 0)
                                                enumRetval = oChecklist.MakeCheckList(ObjectType.WorkFlow, RoutingID, iGenoId, Convert.ToInt32(orNewDr["CHKL_ID"].ToString()), ref iChecklist_Trans_Id, ref rsErr);
                                            // A failed MakeCheckList leaves that checklist out,
                                            // and the loop carries on with the rest.
                                            if (enumRetval == CEnum.ReturnCodes.E_OK)
                                            {
                                                oRow = orDts.Tables[0].NewRow();
                                                oRow["CHKL_TRN_ID"] = iChecklist_Trans_Id;
                                                oRow["CHKL_ID"] = Convert.ToInt32(orNewDr["CHKL_ID"].ToString());
                                                oRow["DESCR"] = orNewDr["DESCR"].ToString();
                                                // New rows are shown as PENDING and attached to the
                                                // routing under ObjectType.WorkFlow, matching how
                                                // they were created.
                                                oRow["STATUS"] = (int)CEnum.CheckListStatus.PENDING;
                                                oRow["OBJ_TYPE"] = ObjectType.WorkFlow;
                                                oRow["OBJ_ID"] = RoutingID;
                                                orDts.Tables[0].Rows.Add(oRow);
                                                // AcceptChanges marks each added row as unchanged,
                                                // so the forms receive it as loaded data rather than
                                                // as a pending insert.
                                                orDts.Tables[0].AcceptChanges();
                                            }
                                        }
                                        // If every creation was skipped, the table stays empty, no
                                        // form opens, and the method still ends with iRet 1 after
                                        // the branches.
                                        if (orDts != null && orDts.Tables.Count > 0 && orDts.Tables[0].Rows.Count > 0)
                                        {
                                            if (orDts.Tables[0].Rows.Count == 1)
                                            {

                                                frmCheckPointUpdations objFrmCheckListStatus = new frmCheckPointUpdations(orDts.Tables[0].Rows[0]["DESCR"].ToString(), Convert.ToInt32(orDts.Tables[0].Rows[0]["CHKL_ID"].ToString()), Convert.ToInt32(orDts.Tables[0].Rows[0]["CHKL_TRN_ID"].ToString()), bIsEdit, ref oTools);
                                                objFrmCheckListStatus.StartPosition = FormStartPosition.CenterScreen;
                                                objFrmCheckListStatus.iRouting_ID = RoutingID;
                                                objFrmCheckListStatus.ShowDialog();
                                                IChecklistStatus = objFrmCheckListStatus.iUChecklistStatus;
                                                objFrmCheckListStatus.Close();
                                                objFrmCheckListStatus.Dispose();
                                                iRet = 1;
                                                return iRet;

                                            }
                                            else if (orDts.Tables[0].Rows.Count > 1)
                                            {
                                                frmChecklistStatus objfrmChecklistStatus = new frmChecklistStatus(orDts, ref oTools);
                                                objfrmChecklistStatus.StartPosition = FormStartPosition.CenterScreen;
                                                objfrmChecklistStatus.ShowDialog();
                                                IChecklistStatus = objfrmChecklistStatus.ICheckListStatus;
                                                objfrmChecklistStatus.Dispose();
                                                iRet = 1;
                                                return iRet;
                                            }
                                        }
                                    }
                                    // Document tasks reuse a transaction that already exists for
                                    // the checklist on this routing, and create one only when the
                                    // header lookup finds none.
                                    if (IS_DOCUMENTTASK == 1)
                                    {
                                        DataSet oDsTRNheder = new DataSet();
                                        orDts.Tables[0].Rows.Clear();
                                        foreach (DataRow orNewDr in oDsCheckList.Tables[0].Rows)
                                        {
                                            // get the check list transaction id
                                            sSQL[0] = "*,SELECT CHKL_TRN_ID,CHKL_ID FROM CHKL_TRN_HDR  WHERE CHKL_ID =" + Convert.ToInt32(orNewDr["CHKL_ID"].ToString()) + " AND OBJ_ID= " + RoutingID + " AND OBJ_TYPE =" + ObjectType.WorkFlow + "";
                                            // sSQL here is the class field, which
                                            // GetCheckListForObjects allocated as a one-element
                                            // array just before, so this loop only refills slot 0.
                                            // A failed lookup returns its negative code at once,
                                            // skipping the remaining checklists and any form.
                                            iRet = oTools.GetData(oTools.Native, sSQL, ref oDsTRNheder, ref rsErr);
                                            if (iRet < 0)
                                            {
                                                return iRet;
                                            }
                                            if (oDsTRNheder != null && oDsTRNheder.Tables.Count > 0 && oDsTRNheder.Tables[0].Rows.Count > 0)
                                            {
                                                // The first matching header's transaction id is
                                                // reused for this checklist.
                                                iChecklist_Trans_Id = Convert.ToInt32(oDsTRNheder.Tables[0].Rows[0]["CHKL_TRN_ID"].ToString());
                                            }
                                            else
                                            {
                                                if (RoutingID > 0)
                                                {
                                                    enumRetval = oChecklist.MakeCheckList(ObjectType.WorkFlow, RoutingID, iGenoId, Convert.ToInt32(orNewDr["CHKL_ID"].ToString()), ref iChecklist_Trans_Id, ref rsErr);
                                                    // Only an explicit E_FAILED skips the checklist;
                                                    // without a positive routing nothing is created, and
                                                    // the row still uses the previous
                                                    // iChecklist_Trans_Id.
                                                    if (enumRetval == CEnum.ReturnCodes.E_FAILED)
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                            oRow = orDts.Tables[0].NewRow();
                                            oRow["CHKL_TRN_ID"] = iChecklist_Trans_Id;
                                            oRow["CHKL_ID"] = Convert.ToInt32(orNewDr["CHKL_ID"].ToString());
                                            oRow["DESCR"] = orNewDr["DESCR"].ToString();
                                            oRow["STATUS"] = (int)CEnum.CheckListStatus.PENDING;
                                            oRow["OBJ_TYPE"] = ObjectType.WorkFlow;
                                            oRow["OBJ_ID"] = RoutingID;
                                            orDts.Tables[0].Rows.Add(oRow);
                                            orDts.Tables[0].AcceptChanges();
                                        }
                                        if (orDts != null && orDts.Tables.Count > 0 && orDts.Tables[0].Rows.Count > 0)
                                        {
                                            if (orDts.Tables[0].Rows.Count == 1)
                                            {

                                                frmCheckPointUpdations objFrmCheckListStatus = new frmCheckPointUpdations(orDts.Tables[0].Rows[0]["DESCR"].ToString(), Convert.ToInt32(orDts.Tables[0].Rows[0]["CHKL_ID"].ToString()), Convert.ToInt32(orDts.Tables[0].Rows[0]["CHKL_TRN_ID"].ToString()), bIsEdit, ref oTools);
                                                objFrmCheckListStatus.StartPosition = FormStartPosition.CenterScreen;
                                                objFrmCheckListStatus.iRouting_ID = RoutingID;
                                                objFrmCheckListStatus.ShowDialog();
                                                IChecklistStatus = objFrmCheckListStatus.iUChecklistStatus;
                                                objFrmCheckListStatus.Close();
                                                objFrmCheckListStatus.Dispose();
                                                iRet = 1;
                                                return iRet;

                                            }
                                            else if (orDts.Tables[0].Rows.Count > 1)
                                            {
                                                frmChecklistStatus objfrmChecklistStatus = new frmChecklistStatus(orDts, ref oTools);
                                                objfrmChecklistStatus.StartPosition = FormStartPosition.CenterScreen;
                                                objfrmChecklistStatus.ShowDialog();
                                                IChecklistStatus = objfrmChecklistStatus.ICheckListStatus;
                                                objfrmChecklistStatus.Dispose();
                                                iRet = 1;
                                                return iRet;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    iRet = -1;
                                    throw new Exception("Checklists not assigned to the object.");

                                }
                            }
                            else
                            {
                                // Objects other than tasks take their key from GetGenoKey and
                                // fetch checklists under their own object type; the creation and
                                // display steps match the ordinary-task path.
                                iRet = GetGenoKey(iObjectType, ObjectId, ref iGenoId, ref rsErr);
                                if (iRet == -1)
                                    return iRet;
                                iRet = GetCheckListForObjects(iObjectType, iGenoId, StageId, WorkFlowTeamId, ref oDsCheckList, ref rsErr);
                                if (iRet == -1)
                                {
                                    iRet = -1;
                                    return -1;
                                }
                                if (oDsCheckList != null && oDsCheckList.Tables.Count > 0 && oDsCheckList.Tables[0].Rows.Count > 0)
                                {
                                    orDts.Tables[0].Rows.Clear();
                                    foreach (DataRow orNewDr in oDsCheckList.Tables[0].Rows)
                                    {
                                        enumRetval = CEnum.ReturnCodes.E_OK;
                                        if (RoutingID > 0)
                                            enumRetval = oChecklist.MakeCheckList(ObjectType.WorkFlow, RoutingID, iGenoId, Convert.ToInt32(orNewDr["CHKL_ID"].ToString()), ref iChecklist_Trans_Id, ref rsErr);
                                        if (enumRetval == CEnum.ReturnCodes.E_OK)
                                        {
                                            oRow = orDts.Tables[0].NewRow();
                                            oRow["CHKL_TRN_ID"] = iChecklist_Trans_Id;
                                            oRow["CHKL_ID"] = Convert.ToInt32(orNewDr["CHKL_ID"].ToString());
                                            oRow["DESCR"] = orNewDr["DESCR"].ToString();
                                            oRow["STATUS"] = (int)CEnum.CheckListStatus.PENDING;
                                            oRow["OBJ_TYPE"] = ObjectType.WorkFlow;
                                            oRow["OBJ_ID"] = RoutingID;
                                            orDts.Tables[0].Rows.Add(oRow);
                                            orDts.Tables[0].AcceptChanges();
                                        }
                                    }
                                    if (orDts != null && orDts.Tables.Count > 0 && orDts.Tables[0].Rows.Count > 0)
                                    {
                                        if (orDts.Tables[0].Rows.Count == 1)
                                        {

                                            frmCheckPointUpdations objFrmCheckListStatus = new frmCheckPointUpdations(orDts.Tables[0].Rows[0]["DESCR"].ToString(), Convert.ToInt32(orDts.Tables[0].Rows[0]["CHKL_ID"].ToString()), Convert.ToInt32(orDts.Tables[0].Rows[0]["CHKL_TRN_ID"].ToString()), bIsEdit, ref oTools);
                                            objFrmCheckListStatus.StartPosition = FormStartPosition.CenterScreen;
                                            objFrmCheckListStatus.iRouting_ID = RoutingID;
                                            objFrmCheckListStatus.ShowDialog();
                                            IChecklistStatus = objFrmCheckListStatus.iUChecklistStatus;
                                            objFrmCheckListStatus.Close();
                                            objFrmCheckListStatus.Dispose();
                                            iRet = 1;
                                            return iRet;

                                        }
                                        else if (orDts.Tables[0].Rows.Count > 1)
                                        {
                                            frmChecklistStatus objfrmChecklistStatus = new frmChecklistStatus(orDts, ref oTools);
                                            objfrmChecklistStatus.StartPosition = FormStartPosition.CenterScreen;
                                            objfrmChecklistStatus.ShowDialog();
                                            IChecklistStatus = objfrmChecklistStatus.ICheckListStatus;
                                            objfrmChecklistStatus.Dispose();
                                            iRet = 1;
                                            return iRet;
                                        }
                                    }
                                }
                                else
                                {
                                    iRet = -1;
                                    throw new Exception("Checklists not assigned to the object.");

                                }
                            }
                        }
                    }
                }
                else
                {
                    rsErr = MsgManager.GetMessage("M_6317");
                    iRet = -1;
                    return iRet;
                }
                // Reached only when no form was shown, for example when orDts came back with no
                // table or every creation was skipped.
                iRet = 1;
            }
            catch (Exception objExp)
            {
                // The explicit throws set iRet to -1 beforehand, so those reach the caller as -1
                // with the thrown text in rsErr.
                rsErr = objExp.Message;
                try
                {
                    oTools.ErrorLog(objExp.ToString(), objExp.Message, "UpdateCheckList", "UpdateCheckList", "CheckList");
                }
                catch { }
            }
            return iRet;
        }

        /// <summary>
        /// Asks dbo.CHK_GETDOCGENO_FOR_TASK whether a task is a document task and for its document
        /// key, writing IS_DOCUMENTTASK and DOC_TYPE_CODE from the first row. With no row, both
        /// outputs stay as passed. Every failure, including the query failure thrown inside, is
        /// replaced by one new exception built from message 400149, so callers see only that text.
        /// </summary>
        private void GetDocumentTypeForTask(int ObjectId, ref int IS_DOCUMENTTASK, ref string DOC_TYPE_CODE, ref string rsErr)
        {
            try
            {
                // A local array, so this helper leaves the shared sSQL untouched, though it still
                // overwrites the iRet field.
                string[] sSQL = new string[1];
                System.Data.DataSet objDs = new System.Data.DataSet();
                sSQL[0] = "*,select * from dbo.CHK_GETDOCGENO_FOR_TASK(" + ObjectId + ")";
                iRet = oTools.GetData(oTools.Native, sSQL, ref objDs, ref rsErr);
                if (iRet < 0)
                    throw new Exception(oTools.GetMessage("Error in getting Document Type details for the Document Type", 400148, true));
                if (objDs.Tables.Count > 0 && objDs.Tables[0].Rows.Count > 0)
                {
                    // UpdateCheckList compares IS_DOCUMENTTASK with 0 and 1; DOC_TYPE_CODE is kept
                    // as text and converted only there.
                    IS_DOCUMENTTASK = Convert.ToInt32(objDs.Tables[0].Rows[0]["IS_DOCUMENTTASK"].ToString());
                    DOC_TYPE_CODE = objDs.Tables[0].Rows[0]["DOC_GENO_KEY"].ToString();
                }
            }
            catch { throw new Exception(oTools.GetMessage("Error in getting Document Type details for the Document Type", 400149, true)); }
        }

        /// <summary>
        /// Loads the transactions for an object type, routing, run and stage from
        /// dbo.CHK_GETCHECKLIST_ROUTE_ID_STAGE into oDsCheckList. Returns 1 when a table came back.
        /// A -1 from GetData is returned as is, and when no table comes back GetData's own code is
        /// returned. An exception in the query sets sErr and leaves iRet at -1.
        /// </summary>
        private int GetCheckListForRoutingId(int iObjectType, int RoutingID, int iRunId, int iStageId, ref DataSet oDsCheckList, ref string sErr)
        {
            iRet = -1;
            sSQL = new string[1];
            try
            {

                sSQL[0] = "*,select * from dbo.CHK_GETCHECKLIST_ROUTE_ID_STAGE(" + iObjectType + "," + RoutingID + "," + iRunId + "," + iStageId + ")";
                iRet = oTools.GetData(oTools.Native, sSQL, ref oDsCheckList, ref sErr);
                if (iRet == -1)
                {
                    return iRet;
                }
                if (oDsCheckList != null && oDsCheckList.Tables.Count > 0)
                {
                    iRet = 1;
                }
            }
            catch (Exception objExp)
            {
                sErr = objExp.Message;
                try
                {
                    oTools.ErrorLog(objExp.ToString(), objExp.Message, "GetCheckListForRoutingId", "UpdateCheckList", "CheckList");
                }
                catch { }
            }
            return iRet;
        }

        /// <summary>
        /// Loads the checklists assigned for a workflow team, stage, object type and key from
        /// dbo.CHK_GETCHECKLIST_OBJECTS into oDsCheckList; in the query the team and stage come
        /// first, unlike the parameter order. A -1 from GetData is returned as is. An empty result
        /// returns GetData's code rather than -1, so callers check the row count themselves, as
        /// UpdateCheckList does.
        /// </summary>
        private int GetCheckListForObjects(int iObjectType, int iGenokey, int iStageID, int iWorkFlowTeamID, ref DataSet oDsCheckList, ref string rsErr)
        {
            sSQL = new string[1];
            iRet = 1;

            try
            {

                sSQL[0] = "*,select * from dbo.CHK_GETCHECKLIST_OBJECTS(" + iWorkFlowTeamID + "," + iStageID + "," + iObjectType + "," + iGenokey + ")";

                iRet = oTools.GetData(oTools.Native, sSQL, ref oDsCheckList, ref rsErr);
                if (iRet == -1)
                {
                    return iRet;
                }
                // An empty result is not an error here; UpdateCheckList turns it into the
                // "Checklists not assigned" exception.
                if (oDsCheckList == null || oDsCheckList.Tables.Count <= 0 || oDsCheckList.Tables[0].Rows.Count == 0)
                {
                    return iRet;
                }

                iRet = 1;
            }
            catch (Exception objExp)
            {
                rsErr = objExp.Message;
                try
                {
                    oTools.ErrorLog(objExp.ToString(), objExp.Message, "GetCheckListForObjects", "UpdateCheckList", "CheckList");
                }
                catch { }
            }
            return iRet;
        }
    }

}
