using System;
using System.Data;

namespace WSecurity
{
    /// <summary>Rights of a login, from the USER_MSTR table.</summary>
    public class Tools
    {
        private Shared.Tools oTools;

        public Tools(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>1 for an administrator, 0 for another (or unknown) login, -1 with rsErr on error.</summary>
        public int GetAdminAccess(string sLoginName, ref string rsErr)
        {
            DataSet oDs = null;
            string[] sSQL = { "*,SELECT IS_ADMIN FROM USER_MSTR WHERE LOGIN_NAME = CAST(@p0 AS citext)" };
            try
            {
                if (oTools.GetData(oTools.Native, sSQL, new object[] { sLoginName ?? "" }, ref oDs, ref rsErr) == -1)
                    throw new Exception(rsErr);
                return oDs.Tables[0].Rows.Count > 0 && oDs.Tables[0].Rows[0]["IS_ADMIN"].ToString() == "1" ? 1 : 0;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "GetAdminAccess", "Tools", "WSecurity");
                }
                catch { }
                return -1;
            }
        }
    }

    /// <summary>Declared by the checkpoint screen, which asks Nucleus_GateWay.cSecurity instead.</summary>
    public class CSecurity
    {
    }
}
