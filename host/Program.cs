/*
 * Runs one checklist entry point from the command line. After a gateway sign-in it either calls a
 * public Functions method picked by name, or shows a CheckList form built through a constructor
 * that fits. Both paths go through Convert, which maps the remaining text arguments onto the
 * parameters in order. Convert also hands the shared Tools session to every Tools parameter,
 * whether by value or by ref, and turns DataSet parameters into query results through Load.
 * Overloads and constructors are tried in turn, and the first whose parameters all convert is
 * used. Exit code 0 means something ran; 2 means bad usage or no match.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Shared;

namespace CheckListHost
{
    /// <summary>
    /// The example host: does the application's part for this module. It logs in as
    /// CHECKLIST_USER, then opens the CheckList form, or calls the Functions method, named by the
    /// first argument; the other arguments fill the parameters other than the Tools one, in order.
    /// Usage: CheckListHost _frmCheckListHeaderMaster | frmCheckPointUpdations 0 7 false |
    ///        CheckListHost Functions.UpdateCheckList TSK 12 3 2 1 0 ""
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: CheckListHost <Form> [args...] | Functions.<Method> [args...]");
                return 2;
            }
            Application.EnableVisualStyles();
            Tools oTools = new Tools();
            string sToken = "";
            // A failed sign-in is only reported, and the run goes on without a token.
            if (oTools.Relogin(ref sToken) != 1)
                Console.Error.WriteLine("gateway sign-in failed: " + oTools.sGateway);
            // Form types are looked up in the assembly that holds CheckList.Functions.
            Assembly oModule = typeof(CheckList.Functions).Assembly;
            string[] sArgs = args.Skip(1).ToArray();

            if (args[0].StartsWith("Functions."))
            {
                CheckList.Functions oFunctions = new CheckList.Functions(ref oTools);
                string sMethod = args[0].Substring("Functions.".Length);
                // Every public overload with that name is tried in the order reflection returns
                // them. One whose parameters do not fit is skipped through the null from Convert.
                foreach (MethodInfo oMethod in typeof(CheckList.Functions).GetMethods().Where(m => m.Name == sMethod))
                {
                    object[] oArgs = Convert(oMethod.GetParameters(), sArgs, oTools);
                    if (oArgs == null) continue;
                    object oResult = oMethod.Invoke(oFunctions, oArgs);
                    Console.WriteLine("return: " + oResult);
                    // Reflection writes ref and out results back into oArgs during Invoke, so the
                    // by-ref values printed here are the ones after the call.
                    ParameterInfo[] oParams = oMethod.GetParameters();
                    for (int i = 0; i < oParams.Length; i++)
                        if (oParams[i].ParameterType.IsByRef)
                            Console.WriteLine(oParams[i].Name + ": " + oArgs[i]);
                    Console.WriteLine("IChecklistStatus: " + oFunctions.IChecklistStatus);
                    return 0;
                }
                Console.Error.WriteLine("no Functions." + sMethod + " takes these arguments");
                return 2;
            }

            Type oType = oModule.GetType("CheckList." + args[0]);
            if (oType == null || !typeof(Form).IsAssignableFrom(oType))
            {
                Console.Error.WriteLine("no form CheckList." + args[0]);
                return 2;
            }
            // Constructors that take a Tools parameter are tried first, then those with fewer
            // string parameters. For example, a (ref Tools, int, int, bool) constructor is tried
            // before one without Tools.
            foreach (ConstructorInfo oCtor in oType.GetConstructors().OrderBy(c => c.GetParameters().Any(p => Element(p) == typeof(Tools)) ? 0 : 1)
                .ThenBy(c => c.GetParameters().Count(p => p.ParameterType == typeof(string))))
            {
                object[] oArgs = Convert(oCtor.GetParameters(), sArgs, oTools);
                if (oArgs == null) continue;
                Application.Run((Form)oCtor.Invoke(oArgs));
                return 0;
            }
            Console.Error.WriteLine("no constructor of " + args[0] + " takes these arguments");
            return 2;
        }

        /// <summary>The arguments for these parameters, or null when they do not fit.</summary>
        static object[] Convert(ParameterInfo[] oParams, string[] sArgs, Tools oTools)
        {
            // Tools parameters consume no command-line argument, so the other parameters must
            // match the argument count exactly. For example, (ref Tools, int, string) needs
            // exactly two arguments.
            if (oParams.Count(p => Element(p) != typeof(Tools)) != sArgs.Length) return null;
            object[] oArgs = new object[oParams.Length];
            int iArg = 0;
            for (int i = 0; i < oParams.Length; i++)
            {
                Type oType = Element(oParams[i]);
                if (oType == typeof(Tools)) { oArgs[i] = oTools; continue; }
                // iArg advances separately from i, because Tools slots consume no argument.
                string sArg = sArgs[iArg++];
                int iValue;
                bool bValue;
                // A failed parse or an unsupported type gives null, and the caller then tries the
                // next candidate. An enum argument must match a member name exactly, case
                // included.
                if (oType == typeof(string)) oArgs[i] = sArg;
                else if (oType == typeof(int) && int.TryParse(sArg, out iValue)) oArgs[i] = iValue;
                else if (oType == typeof(bool) && bool.TryParse(sArg, out bValue)) oArgs[i] = bValue;
                else if (oType.IsEnum && Enum.GetNames(oType).Contains(sArg)) oArgs[i] = Enum.Parse(oType, sArg);
                else if (oType == typeof(DataSet)) oArgs[i] = Load(sArg, oTools);
                else return null;
            }
            return oArgs;
        }

        static Type Element(ParameterInfo oParam)
        {
            // A by-ref parameter reports a type such as Tools&. Its element type is used, so ref
            // Tools and ref int match like their plain forms.
            return oParam.ParameterType.IsByRef ? oParam.ParameterType.GetElementType() : oParam.ParameterType;
        }

        /// <summary>A DataSet parameter: the SELECT's rows, keyed on the first column.</summary>
        static DataSet Load(string sSelect, Tools oTools)
        {
            DataSet oDs = null;
            string sErr = "";
            // The argument is used as a SELECT, and the "*," prefix lets GetData name the table. A
            // failing query throws here rather than returning null, so no further candidate is
            // tried.
            if (oTools.GetData(oTools.Native, new string[] { "*," + sSelect }, ref oDs, ref sErr) != 1)
                throw new ArgumentException(sErr);
            // Keying on the first column allows Rows.Find on it. Setting the key throws if that
            // column holds duplicates or nulls.
            oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns[0] };
            return oDs;
        }
    }
}
