/*
 * Registers a license key sent by a client: Recv reads the key and rejects it unless it has the
 * expected three-part shape, Exec registers it through the session's API and refreshes the cached
 * trial value, and Send writes the result code. Recv must run before Exec so that licenseKey is
 * set, and Send reports the _webResult that Exec leaves behind.
 */
using Caltetix.Dpm.Model;
using System;
using System.Text.RegularExpressions;

namespace Caltetix.Dpm.LibAPI
{
    class LACAddLicense : LibAPICmd
    {
        private string licenseKey;
        private int _webResult;

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                licenseKey = ConnTunnel.ReadUTF8();
            }
            // The key must be three alphanumeric characters, a hyphen, eight, a hyphen and eight
            // more, with nothing around them; for example "AB1-CDEF2345-GH678901" passes, while
            // "AB1-CDEF234-GH678901" fails on its seven-character middle group.
            Regex objAlpha = new Regex("^[a-z0-9A-Z]{3}-[a-z0-9A-Z]{8}-[a-z0-9A-Z]{8}$");
            if (!objAlpha.IsMatch(licenseKey))
            {
                InternalOperationException ie = new InternalOperationException(7922);
                DpmLog.LibAPI.Error(
                    Convert.ToString(ie.Error.ErrorCode) + ResourceMessages.SPLITCOLON + ie.Error.Message);
                throw ie;
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Registration goes ahead only on an enterprise edition that is not a trial; any other
            // edition throws before the key reaches the API.
            if (ProductManager.Instance.ManifestInfo.IsEnterpriseEdtion() && !ProductManager.Instance.ManifestInfo.IsTrialEdtion())
            {
                // ライセンス登録処理
                DpmAPIManager.GetAPI(SessionID).License.AddLicenseKey(licenseKey);
                // After registration the trial value is read again and cached in the ASP.NET
                // session, so this step needs HttpContext.Current with session state.
                int Trial = DpmAPIManager.GetAPI(SessionID).CheckTrial();
                System.Web.HttpContext.Current.Session["Manager_TrialPeriod"] = Trial;
                this._webResult = 0;
            }
            else
            {
                InternalOperationException ie = new InternalOperationException(7923);
                DpmLog.LibAPI.Error(
                    Convert.ToString(ie.Error.ErrorCode) + ResourceMessages.SPLITCOLON + ie.Error.Message);
                throw ie;
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(this._webResult);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
