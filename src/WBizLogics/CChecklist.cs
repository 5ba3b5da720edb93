/*
 * Reads and writes checklist data directly through Tools. GetList lists the checklist masters.
 * GetActiveCheckList, GetAssignCheckList and GetCompletedCheckList each return a header table and
 * an item table for one object. MakeCheckList, UpdateChecklistStatus and UpdateCheckListPercentage
 * create, close and grade checklist transactions. The read queries share the sTriggers and sWhere
 * fragments, so their parameter arrays must keep the order object type, object id, status,
 * transaction id; status 0 marks an active started checklist and 1 a closed one. The write methods
 * build their own Tools, so they run with the connection and login taken from the environment.
 */
using System;
using System.Data;
using Shared;

namespace WBizLogics
{
    /// <summary>
    /// Checklists (CHKL_HDR_MSTR) with their trees, their assignments to objects and their started
    /// (active, then completed) instances; the tables are in db/schema.sql. The gateway changes them.
    /// </summary>
    public class CChecklist
    {
        // started checklists (t) with their root rows (r) in CHECKLIST_STATUS @p2; the object: OBJECT_TYPE @p0, OBJECT_ID @p1,
        // or with @p3 > 0 the transaction CHKL_TRN_ID @p3, whatever its object
        private const string sTriggers = " FROM CHECKLIST_TRIGGER t LEFT JOIN CHECKLIST_TRIGGER_ITEM r ON r.CHECKLIST_TRIGGER_ID = t.CHECKLIST_TRIGGER_ID AND r.ITEM_LEVEL = 0";
        private const string sWhere = " WHERE (@p3 < 1 AND t.OBJECT_TYPE = @p0 AND t.OBJECT_ID = @p1 OR t.CHKL_TRN_ID = @p3) AND t.CHECKLIST_STATUS = @p2";
        /// <summary>
        /// Items come grouped by started checklist, then by level with roots (level 0) first, and
        /// within a level the highest item id comes first.
        /// </summary>
        private const string sTriggerItems = " FROM CHECKLIST_TRIGGER_ITEM i JOIN CHECKLIST_TRIGGER t ON t.CHECKLIST_TRIGGER_ID = i.CHECKLIST_TRIGGER_ID" + sWhere +
            " ORDER BY i.CHECKLIST_TRIGGER_ID, i.ITEM_LEVEL, i.CHECKLIST_ITEM_ID DESC";

        /// <summary>The checklists, one root row each (CHECKLIST_ITEM_ID = CHECKLIST_ID).</summary>
        public CEnum.ReturnCodes GetList(ref DataSet roDs, ref Tools roTools, ref string rsErr, bool bCheckListsOnly)
        {
            // Each checklist doubles as its own root item with a null parent, matching the
            // CHECKLIST_ITEM_ID/PARENT_ITEM_ID shape of the other item tables. A GetData failure
            // maps to E_FAILED.
            string[] sSQL = { "*,SELECT CHK_ID CHECKLIST_ID, CHK_ID CHECKLIST_ITEM_ID, NULL::integer PARENT_ITEM_ID, DESCR ITEM_DESCRIPTION FROM CHKL_HDR_MSTR ORDER BY DESCR" };
            return roTools.GetData(roTools.Native, sSQL, ref roDs, ref rsErr) == 1 ? CEnum.ReturnCodes.OK : CEnum.ReturnCodes.E_FAILED;
        }

