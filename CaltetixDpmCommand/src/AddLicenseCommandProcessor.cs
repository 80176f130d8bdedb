/*
 * Sends a request that adds a license. The key is the only body field, written after the header
 * and followed by WriteSerialEnd. A null or empty key is rejected before anything is written. The
 * base class checks the reply, and the audit event carries no request data.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// AddLicenseCommandプロセッサクラス
	/// </summary>
	public class AddLicenseCommandProcessor : WinlinuxCommandProcessor
    {
		/// <summary>
		/// AddLicenseCommandプロセッサコンストラクタ
		/// </summary>
        /// <param name="command">AddLicenseコマンド</param>
        public AddLicenseCommandProcessor(AddLicenseCommand command)
		{
			this.Command = command;
		}

		#region パケット生成(Pack生成)
        /// <summary>
        /// パケットの生成
        /// </summary>
        /// <param name="connect">コネクション</param>
		protected override void Pack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			// A null or empty key stops with InternalOperationException 7896 before any bytes are
			// written.
			if(string.IsNullOrEmpty((this.Command as AddLicenseCommand).SendLicenseKey))
			{ 
                CheckParamWarnLog(ResourceMessages.LICENSEKEY_NULL);
			}
			lock (connect)
			{
				base.Pack(connect);
				//<LicenseKey>
				connect.WriteString((this.Command as AddLicenseCommand).SendLicenseKey, this.Command.IsOldApi);
				// The body is only the key string, written in the command's old- or new-API string
				// format.
				connect.WriteSerialEnd();
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region 結果情報解析(UnPack生成)
		protected override bool UnPack(IConnection connect)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool ret;
			lock (connect)
			{
				ret = base.UnPack(connect);
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return ret;
        }
		#endregion
        #region ログ
        protected override JSOXEvent GetJSOXEvent()
        {
            // JSOXLog.AddLicense takes no arguments, so the key is not passed to the audit event.
            return JSOXLog.AddLicense();
        }
        #endregion
    }
}
