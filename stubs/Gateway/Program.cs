// Stands in for the application's web API server: a sign-in that gives any login a token, and the four
// CheckList routes the screens post to, done on the database of CHECKLIST_DB (tables in db/schema.sql).
// Tokens live in memory only: after a restart a known client gets Token "" and signs in again.
using System.Collections.Concurrent;
using Npgsql;
using Nucleus_GateWay.CheckList;
using Nucleus_GateWay.Utilities;

string sDb = Setting("CHECKLIST_DB", "Host=127.0.0.1;Port=5432;Database=checklist;Username=postgres");
Uri oAddress = new Uri(Setting("CHECKLIST_GATEWAY", "http://127.0.0.1:5080/"));
ConcurrentDictionary<string, string> oTokens = new();   // token -> login

WebApplicationBuilder oBuilder = WebApplication.CreateBuilder(args);
oBuilder.WebHost.UseUrls("http://127.0.0.1:" + oAddress.Port);
oBuilder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
oBuilder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
WebApplication oApp = oBuilder.Build();
RouteGroupBuilder oApi = oApp.MapGroup(oAddress.AbsolutePath);

oApi.MapPost("Login", (LoginRequest oRequest) =>
{
    string sToken = string.IsNullOrWhiteSpace(oRequest.LoginName) ? "" : Guid.NewGuid().ToString("N");
    if (sToken != "") oTokens[sToken] = oRequest.LoginName.Trim();
    return new { Token = sToken };
});

// header 5: assign a checklist to the object by hand and start it there; 6: unassign it (its active instance goes too)
oApi.MapPost("CheckList/ManageManualChecklistAssignment", (ChecklistTransactionRequest oRequest) =>
    Process(oRequest.Token, oRequest.checklistTransaction, t => t.PROCESS_ID, (t, oCon, sLogin) =>
    {
        ChecklistTransactionHeader h = t.checklistTransactionHeader ?? throw new Exception("No checklist given.");
        if (h.OPERATION_ID == 5)
        {
            if (Row(oCon, "SELECT 1 FROM CHKL_HDR_MSTR WHERE CHK_ID = @p0", h.CHECKLIST_ID) == null)
                throw new Exception("Checklist " + h.CHECKLIST_ID + " not found.");
            object[] oAssign = Row(oCon, "INSERT INTO CHECKLIST_ASSIGN (CHECKLIST_ID, OBJECT_TYPE, OBJECT_ID, ASSIGNED_BY) VALUES (@p0, @p1, @p2, @p3)" +
                " ON CONFLICT DO NOTHING RETURNING CHECKLIST_ASSIGN_ID", h.CHECKLIST_ID, h.OBJECT_TYPE, h.OBJECT_ID, sLogin);
            if (oAssign != null)
                Row(oCon, "SELECT CHECKLIST_START(@p0, @p1, @p2, @p3, NULL)", h.CHECKLIST_ID, h.OBJECT_TYPE, h.OBJECT_ID, oAssign[0]);
        }
        else if (h.OPERATION_ID == 6)
        {
            object[] oAssign = Row(oCon, "SELECT CHECKLIST_ASSIGN_ID, ASSIGN_TYPE FROM CHECKLIST_ASSIGN WHERE CHECKLIST_ASSIGN_ID = @p0" +
                " OR (@p0 = 0 AND CHECKLIST_ID = @p1 AND OBJECT_TYPE = @p2 AND OBJECT_ID = @p3)", h.CHECKLIST_ASSIGN_ID, h.CHECKLIST_ID, h.OBJECT_TYPE, h.OBJECT_ID)
                ?? throw new Exception("Checklist " + h.CHECKLIST_ID + " is not assigned to the object.");
            if ((int)oAssign[1] != 1) throw new Exception("Only a manually assigned checklist can be removed.");
            Exec(oCon, "DELETE FROM CHECKLIST_TRIGGER WHERE CHECKLIST_ASSIGN_ID = @p0 AND CHECKLIST_STATUS = 0", oAssign[0]);
            Exec(oCon, "DELETE FROM CHECKLIST_ASSIGN WHERE CHECKLIST_ASSIGN_ID = @p0", oAssign[0]);
        }
        else throw Unsupported(h.OPERATION_ID);
    }));