        /// <summary>Tables[0] the object's active checklists, Tables[1] their items; with iRoutingID > 0 those of that routing;
        /// with iChecklistTransID > 0 that transaction's, whatever its object.</summary>
        public int GetActiveCheckList(int iObjectType, int iObjectID, ref DataSet roDs, ref Tools roTools, ref string rsErr, int iRoutingID, bool bFromWorkflow, int iChecklistTransID)
        {
            // The root row comes through a LEFT JOIN, so ITEM_DESCRIPTION is null for a started
            // checklist that has no level-0 item.
            string[] sSQL = {
                "*,SELECT t.CHECKLIST_TRIGGER_ID, t.CHECKLIST_ID, r.ITEM_DESCRIPTION, t.CHECKLIST_ASSIGN_ID, t.CHKL_TRN_ID, t.TRIGGERED_ON" + sTriggers + sWhere + " ORDER BY t.CHECKLIST_TRIGGER_ID",
                "*,SELECT i.CHECKLIST_ITEM_ID, i.PARENT_ITEM_ID, i.CHECKLIST_TRIGGER_ID, i.ITEM_LEVEL, i.ITEM_TYPE, i.ITEM_STATUS, i.ITEM_DESCRIPTION, i.REFERENCE, i.ITEM_REMARKS, i.RECURRING_ENTRY" + sTriggerItems };
            // With a routing, the object becomes (WorkFlow, routing id) in place of the given one.
            // Status is fixed at 0, so only active checklists return.
            object[] oParams = iRoutingID > 0 ? new object[] { CheckList.ObjectType.WorkFlow, iRoutingID, 0, iChecklistTransID } : new object[] { iObjectType, iObjectID, 0, iChecklistTransID };
            return roTools.GetData(roTools.Native, sSQL, oParams, ref roDs, ref rsErr);
        }

        /// <summary>Tables[0] the object's assigned checklists, Tables[1] their trees with the manual checkpoints.</summary>
        public int GetAssignCheckList(int iObjectType, int iObjectID, ref DataSet roDs, ref Tools roTools, ref string rsErr)
        {
            // Table 0 uses a LEFT JOIN, so an assignment whose master is missing still appears,
            // with a null description. In Table 1, the first branch adds one root per assignment,
            // whose CHECKLIST_ITEM_ID is the CHECKLIST_ID and whose level is 0. The second branch
            // adds the template items (CHECKLIST_ASSIGN_ID null, IS_MANUAL 0) together with that
            // assignment's own manual checkpoints (IS_MANUAL 1), excluding manual checkpoints that
            // belong to other assignments.
            string[] sSQL = {
                "*,SELECT a.CHECKLIST_ASSIGN_ID, a.CHECKLIST_ID, a.ASSIGN_TYPE, h.DESCR ITEM_DESCRIPTION FROM CHECKLIST_ASSIGN a LEFT JOIN CHKL_HDR_MSTR h ON h.CHK_ID = a.CHECKLIST_ID" +
                " WHERE a.OBJECT_TYPE = @p0 AND a.OBJECT_ID = @p1 ORDER BY a.CHECKLIST_ASSIGN_ID",
                "*,SELECT a.CHECKLIST_ID CHECKLIST_ITEM_ID, NULL::integer PARENT_ITEM_ID, a.CHECKLIST_ID, a.CHECKLIST_ASSIGN_ID, h.DESCR ITEM_DESCRIPTION, 1 ITEM_TYPE, 0 IS_MANUAL, a.ASSIGN_TYPE, 0 ITEM_LEVEL" +
                " FROM CHECKLIST_ASSIGN a JOIN CHKL_HDR_MSTR h ON h.CHK_ID = a.CHECKLIST_ID WHERE a.OBJECT_TYPE = @p0 AND a.OBJECT_ID = @p1" +
                " UNION ALL SELECT c.CHECKLIST_ITEM_ID, c.PARENT_ITEM_ID, c.CHECKLIST_ID, a.CHECKLIST_ASSIGN_ID, c.ITEM_DESCRIPTION, c.ITEM_TYPE, CASE WHEN c.CHECKLIST_ASSIGN_ID IS NULL THEN 0 ELSE 1 END, a.ASSIGN_TYPE, c.ITEM_LEVEL" +
                " FROM CHECKLIST_ASSIGN a JOIN CHECKLIST_ITEM c ON c.CHECKLIST_ID = a.CHECKLIST_ID AND (c.CHECKLIST_ASSIGN_ID IS NULL OR c.CHECKLIST_ASSIGN_ID = a.CHECKLIST_ASSIGN_ID)" +
                " WHERE a.OBJECT_TYPE = @p0 AND a.OBJECT_ID = @p1 ORDER BY CHECKLIST_ASSIGN_ID, ITEM_LEVEL, CHECKLIST_ITEM_ID DESC" };
            // Both statements read the same @p0 and @p1.
            return roTools.GetData(roTools.Native, sSQL, new object[] { iObjectType, iObjectID }, ref roDs, ref rsErr);
        }

