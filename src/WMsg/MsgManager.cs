using System.Resources;

namespace WMsg
{
    /// <summary>The application's message texts by code ("M_nnnn"), kept in Messages.resx.</summary>
    public static class MsgManager
    {
        private static readonly ResourceManager oMessages = new ResourceManager("CheckList.WMsg.Messages", typeof(MsgManager).Assembly);

        public static string GetMessage(string sCode)
        {
            return oMessages.GetString(sCode) ?? sCode;
        }
    }
}
