/*
 * Runs the host program end to end: it seeds a transaction header with status 2, sets the admin
 * login, runs Main with a Functions.GetStatus call while capturing console output, and expects a
 * return code of 0 and first lines reporting return 1, status 2 and an empty error.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace CheckList.Tests
{
    /// <summary>The start: the example host signs in and makes the Functions call named on its command line.</summary>
    public class HostTests
    {
        [Fact]
        public void Host_MakesFunctionsCallAndPrintsResults()
        {
            Db.Reset();
            Db.Exec("INSERT INTO CHKL_TRN_HDR (CHKL_ID, OBJ_TYPE, OBJ_ID, STATUS) VALUES (1, 5, 3, 2)");
            Environment.SetEnvironmentVariable("CHECKLIST_USER", "admin");
            TextWriter oOut = Console.Out;
            StringWriter oText = new StringWriter();
            Console.SetOut(oText);
            try { Assert.Equal(0, CheckListHost.Program.Main(new[] { "Functions.GetStatus", "1", "0", "" })); }
            finally { Console.SetOut(oOut); }
            Assert.Equal(new[] { "return: 1", "Status: 2", "rsErr: " }, oText.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None).Take(3));
        }
    }
}