        /// <summary>Tables[0] the object's closed checklists (TRIGGER_OBJECT_ID: the closing they were closed in), Tables[1] their items.</summary>
        public int GetCompletedCheckList(int iObjectType, int iObjectID, ref DataSet roDs, ref Tools roTools, ref string rsErr)
        {
            // IS_ATTENDED is 1 when any ITEM_TYPE 0 item has status 1 or non-empty remarks.
            // WF_TEAM_ID and STAGE_NAME are constant null and empty columns. CLOSED_USER_NAME
            // falls back to the stored login when USER_MSTR has no match.
            string[] sSQL = {
                "*,SELECT t.TRIGGER_OBJECT_ID, NULL::integer WF_TEAM_ID, t.CLOSED_ON, t.OBJECT_REV_NO, t.OBJECT_REV_NO::text USER_REV_NO_VALUE, ''::text STAGE_NAME," +
                " t.CHECKLIST_TRIGGER_ID, r.ITEM_DESCRIPTION, t.CHECKLIST_STATUS, COALESCE(u.USER_NAME, t.CLOSED_BY) CLOSED_USER_NAME," +
                " CASE WHEN EXISTS (SELECT 1 FROM CHECKLIST_TRIGGER_ITEM p WHERE p.CHECKLIST_TRIGGER_ID = t.CHECKLIST_TRIGGER_ID AND p.ITEM_TYPE = 0" +
                " AND (p.ITEM_STATUS = 1 OR COALESCE(p.ITEM_REMARKS, '') <> '')) THEN 1 ELSE 0 END IS_ATTENDED" +
                sTriggers + " LEFT JOIN USER_MSTR u ON u.LOGIN_NAME = t.CLOSED_BY" + sWhere + " ORDER BY t.TRIGGER_OBJECT_ID, t.CHECKLIST_TRIGGER_ID",
                "*,SELECT i.CHECKLIST_ITEM_ID, i.PARENT_ITEM_ID, i.CHECKLIST_TRIGGER_ID, t.CHECKLIST_ID, i.ITEM_STATUS, i.ITEM_DESCRIPTION, i.ITEM_REMARKS, i.ITEM_LEVEL" + sTriggerItems };
            // Status 1 selects closed checklists, and transaction id 0 keeps the object filter in
            // force.
            return roTools.GetData(roTools.Native, sSQL, new object[] { iObjectType, iObjectID, 1, 0 }, ref roDs, ref rsErr);
        }

        /// <summary>A CHKL_TRN_HDR transaction for checklist iCheckListID on the object, started as its active checklist.</summary>
        public CEnum.ReturnCodes MakeCheckList(int iObjectType, int iObjectID, int iGenoKey, int iCheckListID, ref int riTransID, ref string rsErr)
        {
            // A fresh Tools reads CHECKLIST_DB and CHECKLIST_USER again, independent of any
            // caller's session.
            Tools oTools = new Tools();
            DataSet oDs = null;
            try
            {
                // the started checklist numbers its object as the checkpoint screen does: 0 Document, 1 Task (a routing stays 5)
                int iTriggerObjectType = iObjectType == CheckList.ObjectType.Document || iObjectType == CheckList.ObjectType.Task ? iObjectType - 1 : iObjectType;
                // The insert selects its row from CHKL_HDR_MSTR, so an unknown iCheckListID
                // inserts nothing and the outer SELECT returns no row. The header keeps the
                // caller's object kind, while CHECKLIST_START receives the converted kind and the
                // new transaction id.
                string[] sSQL = { "*,WITH n AS (INSERT INTO CHKL_TRN_HDR (CHKL_ID, OBJ_TYPE, OBJ_ID, GENO_KEY, DESCR) SELECT CHK_ID, @p0, @p1, @p2, DESCR FROM CHKL_HDR_MSTR WHERE CHK_ID = @p3 RETURNING CHKL_TRN_ID)" +
                    " SELECT CHKL_TRN_ID, CHECKLIST_START(@p3, @p4, @p1, NULL, CHKL_TRN_ID) FROM n" };
                if (oTools.GetData(oTools.Native, sSQL, new object[] { iObjectType, iObjectID, iGenoKey, iCheckListID, iTriggerObjectType }, ref oDs, ref rsErr) != 1)
                    return CEnum.ReturnCodes.E_FAILED;
                // An empty result means no master with that id exists.
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    rsErr = "Checklist " + iCheckListID + " not found.";
                    return CEnum.ReturnCodes.E_FAILED;
                }
                // riTransID is set only on success.
                riTransID = Convert.ToInt32(oDs.Tables[0].Rows[0]["CHKL_TRN_ID"]);
                return CEnum.ReturnCodes.E_OK;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                oTools.ErrorLog(ex.ToString(), ex.Message, "MakeCheckList", "CChecklist", "WBizLogics");
                return CEnum.ReturnCodes.E_FAILED;
            }
        }

