// Screens that import both Shared and WSecurity (each has a Tools) mean this one by Tools.
global using Tools = Shared.Tools;
using System;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using Npgsql;
using Newtonsoft.Json.Linq;

namespace Shared
{
    /// <summary>
    /// The application's session object: the database (CHECKLIST_DB), the logged-in user
    /// (CHECKLIST_USER) and the gateway token (CHECKLIST_GATEWAY) that every screen gets by ref.
    /// </summary>
    public class Tools
    {
        public int Native { get { return 0; } }
        public string ApplicationName = "CheckList";
        public string LoginName;
        public int ServerID = 1;
        public string sLocalDateTimeFormat = "yyyy-MM-dd HH:mm";
        public string sToken = "";
        public IShowObj oIShowObj;
        public string sConnectionString;
        public string sGateway;
        public string sErrorLogFile = Path.Combine(Path.GetTempPath(), "CheckList_ErrorLog.txt");

        public Tools()
        {
            sConnectionString = Setting("CHECKLIST_DB", "Host=127.0.0.1;Port=5432;Database=checklist;Username=postgres");
            sGateway = Setting("CHECKLIST_GATEWAY", "http://127.0.0.1:5080/");
            if (!sGateway.EndsWith("/")) sGateway += "/";
            LoginName = Setting("CHECKLIST_USER", "admin");
            oIShowObj = new ShowObj();
        }

        static string Setting(string sName, string sDefault)
        {
            string sValue = Environment.GetEnvironmentVariable(sName);
            return string.IsNullOrEmpty(sValue) ? sDefault : sValue;
        }

        /// <summary>Each non-null entry is "table,SELECT ..."; one table per statement. Success clears rsErr
        /// (the screens test their error field for "" after a run of calls).</summary>
        public int GetData(int iConnection, string[] sSQL, ref DataSet roDs, ref string rsErr)
        {
            return GetData(iConnection, sSQL, null, ref roDs, ref rsErr);
        }

        /// <summary>As GetData; oParams are bound to each statement as @p0, @p1, ...</summary>
        public int GetData(int iConnection, string[] sSQL, object[] oParams, ref DataSet roDs, ref string rsErr)
        {
            DataSet oDs = new DataSet();
            try
            {
                using (NpgsqlConnection oCon = new NpgsqlConnection(sConnectionString))
                {
                    oCon.Open();
                    foreach (string sEntry in sSQL)
                    {
                        if (sEntry == null) continue;
                        int iComma = sEntry.IndexOf(',');
                        string sTable = sEntry.Substring(0, iComma).Trim();
                        DataTable oTable = new DataTable(sTable == "" || sTable == "*" ? (oDs.Tables.Count == 0 ? "Table" : "Table" + oDs.Tables.Count) : sTable);
                        using (NpgsqlCommand oCmd = Command(sEntry.Substring(iComma + 1), oCon, null, oParams))
                        using (NpgsqlDataAdapter oAdapter = new NpgsqlDataAdapter(oCmd))
                            oAdapter.Fill(oTable);
                        // Through another name: a rename in case only leaves the old name registered,
                        // and Merge/Copy then see two columns of one name.
                        foreach (DataColumn oCol in oTable.Columns)
                        {
                            string sName = oCol.ColumnName.ToUpperInvariant();
                            oCol.ColumnName = "\u0001" + oCol.Ordinal;
                            oCol.ColumnName = sName;
                        }
                        oDs.Tables.Add(oTable);
                    }
                }
                roDs = oDs;
                rsErr = "";
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                return -1;
            }
        }

        /// <summary>Runs the non-null statements in one transaction; rsStatus[i] = rows affected. Success clears rsErr.</summary>
        public int ExecuteSQL(int iConnection, string[] sSQL, ref string[] rsStatus, ref string rsErr)
        {
            return ExecuteSQL(iConnection, sSQL, null, ref rsStatus, ref rsErr);
        }

