/*
 * Identifiers of the checklist screens, as passed to Tools.Localize.
 */
namespace Shared
{
    public class Enumerators
    {
        public enum FormID { CheckList, CheckListDetails, frmCheckListItemMaster, CHKL_LIST_ITEMUPDATION, objChkLink }
    }
}
