/*
 * Test plumbing shared by the screen tests. Db rebuilds the PostgreSQL schema from the
 * repository's db/schema.sql and runs ad-hoc SQL, each call on its own short-lived connection
 * opened with the connection string a new Tools exposes. Ui logs in through Tools, reaches private
 * fields, properties and handlers by reflection, and shows forms. Dialogs polls the open-forms
 * list on a WinForms timer and answers each new modal window, so a handler that opens a dialog
 * does not block the test. Tests call Db.Reset first, log in, then wrap screen work in a Dialogs.
 * Parallel execution is switched off for the assembly because every test shares one database and
 * the process-wide CHECKLIST_USER variable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CheckList.Tests
{
    /// <summary>The test database (CHECKLIST_DB): reloaded from db/schema.sql before each test.</summary>
    public static class Db
    {
        /// <summary>
        /// Walks up from the test binaries' folder until one holds db/schema.sql.
        /// Path.GetDirectoryName returns null past the file-system root, and in that case the
        /// fallback is two levels above this source file, whose path the compiler supplies through
        /// CallerFilePath. For /repo/tests/Harness.cs that gives /repo.
        /// </summary>
        static string Root([System.Runtime.CompilerServices.CallerFilePath] string sFile = "")
        {
            string sDir = AppDomain.CurrentDomain.BaseDirectory;
            while (sDir != null && !File.Exists(Path.Combine(sDir, "db", "schema.sql"))) sDir = Path.GetDirectoryName(sDir);
            return sDir ?? Path.GetDirectoryName(Path.GetDirectoryName(sFile));
        }

        /// <summary>
        /// Computed once, when the class is first used; Reset reads the schema script relative to
        /// it.
        /// </summary>
        public static readonly string RepoRoot = Root();

        /// <summary>
        /// Drops the dbo schema with all its objects and replays the whole schema script as one
        /// command, so each test starts from only the tables the script creates. Connection pools
        /// are cleared on both sides of the rebuild, so connections opened afterwards, including
        /// the screens' own, are new sessions rather than ones pooled before the drop.
        /// </summary>
        public static void Reset()
        {
            NpgsqlConnection.ClearAllPools();
            Exec("DROP SCHEMA IF EXISTS dbo CASCADE");
            // The script goes through Command like any other statement, so it runs after the same
            // search_path prefix.
            Exec(File.ReadAllText(Path.Combine(RepoRoot, "db", "schema.sql")));
            NpgsqlConnection.ClearAllPools();
        }

        static NpgsqlCommand Command(NpgsqlConnection oCon, string sSQL, object[] oParams)
        {
            // Every statement is prefixed with a search_path setting, so unqualified table names
            // in tests resolve in dbo first, then public.
            NpgsqlCommand oCmd = new NpgsqlCommand("SET search_path = dbo, public; " + sSQL, oCon);
            // Parameters are positional: the i-th extra argument binds as p{i}, so SQL refers to
            // @p0, @p1 and so on. A null argument is sent as DBNull.
            for (int i = 0; i < oParams.Length; i++) oCmd.Parameters.AddWithValue("p" + i, oParams[i] ?? DBNull.Value);
            return oCmd;
        }

        static NpgsqlConnection Open()
        {
            // Builds a fresh Tools only to read its connection string; that Tools is not logged in
            // or kept.
            NpgsqlConnection oCon = new NpgsqlConnection(new Tools().sConnectionString);
            oCon.Open();
            return oCon;
        }

        /// <summary>
        /// Opens and disposes a connection per call; the result is ExecuteNonQuery's affected-row
        /// count.
        /// </summary>
        public static int Exec(string sSQL, params object[] oParams)
        {
            using (NpgsqlConnection oCon = Open())
            using (NpgsqlCommand oCmd = Command(oCon, sSQL, oParams))
                return oCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first column of the first row as Npgsql types it, which is why the tests
        /// compare COUNT(*) with 1L: PostgreSQL counts are bigint.
        /// </summary>
        public static object Scalar(string sSQL, params object[] oParams)
        {
            using (NpgsqlConnection oCon = Open())
            using (NpgsqlCommand oCmd = Command(oCon, sSQL, oParams))
                return oCmd.ExecuteScalar();
        }

        /// <summary>
        /// Fills a detached DataTable through an adapter, so its rows stay readable after the
        /// connection is disposed.
        /// </summary>
        public static DataTable Rows(string sSQL, params object[] oParams)
        {
            DataTable oTable = new DataTable();
            using (NpgsqlConnection oCon = Open())
            using (NpgsqlCommand oCmd = Command(oCon, sSQL, oParams))
            using (NpgsqlDataAdapter oAdapter = new NpgsqlDataAdapter(oCmd))
                oAdapter.Fill(oTable);
            return oTable;
        }
    }

    /// <summary>Drives the screens: private members by name, and an answerer for the dialogs they open.</summary>
    public static class Ui
    {
        /// <summary>A Tools logged in at the gateway, as the host makes it.</summary>
        public static Tools Login(string sLogin = "admin")
        {
            // The login travels through CHECKLIST_USER, set before the Tools is built and left set
            // afterwards; the admin-check test resets it to admin when it ends. Relogin must
            // return 1 or the test fails here.
            Environment.SetEnvironmentVariable("CHECKLIST_USER", sLogin);
            Tools oTools = new Tools();
            // Relogin takes the token by reference; an empty one goes in and whatever comes back
            // is ignored.
            string sToken = "";
            Assert.Equal(1, oTools.Relogin(ref sToken));
            return oTools;
        }

        /// <summary>
        /// Searches the type, then each base type in turn, looking only at members declared at that
        /// level, so a private field declared on a base form is still found. The first match wins,
        /// which means a name declared at several levels resolves to the most derived one. No match
        /// anywhere throws MissingMemberException carrying the name.
        /// </summary>
        static MemberInfo Member(Type oType, string sName)
        {
            for (; oType != null; oType = oType.BaseType)
            {
                MemberInfo oMember = oType.GetMember(sName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault();
                if (oMember != null) return oMember;
            }
            throw new MissingMemberException(sName);
        }

        /// <summary>
        /// The member must be a field or a property, since anything else fails the PropertyInfo
        /// cast. The value is then cast to T, so Get&lt;Control&gt; works on a field of any control
        /// type.
        /// </summary>
        public static T Get<T>(object oTarget, string sName)
        {
            MemberInfo oMember = Member(oTarget.GetType(), sName);
            return (T)(oMember is FieldInfo ? ((FieldInfo)oMember).GetValue(oTarget) : ((PropertyInfo)oMember).GetValue(oTarget));
        }

        public static void Set(object oTarget, string sName, object oValue)
        {
            // Uses the same lookup as Get; the value must be assignable to the member's type, or
            // reflection throws.
            MemberInfo oMember = Member(oTarget.GetType(), sName);
            if (oMember is FieldInfo) ((FieldInfo)oMember).SetValue(oTarget, oValue);
            else ((PropertyInfo)oMember).SetValue(oTarget, oValue);
        }

        /// <summary>Calls a private method, e.g. a button's handler: Call(form, "btnAdd_Click").</summary>
        public static object Call(object oTarget, string sMethod, params object[] oArgs)
        {
            // Overloads are ranked by parameter count. With no arguments, a two-parameter method
            // (a handler's sender and args) comes first; otherwise one whose count equals the
            // argument count does. OrderBy is stable, so ties keep reflection order, and a name
            // with no methods makes First throw. GetMethods with NonPublic returns the type's own
            // private methods and inherited protected ones such as OnKeyDown.
            MethodInfo oMethod = oTarget.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name == sMethod).OrderBy(m => m.GetParameters().Length == (oArgs.Length == 0 ? 2 : oArgs.Length) ? 0 : 1).First();
            // A handler called with no arguments receives a null sender and EventArgs.Empty, e.g.
            // Call(form, "btnAdd_Click").
            if (oArgs.Length == 0 && oMethod.GetParameters().Length == 2) oArgs = new object[] { null, EventArgs.Empty };
            // Reflection wraps whatever the target throws; unwrapping makes the test see the
            // handler's own exception type.
            try { return oMethod.Invoke(oTarget, oArgs); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>Shows a form (its Load runs) and lets pending events run.</summary>
        public static T Show<T>(T oForm) where T : Form
        {
            // Show runs the form's Load; DoEvents then drains queued messages, so work posted
            // while loading has run before the test inspects the form.
            oForm.Show();
            Application.DoEvents();
            return oForm;
        }
    }

    /// <summary>
    /// Answers the modal windows that open while it is alive: a message box's text is recorded and
    /// answered with Answer (default Yes/OK); any other form goes to OnForm, which drives it;
    /// without OnForm it is closed.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// Text of each message box answered, in the order the boxes appeared; tests compare it
        /// whole, by position, or clear it.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Used unchanged for Yes/No boxes; Poll maps it for OK and OK/Cancel boxes.
        /// </summary>
        public DialogResult Answer = DialogResult.Yes;
        public Action<Form> OnForm;
        /// <summary>
        /// Every modal form handled, message boxes included, in order of discovery.
        /// </summary>
        public readonly List<Form> Seen = new List<Form>();
        /// <summary>
        /// Forms already handled or already open when this instance was made; a form is acted on at
        /// most once.
        /// </summary>
        readonly HashSet<Form> oKnown;
        /// <summary>
        /// A WinForms timer ticks through the UI thread's message loop, which a modal dialog's own
        /// loop keeps pumping, so Poll runs every 50 ms even while a handler sits in ShowDialog.
        /// </summary>
        readonly Timer oTimer = new Timer { Interval = 50 };

        public Dialogs(Action<Form> onForm = null)
        {
            OnForm = onForm;
            // Forms open at construction are recorded so Poll never touches them. The screen under
            // test is shown later, but it is skipped by the Modal check instead.
            oKnown = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            oTimer.Tick += (s, e) => Poll();
            oTimer.Start();
        }

        void Poll()
        {
            // Iterates a snapshot, because closing forms changes OpenForms during the loop.
            foreach (Form oForm in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!oForm.Visible || !oForm.Modal || oKnown.Contains(oForm)) continue;
                oKnown.Add(oForm);
                Seen.Add(oForm);
                // Message boxes are recognised by their form's type name, and their text and
                // button set are read from non-public fields.
                if (oForm.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)oForm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oForm));
                    MessageBoxButtons eButtons = (MessageBoxButtons)oForm.GetType().GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oForm);
                    // Answer is mapped onto the buttons shown. An OK-only box gets OK whatever
                    // Answer is. On OK/Cancel, Yes becomes OK and No becomes Cancel. Any other
                    // pairing passes Answer through, so the default Yes accepts a Yes/No question.
                    DialogResult eAnswer = Answer;
                    if (eButtons == MessageBoxButtons.OK) eAnswer = DialogResult.OK;
                    else if (eButtons == MessageBoxButtons.OKCancel && eAnswer == DialogResult.Yes) eAnswer = DialogResult.OK;
                    else if (eButtons == MessageBoxButtons.OKCancel && eAnswer == DialogResult.No) eAnswer = DialogResult.Cancel;
                    // Setting DialogResult before Close is what ShowDialog hands back to the code
                    // that opened the box.
                    oForm.DialogResult = eAnswer;
                    oForm.Close();
                }
                else if (OnForm != null)
                    // once the form's own loop runs, so that the boxes it opens are answered too; a form
                    // left open (as after a failure) is closed, and the test's checks of the outcome fail
                    oForm.BeginInvoke((Action)(() =>
                    {
                        // An exception in OnForm is only printed, so polling continues and the
                        // test's own assertions report the failure.
                        try { OnForm(oForm); }
                        catch (Exception ex) { Console.WriteLine(ex); }
                        if (oForm.Visible && oForm.DialogResult == DialogResult.None) oForm.Close();
                    }));
                else oForm.Close();
            }
        }

        /// <summary>
        /// Most recent message, or null when none has been recorded.
        /// </summary>
        public string Last { get { return Messages.LastOrDefault(); } }

        /// <summary>
        /// Stops and releases the timer only; forms still open stay open, and Messages and Seen
        /// remain readable.
        /// </summary>
        public void Dispose()
        {
            oTimer.Stop();
            oTimer.Dispose();
        }
    }
}