        /// <summary>As ExecuteSQL; oParams are bound to each statement as @p0, @p1, ...</summary>
        public int ExecuteSQL(int iConnection, string[] sSQL, object[] oParams, ref string[] rsStatus, ref string rsErr)
        {
            string[] sStatus = new string[sSQL.Length];
            try
            {
                using (NpgsqlConnection oCon = new NpgsqlConnection(sConnectionString))
                {
                    oCon.Open();
                    using (NpgsqlTransaction oTrans = oCon.BeginTransaction())
                    {
                        for (int i = 0; i < sSQL.Length; i++)
                        {
                            if (sSQL[i] == null) continue;
                            using (NpgsqlCommand oCmd = Command(sSQL[i], oCon, oTrans, oParams))
                                sStatus[i] = oCmd.ExecuteNonQuery().ToString();
                        }
                        oTrans.Commit();
                    }
                }
                rsStatus = sStatus;
                rsErr = "";
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                return -1;
            }
        }

        static NpgsqlCommand Command(string sSQL, NpgsqlConnection oCon, NpgsqlTransaction oTrans, object[] oParams)
        {
            NpgsqlCommand oCmd = new NpgsqlCommand(sSQL, oCon, oTrans);
            for (int i = 0; oParams != null && i < oParams.Length; i++)
                oCmd.Parameters.AddWithValue("p" + i, oParams[i] ?? DBNull.Value);
            return oCmd;
        }

        public string CompileSQL(string sText)
        {
            return sText == null ? "" : sText.Replace("'", "''");
        }

        public string GetMessage(string sText, int iMessageID, bool bFlag)
        {
            return sText;
        }

        public void ErrorLog(string sDetails, string sMessage, string sMethod, string sForm, string sModule)
        {
            File.AppendAllText(sErrorLogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + LoginName + "\t" + sModule + "\t" + sForm + "\t" + sMethod + "\t" + sMessage + Environment.NewLine + sDetails + Environment.NewLine);
        }

        /// <summary>The screens' texts come in English from their resources; there is no other language.</summary>
        public void Localize(Form oForm, Enumerators.FormID eFormID)
        {
        }

        public string sStatusMessage = "";

        public void Msg(string sText)
        {
            sStatusMessage = sText ?? "";
        }

        public void Msg()
        {
            Msg("");
        }

        /// <summary>The database server's date and time, as text the database accepts back.</summary>
        public int GetDate(ref string rsDate, ref string rsErrLocation)
        {
            DataSet oDs = null;
            string sErr = "";
            if (GetData(Native, new string[] { "*,SELECT to_char(LOCALTIMESTAMP, 'YYYY-MM-DD HH24:MI:SS')" }, ref oDs, ref sErr) == -1)
            {
                rsErrLocation = "GetDate: " + sErr;
                return -1;
            }
            rsDate = oDs.Tables[0].Rows[0][0].ToString();
            return 1;
        }

        public string GetString(string sText, int iCount)
        {
            StringBuilder oText = new StringBuilder();
            for (int i = 0; i < iCount; i++) oText.Append(sText);
            return oText.ToString();
        }

        public int ConvertToInt(string sValue)
        {
            int iValue;
            return int.TryParse(sValue, out iValue) ? iValue : 0;
        }

        /// <summary>Signs in at the gateway again; the new token goes to sToken and rsToken.</summary>
        public int Relogin(ref string rsToken)
        {
            try
            {
                using (HttpClient oClient = new HttpClient())
                {
                    string sBody = new JObject(new JProperty("LoginName", LoginName)).ToString();
                    HttpResponseMessage oResponse = oClient.PostAsync(sGateway + "Login", new StringContent(sBody, Encoding.UTF8, "application/json")).Result;
                    string sToken = (string)JObject.Parse(oResponse.Content.ReadAsStringAsync().Result)["Token"];
                    if (string.IsNullOrEmpty(sToken)) return -1;
                    rsToken = sToken;
                    this.sToken = sToken;
                    return 1;
                }
            }
            catch (Exception ex)
            {
                ErrorLog(ex.ToString(), ex.Message, "Relogin", "Tools", "Shared");
                return -1;
            }
        }
    }
}