// detail 12: add a manual checkpoint under the checklist/checkgroup given, 13: rename it, 14: remove it;
// the assignment's active checklist follows.
oApi.MapPost("CheckList/ManageManualCheckPointAssignment", (ChecklistTransactionRequest oRequest) =>
    Process(oRequest.Token, oRequest.checklistTransaction, t => t.PROCESS_ID, (t, oCon, sLogin) =>
    {
        const string sActive = " FROM CHECKLIST_TRIGGER t WHERE t.CHECKLIST_TRIGGER_ID = i.CHECKLIST_TRIGGER_ID AND t.CHECKLIST_STATUS = 0 AND i.CHECKLIST_ITEM_ID = @p0";
        foreach (ChecklistTransactionDetail d in t.checklistTransactionDetails ?? new())
        {
            if ((d.OPERATION_ID == 12 || d.OPERATION_ID == 13) && string.IsNullOrWhiteSpace(d.MANUAL_ITEM_DESCRIPTION))
                throw new Exception("Enter the checkpoint's text.");
            if (d.OPERATION_ID == 12)
            {
                int iParent = d.PARENT_ITEM_ID != 0 ? d.PARENT_ITEM_ID : d.CHECKLIST_ITEM_ID;
                object[] oParent = Row(oCon, "SELECT CHECKLIST_ID, 0 FROM CHECKLIST_ASSIGN WHERE CHECKLIST_ASSIGN_ID = @p0 AND CHECKLIST_ID = @p1" +
                    " UNION ALL SELECT a.CHECKLIST_ID, i.ITEM_LEVEL FROM CHECKLIST_ASSIGN a JOIN CHECKLIST_ITEM i ON i.CHECKLIST_ID = a.CHECKLIST_ID AND i.CHECKLIST_ITEM_ID = @p1" +
                    " AND i.ITEM_TYPE = 1 AND (i.CHECKLIST_ASSIGN_ID IS NULL OR i.CHECKLIST_ASSIGN_ID = a.CHECKLIST_ASSIGN_ID) WHERE a.CHECKLIST_ASSIGN_ID = @p0", d.CHECKLIST_ASSIGN_ID, iParent)
                    ?? throw new Exception("Please select a checklist/checkgroup of an assigned checklist.");
                object[] oItem = Row(oCon, "INSERT INTO CHECKLIST_ITEM (CHECKLIST_ID, PARENT_ITEM_ID, ITEM_LEVEL, ITEM_TYPE, ITEM_DESCRIPTION, CHECKLIST_ASSIGN_ID)" +
                    " VALUES (@p0, @p1, @p2, 0, @p3, @p4) RETURNING CHECKLIST_ITEM_ID", oParent[0], iParent, (int)oParent[1] + 1, d.MANUAL_ITEM_DESCRIPTION.Trim(), d.CHECKLIST_ASSIGN_ID);
                Exec(oCon, "INSERT INTO CHECKLIST_TRIGGER_ITEM (CHECKLIST_TRIGGER_ID, CHECKLIST_ITEM_ID, PARENT_ITEM_ID, ITEM_LEVEL, ITEM_TYPE, ITEM_DESCRIPTION)" +
                    " SELECT t.CHECKLIST_TRIGGER_ID, i.CHECKLIST_ITEM_ID, i.PARENT_ITEM_ID, i.ITEM_LEVEL, i.ITEM_TYPE, i.ITEM_DESCRIPTION FROM CHECKLIST_ITEM i" +
                    " JOIN CHECKLIST_TRIGGER t ON t.CHECKLIST_ASSIGN_ID = i.CHECKLIST_ASSIGN_ID AND t.CHECKLIST_STATUS = 0 WHERE i.CHECKLIST_ITEM_ID = @p0", oItem[0]);
            }
            else if (d.OPERATION_ID == 13 || d.OPERATION_ID == 14)
            {
                int iDone = d.OPERATION_ID == 13
                    ? Exec(oCon, "UPDATE CHECKLIST_ITEM SET ITEM_DESCRIPTION = @p2 WHERE CHECKLIST_ITEM_ID = @p0 AND CHECKLIST_ASSIGN_ID = @p1", d.CHECKLIST_ITEM_ID, d.CHECKLIST_ASSIGN_ID, d.MANUAL_ITEM_DESCRIPTION.Trim())
                    : Exec(oCon, "DELETE FROM CHECKLIST_ITEM WHERE CHECKLIST_ITEM_ID = @p0 AND CHECKLIST_ASSIGN_ID = @p1", d.CHECKLIST_ITEM_ID, d.CHECKLIST_ASSIGN_ID);
                if (iDone == 0) throw new Exception("Please select a manually added checkpoint.");
                if (d.OPERATION_ID == 13)
                    Exec(oCon, "UPDATE CHECKLIST_TRIGGER_ITEM i SET ITEM_DESCRIPTION = @p1" + sActive, d.CHECKLIST_ITEM_ID, d.MANUAL_ITEM_DESCRIPTION.Trim());
                else
                    Exec(oCon, "DELETE FROM CHECKLIST_TRIGGER_ITEM i USING" + sActive.Substring(5), d.CHECKLIST_ITEM_ID);
            }
            else throw Unsupported(d.OPERATION_ID);
        }
    }));

