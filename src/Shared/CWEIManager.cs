namespace Shared
{
    /// <summary>
    /// The host application's per-form extension hook each screen calls on load. No extensions
    /// are installed with this module, so every form initialises as it is.
    /// </summary>
    public class CWEIManager
    {
        public CWEIManager(ref Tools roTools)
        {
        }

        public int Initialise(string sDllName, string sFormName, ref object roForm, ref string rsErr)
        {
            return 1;
        }
    }
}
