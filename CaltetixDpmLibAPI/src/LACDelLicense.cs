/*
 * Deletes a license key. Recv reads the key and rejects it unless it has the three-part form. Exec
 * deletes it only after an edition check, then refreshes the trial state held in the web session.
 * Send returns one integer. Both failure paths log the error code and message joined by SPLITCOLON
 * before throwing, so the code appears in the log as well as in the exception.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    /// <summary>
    /// LACDelLicenseクラスは、ライセンス削除LibAPIコマンドデータです。
    /// </summary>
    class LACDelLicense : LibAPICmd
    {
        private string licenseKey;
        private int _webResult;

        /// <summary>
        /// ライセンス削除LibAPIコマンド受信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Recv param
            lock (ConnTunnel)
            {
                licenseKey = ConnTunnel.ReadUTF8();
            }

            // ライセンスキーの形式をチェック
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^[a-z0-9A-Z]{3}-[a-z0-9A-Z]{8}-[a-z0-9A-Z]{8}$");
            // The key must be exactly three letters or digits, a hyphen, eight, a hyphen and eight
            // more. For example, "AB1-12345678-abcdefgh" passes, while "AB1-1234567-abcdefgh"
            // (seven in the middle) or a key with extra leading or trailing text fails with 7922.
            if (!regex.IsMatch(this.licenseKey))
            {
                InternalOperationException operationException = new InternalOperationException(7922);
                DpmLog.LibAPI.Error(Convert.ToString(operationException.Error.ErrorCode) + ResourceMessages.SPLITCOLON + operationException.Error.Message);
                throw operationException;
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// ライセンス削除LibAPIコマンド実行処理です
        /// </summary>
        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // Deletion is allowed only when the manifest reports the enterprise edition and not
            // the trial edition. Any other combination throws 7923 and leaves the key in place.
            if (ProductManager.Instance.ManifestInfo.IsEnterpriseEdtion() && !ProductManager.Instance.ManifestInfo.IsTrialEdtion())
            {
                DpmAPIManager.GetAPI(SessionID).License.DeleteLicenseKey(this.licenseKey);
                // After the deletion the trial state is read again and stored in the HTTP session
                // under "Manager_TrialPeriod", so this step needs a current HTTP context with
                // session state.
                int i = DpmAPIManager.GetAPI(SessionID).CheckTrial();
                System.Web.HttpContext.Current.Session["Manager_TrialPeriod"] = i;
                _webResult = 0;
            }
            else
            {
                OperationException operationException = new InternalOperationException(7923);
                DpmLog.LibAPI.Error(Convert.ToString(operationException.Error.ErrorCode) + ResourceMessages.SPLITCOLON + operationException.Error.Message);
                throw operationException;
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
        /// <summary>
        /// ライセンス削除LibAPIコマンド送信処理です。
        /// </summary>
        /// <param name="ConnTunnel">Socket通信データをWriteとReadするためのLibAPI通信用のクラスです</param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // Send response
            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
