/*
 * Facts about the machine and web site that serve the console, for the manager server detail:
 * the host's IP addresses and the settings of this web site (its name and the bindings the
 * current request came in on, "address:port:host" as IIS writes them). The site is the one
 * hosting this application, whatever server runs it.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Web;
using System.Web.Hosting;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// Settings of one web site.
    /// </summary>
    public class WebSiteEntry
    {
        private string serverComment = string.Empty;
        private string[] serverBindings = new string[0];
        private string[] secureBindings = new string[0];

        /// <summary>Site name.</summary>
        public string ServerComment
        {
            get { return serverComment; }
            set { serverComment = value; }
        }

        /// <summary>HTTP bindings, "address:port:host".</summary>
        public string[] ServerBindings
        {
            get { return serverBindings; }
            set { serverBindings = value; }
        }

        /// <summary>HTTPS bindings, "address:port:host".</summary>
        public string[] SecureBindings
        {
            get { return secureBindings; }
            set { secureBindings = value; }
        }
    }

    public class ManageServerUtility
    {
        /// <summary>
        /// The IPv4 and IPv6 addresses of this host, IPv4 first.
        /// </summary>
        public static string[] GetHostIPAddress()
        {
            List<string> v4 = new List<string>();
            List<string> v6 = new List<string>();
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    v4.Add(address.ToString());
                }
                else if (address.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    v6.Add(address.ToString());
                }
            }
            v4.AddRange(v6);
            return v4.ToArray();
        }

        /// <summary>
        /// Settings of the web site with the given instance ID, which is the site serving this
        /// request (the server variable INSTANCE_ID names it): its name and the binding of the
        /// current request, as HTTP or HTTPS binding.
        /// </summary>
        public static WebSiteEntry GetWebSitePropertiesforIIS(string instanceID)
        {
            HttpRequest request = HttpContext.Current.Request;
            WebSiteEntry site = new WebSiteEntry();
            site.ServerComment = HostingEnvironment.SiteName ?? string.Empty;
            string binding = string.Format("{0}:{1}:{2}", request.ServerVariables["LOCAL_ADDR"], request.ServerVariables["SERVER_PORT"], request.Url.Host);
            if (request.IsSecureConnection)
            {
                site.SecureBindings = new string[] { binding };
            }
            else
            {
                site.ServerBindings = new string[] { binding };
            }
            return site;
        }
    }
}
