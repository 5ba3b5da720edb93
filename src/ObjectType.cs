/*
 * Integer object-type codes; UpdateCheckList maps DOC, TSK, DCN, DCR and WF onto them.
 */
namespace CheckList
{
    public static class ObjectType
    {
        public const int Document=1;
        public const int Task=2;
        public const int DCN=4;
        public const int DCR=3;
        public const int WorkFlow=5;
    }
}
