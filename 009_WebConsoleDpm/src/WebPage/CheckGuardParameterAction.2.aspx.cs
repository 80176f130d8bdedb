using System;
using System.Web.SessionState;
using log4net;
using Caltetix.Dpm;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Util;
using WebConsole.Dpm.WebPage;

namespace WebConsole.Dpm.WebPage
{
    public partial class Common_GuardParameterAction_CheckGuardParameterAction : SSCPage, IRequiresSessionState
    {
        private static ILog logger = DpmLog.WebConsole;
        private static readonly string pageName = typeof(Common_GuardParameterAction_CheckGuardParameterAction).Name;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.InfoFormat("Enter : {0}.{1}", pageName, "Page_Load");
            var action = Request["action"];
            switch (action)
            {
                case "submit":
                    string pwd = Request["password"];
                    var account = DpmAPIManager.GetAPI(Session.SessionID).Auth.GetAccount(LogOnManager.UserName);
                    if (!PasswordEquals(account.Password, pwd))
                        throw new InternalOperationException(ExceptionCode.WC07909_InputPasswordNotCorrect);
                    break;
                default:
                    break;
            }
            logger.InfoFormat("Exit : {0}.{1}", pageName, "Page_Load");
        }

        private static bool PasswordEquals(string expected, string actual)
        {
            if (expected == null || actual == null)
                return expected == actual;
            int diff = expected.Length ^ actual.Length;
            for (int i = 0; i < actual.Length; i++)
            {
                char c = expected.Length > 0 ? expected[i % expected.Length] : '\0';
                diff |= actual[i] ^ c;
            }
            return diff == 0;
        }
    }
}
