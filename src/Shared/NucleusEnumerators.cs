/*
 * Return codes, access results, object kinds and security-right numbers shared by the security
 * check and the screens. Nucleus_Objects numbers Document 1 and Task 2, while CHECKLIST_RIGHTS
 * stores kinds 0 and 1; cSecurity converts between them.
 */
namespace Shared
{
    public class NucleusEnumerators
    {
        public enum ReturnCode_Nucleus { ExecFailed = -1, Success = 1 }

        public enum SecurityAccess { Denied = 0, Granted = 1 }

        /// <summary>Object kinds as the legacy screens number them.</summary>
        public enum Nucleus_Objects { Document = 1, Task = 2 }

        public class Document
        {
            public enum Security { AssignChecklist = 1, SaveChecklist = 2 }
        }

        public class Task
        {
            public enum Security { AssignChecklist = 1, SaveChecklist = 2 }
        }
    }
}
