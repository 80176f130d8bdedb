/*
 * Drives the singleton hand-off manager inside a hand-built HTTP context with an in-process
 * session. The test asks for a log-on URL and for the response and log-on checks, expects each of
 * them to throw, and counts the application-state table of pending requests before and after the
 * cancel.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.SessionState;
using SSCToDPM;
using Xunit;

namespace SSCToDPM.Tests
{
    public class HandOffTests
    {
        private static void OpenPage(string url, string sessionId)
        {
            HttpContext context = new HttpContext(new HttpRequest("", url, ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(
                sessionId, new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, false,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
        }

        private static int Pending()
        {
            // A missing table counts as zero pending requests, so the final assert also passes if
            // cancelling removes the whole table.
            Hashtable pending = HttpContext.Current.Application["LogonDPMRequest"] as Hashtable;
            return pending == null ? 0 : pending.Count;
        }

        [Fact]
        public void CryptoStepsThrowWithThePlaceholderKeysAndCancelRemovesTheRequest()
        {
            SSCToDPMManager manager = SSCToDPMManager.Instance;
            OpenPage("http://127.0.0.1/SSC/Portal.aspx", "sscsession00000000000009");
            Assert.ThrowsAny<Exception>(() => manager.GetSSCRequestLogonDPMUrl(
                "http://127.0.0.1/DPM/Certification.aspx", "http://127.0.0.1/SSC/Common/DPM/Certification.aspx"));
            // Even though building the URL threw, exactly one request is left registered, which
            // the cancel below must remove.
            Assert.Equal(1, Pending());
            Assert.ThrowsAny<Exception>(() => manager.GetDPMResponseSSCUrl("abc"));
            Assert.ThrowsAny<Exception>(() => manager.AllowToLogon("abc"));

            manager.DeleteLogonDPMSessionID();
            Assert.Equal(0, Pending());
        }
    }
}
