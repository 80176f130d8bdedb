/*
 * Lists a local IIS site's bindings through Microsoft.Web.Administration. The caller must first
 * call GetWebsite with a site id, which stores the matching site in a field; GetWebsiteName and
 * EnumerateProperty then read that stored site and return empty or null results when none was
 * found.
 */
using System.Collections.Generic;
using Microsoft.Web.Administration;

namespace Caltetix.Dpm
{
    public class DpmIISInfo
    {
        ServerManager srvMgr;
        public DpmIISInfo()
        {
            //IIS 7.0 format
            srvMgr = new ServerManager();
        }
        Site site;

        /// <summary>
        /// Get Site
        /// </summary>
        public void GetWebsite(string strWebid)
        {
            // Clearing the field first means a failed search does not leave the previous site
            // selected.
            site = null;
            foreach (Site tempSite in srvMgr.Sites)
            {
                // The id is compared as decimal text, so "3" selects the site whose id is 3, while
                // "03" matches nothing.
                if (tempSite.Id.ToString().Equals(strWebid, System.StringComparison.OrdinalIgnoreCase))
                {
                    site = tempSite;
                    break;
                }
            }
        }

        public string GetWebsiteName()
        {
            if (site == null)
            {
                return string.Empty;
            }
            return site.Name;
        }

        //ListSiteAttributes
        public IList<string> EnumerateProperty(string propName)
        {
            // Null here means no site is selected, which differs from the empty list returned for
            // a site without matching bindings.
            if (site == null)
            {
                return null;
            }
            IList<string> strList = new List<string>();
            switch (propName)
            {
                case ServerBindings:
                    foreach (Binding bind in site.Bindings)
                    {
                        if (bind != null && bind.Protocol.Equals(Http, System.StringComparison.OrdinalIgnoreCase))
                        {
                            // Binding information has the form address:port:host, for example
                            // "*:80:" for all addresses on port 80 with no host name.
                            strList.Add(bind.BindingInformation.ToString());
                        }
                    }
                    break;
                case SecureBindings:
                    foreach (Binding bind in site.Bindings)
                    {
                        if (bind != null && bind.Protocol.Equals(Https, System.StringComparison.OrdinalIgnoreCase))
                        {
                            strList.Add(bind.BindingInformation.ToString());
                        }
                    }
                    break;
                // Any other property name also returns null.
                default:
                    strList = null;
                    break;
            }
            return strList;
        }

        private const string ServerBindings = "ServerBindings";
        private const string SecureBindings = "SecureBindings";
        // Protocol的Value
        private const string Http = "http";
        private const string Https = "https";
    }
}
