/*
 * Reports registered licenses, but only on an enterprise edition that is not a trial. Exec either
 * loads the license array and two counters for the session, or logs an error and throws. Send then
 * writes the result code, the license count, three strings per license, and finally the two
 * counters.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;

using Caltetix.Dpm.Model;
using System.Net.NetworkInformation;

namespace Caltetix.Dpm.LibAPI
{
    public class LACGetLicenseList : LibAPICmd
    {
        private int _webResult;
        private LicenseInfo[] licenses;
        /// <summary>
        /// Both counters are filled through the out parameters of GetRegisterLicense in Exec.
        /// </summary>
        int licensesCount;
        int computerCount;
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {

        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            // Both edition checks must pass; an enterprise trial edition also takes the error
            // path.
            if(ProductManager.Instance.ManifestInfo.IsEnterpriseEdtion() && !ProductManager.Instance.ManifestInfo.IsTrialEdtion())
            {
                licenses = DpmAPIManager.GetAPI(SessionID).License.GetRegisterLicense(out licensesCount, out computerCount);
                _webResult = 0;
            }
            else
            {
                InternalOperationException e = new InternalOperationException(7923);
                DpmLog.LibAPI.Error(Convert.ToString( e.Error.ErrorCode ) + ResourceMessages.SPLITCOLON + e.Error.Message);
                throw e;
            }

            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
                ConnTunnel.WriteInt(licenses.Length);
                for (int i = 0; i < licenses.Length; i++)
                {
                    // Every occurrence of "License" is removed from the name (case-sensitive), so
                    // "Standard License" is sent as "Standard " with its trailing space kept.
                    ConnTunnel.WriteUTF8(licenses[i].LicenseName.Replace("License", ""));
                    ConnTunnel.WriteUTF8(licenses[i].LicenseKey);
                    ConnTunnel.WriteUTF8(licenses[i].RegistDaytime);
                }

                ConnTunnel.WriteInt(this.licensesCount);
                ConnTunnel.WriteInt(this.computerCount);
            }
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
            
        }
    }
}
