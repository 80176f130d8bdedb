using Caltetix.Dpm;

namespace WebConsole.Dpm.Util
{
    // Partial part: holds GetWebServerVersionString, whose wording for an SSC edition the other copy
    // (Util/SSCPage.cs) lacked; every other member stands there once.
    public partial class SSCPage
    {
        protected string GetWebServerVersionString()
        {
            string tempStr = string.Empty;

            //Get version infomation
            ProductManager.Instance.Reload();
            Manifest tempManifest = ProductManager.Instance.ManifestInfo;

            if (tempManifest != null)
            {
                string fmt;
                if (tempManifest.IsSSCEdtion())
                {
                    fmt = "Version: {0} {1}";
                    tempStr = string.Format(fmt, tempManifest.VersionName, tempManifest.Version);
                }
                else
                {
                    fmt = "{0} Version: {1} {2}";
                    tempStr = string.Format(fmt, tempManifest.Vendor, tempManifest.VersionName, tempManifest.Version);
                }
            }

            return tempStr;
        }
    }
}