// header 1 names an active checklist; details 16 store its items' ITEM_STATUS and ITEM_REMARKS
oApi.MapPost("CheckList/UpdateTriggeredChecklist", (ChecklistTransactionRequest oRequest) =>
    Process(oRequest.Token, oRequest.checklistTransaction, t => t.PROCESS_ID, (t, oCon, sLogin) =>
    {
        ChecklistTransactionHeader h = t.checklistTransactionHeader ?? throw new Exception("No checklist given.");
        if (h.OPERATION_ID != 1) throw Unsupported(h.OPERATION_ID);
        if (Row(oCon, "SELECT 1 FROM CHECKLIST_TRIGGER WHERE CHECKLIST_TRIGGER_ID = @p0 AND CHECKLIST_STATUS = 0", h.CHECKLIST_TRIGGER_ID) == null)
            throw new Exception("Checklist " + h.CHECKLIST_TRIGGER_ID + " is not active.");
        foreach (ChecklistTransactionDetail d in t.checklistTransactionDetails ?? new())
        {
            if (d.OPERATION_ID != 16) throw Unsupported(d.OPERATION_ID);
            if (Exec(oCon, "UPDATE CHECKLIST_TRIGGER_ITEM SET ITEM_STATUS = @p2, ITEM_REMARKS = NULLIF(@p3, '') WHERE CHECKLIST_TRIGGER_ID = @p0 AND CHECKLIST_ITEM_ID = @p1",
                h.CHECKLIST_TRIGGER_ID, d.CHECKLIST_ITEM_ID, d.ITEM_STATUS, d.ITEM_REMARKS ?? "") == 0)
                throw new Exception("Item " + d.CHECKLIST_ITEM_ID + " is not in checklist " + h.CHECKLIST_TRIGGER_ID + ".");
        }
    }));