        /// <summary>Closes the transaction (STATUS, back in riStatus) and its active checklist.</summary>
        public CEnum.ReturnCodes UpdateChecklistStatus(int iTransID, ref int riStatus, ref string rsErr)
        {
            Tools oTools = new Tools();
            string[] sStatus = null;
            // ExecuteSQL runs both updates in one transaction. The second changes only that
            // transaction's still-active started checklists, stamping the time and login. Each row
            // updated draws its own nextval, which GetCompletedCheckList returns as
            // TRIGGER_OBJECT_ID.
            string[] sSQL = {
                "UPDATE CHKL_TRN_HDR SET STATUS = @p1 WHERE CHKL_TRN_ID = @p0",
                "UPDATE CHECKLIST_TRIGGER SET CHECKLIST_STATUS = 1, CLOSED_ON = LOCALTIMESTAMP, CLOSED_BY = @p2, TRIGGER_OBJECT_ID = nextval('CHECKLIST_CLOSING_SEQ') WHERE CHKL_TRN_ID = @p0 AND CHECKLIST_STATUS = 0" };
            if (oTools.ExecuteSQL(oTools.Native, sSQL, new object[] { iTransID, (int)CEnum.CheckListStatus.CLOSED, oTools.LoginName }, ref sStatus, ref rsErr) != 1)
                return CEnum.ReturnCodes.E_FAILED;
            // sStatus[0] is the header update's row count as text; "0" means no such transaction.
            // The check runs after the commit.
            if (sStatus[0] == "0")
            {
                rsErr = "Checklist transaction " + iTransID + " not found.";
                return CEnum.ReturnCodes.E_FAILED;
            }
            riStatus = (int)CEnum.CheckListStatus.CLOSED;
            return CEnum.ReturnCodes.SUCCESS;
        }

        /// <summary>Stores PERCENTAGE_COMPL of each transaction (CHKL_TRN_ID) in oDs.Tables[0].</summary>
        public CEnum.ReturnCodes UpdateCheckListPercentage(DataSet oDs, ref string rsErr)
        {
            Tools oTools = new Tools();
            string[] sStatus = null;
            DataRowCollection oRows = oDs.Tables[0].Rows;
            // Each row gets its own UPDATE with a pair of parameters. Row i binds its id to @p(2i)
            // and its percentage to @p(2i+1); for example, row 1 uses @p2 and @p3. Command binds
            // the whole array to every statement.
            string[] sSQL = new string[oRows.Count];
            object[] oParams = new object[2 * oRows.Count];
            for (int i = 0; i < oRows.Count; i++)
            {
                // COALESCE stores 0 for a DBNull percentage, and a non-numeric CHKL_TRN_ID becomes
                // id 0 through ConvertToInt.
                sSQL[i] = "UPDATE CHKL_TRN_HDR SET PERCENTAGE_COMPL = COALESCE(@p" + (2 * i + 1) + ", 0) WHERE CHKL_TRN_ID = @p" + (2 * i);
                oParams[2 * i] = oTools.ConvertToInt(oRows[i]["CHKL_TRN_ID"].ToString());
                oParams[2 * i + 1] = oRows[i]["PERCENTAGE_COMPL"];
            }
            // An empty table gives no statements, so ExecuteSQL commits an empty transaction and
            // SUCCESS is returned.
            return oTools.ExecuteSQL(oTools.Native, sSQL, oParams, ref sStatus, ref rsErr) == 1 ? CEnum.ReturnCodes.SUCCESS : CEnum.ReturnCodes.E_FAILED;
        }
    }
}
