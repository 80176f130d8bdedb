/*
 * Calls SSCToDPM's logon hand-off steps the way the two web applications' pages would: the SSC page
 * that links to DPM, DPM's page receiving "logonfromssc", SSC's Common/DPM/Certification.aspx
 * receiving "responsefromdpm", DPM accepting the result, and SSC cancelling a pending request.
 * Each page call runs inside an HttpContext set up here (request, response, session; the
 * application state is the process-wide one). Each step gets what the previous one returned.
 * With the placeholder RSA keys the crypto steps throw; the example prints that.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.SessionState;
using SSCToDPM;

namespace SSCToDPMExample
{
    internal static class Program
    {
        private const string SscSessionId = "sscsession00000000000001";
        private const string DpmSessionId = "dpmsession00000000000001";
        private const string DpmCertificationUrl = "http://127.0.0.1/DPM/Certification.aspx";
        private const string SscCertificationUrl = "http://127.0.0.1/SSC/Common/DPM/Certification.aspx";

        private static void Main()
        {
            SSCToDPMManager manager = SSCToDPMManager.Instance;

            OpenPage("http://127.0.0.1/SSC/Portal.aspx", "", SscSessionId);
            string logonUrl = Step("1 SSC  GetSSCRequestLogonDPMUrl", () =>
                manager.GetSSCRequestLogonDPMUrl(DpmCertificationUrl, SscCertificationUrl));
            PrintPending();

            OpenPage(DpmCertificationUrl, "logonfromssc=" + TokenOf(logonUrl, "logonfromssc="), DpmSessionId);
            string responseUrl = Step("2 DPM  GetDPMResponseSSCUrl", () =>
                manager.GetDPMResponseSSCUrl(HttpContext.Current.Request.QueryString["logonfromssc"]));

            OpenPage(SscCertificationUrl, "responsefromdpm=" + TokenOf(responseUrl, "responsefromdpm="), SscSessionId);
            string result = Step("3 SSC  GetSSCCertificationResultString", () =>
                manager.GetSSCCertificationResultString(HttpContext.Current.Request.QueryString["responsefromdpm"]));

            OpenPage(DpmCertificationUrl, "", DpmSessionId);
            Step("4 DPM  AllowToLogon", () => manager.AllowToLogon(result ?? string.Empty).ToString());

            OpenPage("http://127.0.0.1/SSC/Portal.aspx", "", SscSessionId);
            Step("5 SSC  DeleteLogonDPMSessionID", () => { manager.DeleteLogonDPMSessionID(); return "done"; });
            PrintPending();
        }

        /// <summary>Sets HttpContext.Current to a request for url with the given session.</summary>
        private static void OpenPage(string url, string query, string sessionId)
        {
            HttpContext context = new HttpContext(new HttpRequest("", url, query), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(
                sessionId, new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, false,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            Console.WriteLine("[page {0}{1}  session {2}]", url, query.Length > 0 ? "?" + Shorten(query) : "", sessionId);
        }

        private static string Step(string name, Func<string> call)
        {
            try
            {
                string value = call();
                Console.WriteLine("{0}: returned \"{1}\"", name, Shorten(value));
                return value;
            }
            catch (Exception e)
            {
                Console.WriteLine("{0}: threw {1}: {2}", name, e.GetType().FullName, FirstLine(e.Message));
                return null;
            }
        }

        /// <summary>The pending requests SSCToDPM keeps in Application["LogonDPMRequest"].</summary>
        private static void PrintPending()
        {
            Hashtable pending = HttpContext.Current.Application["LogonDPMRequest"] as Hashtable;
            Console.WriteLine("   pending logon requests: {0}{1}", pending == null ? 0 : pending.Count,
                pending != null && pending.Contains(SscSessionId) ? " (" + SscSessionId + " since ticks " + pending[SscSessionId] + ")" : "");
        }

        private static string TokenOf(string url, string key)
        {
            int at = url == null ? -1 : url.IndexOf(key, StringComparison.Ordinal);
            return at < 0 ? "" : url.Substring(at + key.Length);
        }

        private static string FirstLine(string text)
        {
            int end = text.IndexOfAny(new[] { '\r', '\n' });
            return end < 0 ? text : text.Substring(0, end);
        }

        private static string Shorten(string text)
        {
            return text != null && text.Length > 100 ? text.Substring(0, 100) + "..." : text;
        }
    }
}