// closes the active checklists given, all as one closing (date, user); a routing transaction made for one closes too;
// with SYS_CONFIG.CHKLST_TOBE_COMPLETED = 1 a checklist with a checkpoint not done and without remarks is refused
oApi.MapPost("CheckList/CloseChecklist", (ChecklistClosureRequest oRequest) =>
{
    object[] oClosing = null;
    return Process(oRequest.Token, oRequest.checklistClosureDetails, d => d.PROCESS_ID, (d, oCon, sLogin) =>
    {
        if (Row(oCon, "SELECT 1 FROM SYS_CONFIG c JOIN CHECKLIST_TRIGGER_ITEM i ON i.CHECKLIST_TRIGGER_ID = @p0 WHERE c.CHKLST_TOBE_COMPLETED = 1" +
            " AND i.ITEM_LEVEL <> 0 AND i.ITEM_TYPE = 0 AND i.ITEM_STATUS = 0 AND COALESCE(i.ITEM_REMARKS, '') = '' LIMIT 1", d.CHECKLIST_TRIGGER_ID) != null)
            throw new Exception("Checklists cannot be completed with open checkpoints.");
        oClosing ??= Row(oCon, "SELECT nextval('CHECKLIST_CLOSING_SEQ')::integer, LOCALTIMESTAMP(0)");
        if (Exec(oCon, "UPDATE CHECKLIST_TRIGGER SET CHECKLIST_STATUS = 1, TRIGGER_OBJECT_ID = @p1, CLOSED_ON = @p2, CLOSED_BY = @p3" +
            " WHERE CHECKLIST_TRIGGER_ID = @p0 AND CHECKLIST_STATUS = 0", d.CHECKLIST_TRIGGER_ID, oClosing[0], oClosing[1], sLogin) == 0)
            throw new Exception("Checklist " + d.CHECKLIST_TRIGGER_ID + " is not active.");
        Exec(oCon, "UPDATE CHKL_TRN_HDR SET STATUS = 1 WHERE CHKL_TRN_ID = (SELECT CHKL_TRN_ID FROM CHECKLIST_TRIGGER WHERE CHECKLIST_TRIGGER_ID = @p0)", d.CHECKLIST_TRIGGER_ID);
    });
});

oApp.Run();

// Each PROCESS_ID in its own database transaction; an unknown token processes nothing and answers Token "".
ProcessResponse Process<T>(string sToken, List<T> oItems, Func<T, int> fProcessId, Action<T, NpgsqlConnection, string> fWork)
{
    string sLogin = null;
    bool bKnown = sToken != null && oTokens.TryGetValue(sToken, out sLogin);
    ProcessResponse oResponse = new() { Token = bKnown ? sToken : "", ProcessDetails = new() };
    foreach (T oItem in oItems ?? new())
    {
        ProcessDetail oDetail = new() { PROCESS_ID = fProcessId(oItem) };
        try
        {
            if (!bKnown) throw new Exception("Not signed in.");
            using NpgsqlConnection oCon = new(sDb);
            oCon.Open();
            using NpgsqlTransaction oTrans = oCon.BeginTransaction();
            fWork(oItem, oCon, sLogin);
            oTrans.Commit();
            oDetail.ProcessStatus = 1;
        }
        catch (Exception ex)
        {
            oDetail.ErrorDetails = new() { new ErrorDetail { ErrorMsg = ex.Message } };
        }
        oResponse.ProcessDetails.Add(oDetail);
    }
    if (oResponse.ProcessDetails.Count == 0)   // nothing asked: done
        oResponse.ProcessDetails.Add(new ProcessDetail { ProcessStatus = bKnown ? 1 : 0 });
    return oResponse;
}

NpgsqlCommand Command(NpgsqlConnection oCon, string sSQL, object[] oParams)
{
    NpgsqlCommand oCmd = new(sSQL, oCon);
    for (int i = 0; i < oParams.Length; i++)
        oCmd.Parameters.AddWithValue("p" + i, oParams[i] ?? DBNull.Value);
    return oCmd;
}

int Exec(NpgsqlConnection oCon, string sSQL, params object[] oParams)
{
    using NpgsqlCommand oCmd = Command(oCon, sSQL, oParams);
    return oCmd.ExecuteNonQuery();
}

object[] Row(NpgsqlConnection oCon, string sSQL, params object[] oParams)
{
    using NpgsqlCommand oCmd = Command(oCon, sSQL, oParams);
    using NpgsqlDataReader oReader = oCmd.ExecuteReader();
    if (!oReader.Read()) return null;
    object[] oValues = new object[oReader.FieldCount];
    oReader.GetValues(oValues);
    return oValues;
}

static Exception Unsupported(int iOperation) => new("Operation " + iOperation + " is not handled by this route.");

static string Setting(string sName, string sDefault) =>
    Environment.GetEnvironmentVariable(sName) is string s && s != "" ? s : sDefault;

record LoginRequest(string LoginName);
