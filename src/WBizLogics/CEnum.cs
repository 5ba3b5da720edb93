namespace WBizLogics
{
    public class CEnum
    {
        /// <summary>The success codes are one value under the names the callers use.</summary>
        public enum ReturnCodes { E_FAILED = -1, OK = 1, E_OK = 1, SUCCESS = 1 }

        /// <summary>CHKL_TRN_HDR.STATUS</summary>
        public enum CheckListStatus { PENDING = 0, CLOSED = 1 }
    }
}
