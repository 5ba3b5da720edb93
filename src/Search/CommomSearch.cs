namespace Search
{
    /// <summary>The application's common search; the checklist header screen only creates it.</summary>
    public class CommomSearch
    {
        public CommomSearch(ref Shared.Tools roTools)
        {
        }
    }
}
