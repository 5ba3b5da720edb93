/*
 * Answers whether a login holds a security right on an object kind. It does this one question at a
 * time through the generic CheckSecurity, or in bulk through the INPUT_MAIN table that
 * GetSchemaCheckSecurity builds and the DataSet CheckSecurity fills. Both paths end in Granted,
 * which runs one parameterised query through the Tools session given at construction.
 */
using System;
using System.Data;
using Shared;

namespace Nucleus_GateWay
{
    /// <summary>
    /// A login's rights on an object kind, kept in CHECKLIST_RIGHTS (kinds numbered 0 document, 1 task,
    /// as frmCheckPointUpdations does); an administrator of USER_MSTR holds them all.
    /// </summary>
    public class cSecurity
    {
        private Tools oTools;
        private const string sGranted = "*,SELECT CASE WHEN EXISTS (SELECT 1 FROM CHECKLIST_RIGHTS WHERE LOGIN_NAME = @p0::citext AND OBJECT_TYPE = @p1 AND SECURITY_TYPE = @p2)" +
            " OR EXISTS (SELECT 1 FROM USER_MSTR WHERE LOGIN_NAME = @p0::citext AND IS_ADMIN = 1) THEN 1 ELSE 0 END";

        public cSecurity(ref Tools roTools)
        {
            oTools = roTools;
        }

        public NucleusEnumerators.ReturnCode_Nucleus CheckSecurity<T>(int iObjectID, NucleusEnumerators.Nucleus_Objects eObject, T eSecurity, string sLoginName, ref NucleusEnumerators.SecurityAccess reAccess, ref string rsResult)
        {
            // Task maps to kind 1 and every other object kind to 0. The security enum's number is
            // the SECURITY_TYPE; for example, Task.Security.SaveChecklist gives 2.
            int iAccess = Granted(sLoginName, eObject == NucleusEnumerators.Nucleus_Objects.Task ? 1 : 0, Convert.ToInt32(eSecurity), ref rsResult);
            if (iAccess == -1)
                return NucleusEnumerators.ReturnCode_Nucleus.ExecFailed;
            // On failure the method returns before this line, leaving reAccess as the caller
            // passed it.
            reAccess = iAccess == 1 ? NucleusEnumerators.SecurityAccess.Granted : NucleusEnumerators.SecurityAccess.Denied;
            return NucleusEnumerators.ReturnCode_Nucleus.Success;
        }

        /// <summary>An empty INPUT_MAIN table: one row per question, SECURITY_ACCESS filled by CheckSecurity.</summary>
        public NucleusEnumerators.ReturnCode_Nucleus GetSchemaCheckSecurity(ref DataSet roDs, ref string rsErr)
        {
            DataTable oTable = new DataTable("INPUT_MAIN");
            foreach (string sColumn in new string[] { "PROCESS_ID", "OBJECT_TYPE", "OBJECT_ID", "SECURITY_TYPE", "SECURITY_ACCESS" })
                oTable.Columns.Add(sColumn, typeof(int));
            oTable.Columns.Add("LOGIN_NAME", typeof(string));
            roDs = new DataSet();
            roDs.Tables.Add(oTable);
            return NucleusEnumerators.ReturnCode_Nucleus.Success;
        }

        public NucleusEnumerators.ReturnCode_Nucleus CheckSecurity(ref DataSet roDs)
        {
            string sErr = "";
            // Rows are answered in order. On the first failing query the method returns at once,
            // with earlier rows filled and later ones untouched; the error text reaches only the
            // log.
            foreach (DataRow oRow in roDs.Tables["INPUT_MAIN"].Rows)
            {
                int iAccess = Granted(oRow["LOGIN_NAME"].ToString(), oTools.ConvertToInt(oRow["OBJECT_TYPE"].ToString()), oTools.ConvertToInt(oRow["SECURITY_TYPE"].ToString()), ref sErr);
                if (iAccess == -1)
                    return NucleusEnumerators.ReturnCode_Nucleus.ExecFailed;
                oRow["SECURITY_ACCESS"] = iAccess;
            }
            // AcceptChanges marks the filled SECURITY_ACCESS values as unchanged.
            roDs.AcceptChanges();
            return NucleusEnumerators.ReturnCode_Nucleus.Success;
        }

        /// <summary>1 granted, 0 denied, -1 error.</summary>
        private int Granted(string sLoginName, int iObjectType, int iSecurityType, ref string rsErr)
        {
            DataSet oDs = null;
            if (oTools.GetData(oTools.Native, new string[] { sGranted }, new object[] { sLoginName, iObjectType, iSecurityType }, ref oDs, ref rsErr) != 1)
            {
                oTools.ErrorLog(rsErr, rsErr, "CheckSecurity", "cSecurity", "Nucleus_GateWay");
                return -1;
            }
            // The CASE query always yields one row, holding 0 or 1.
            return Convert.ToInt32(oDs.Tables[0].Rows[0][0]);
        }
    }
}
