/*
 * Collects the identifiers of the machines to power off and sends them through the old API form.
 * The list is created empty with the command, so callers can add identifiers directly. No reply
 * field is defined.
 */
namespace Caltetix.Dpm.Command
{
    using System.Collections.Generic;
    using Caltetix.Dpm.Model;

    /// <summary>
    /// 電源OFF
    /// </summary>
    public class ICMBPowerOffCommand : WinlinuxCommand
    {        
        /// <summary>
        /// 送信パラメータのSendComputerIDを取得・設定します
        /// </summary>
        private IList<ComputerIdentifier> sendComputerIDs = new List<ComputerIdentifier>();

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public ICMBPowerOffCommand()
        {
            // Old API form: the request ID selects the request, with type 0.
            SendRequestID = 62;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// 送信パラメータのSendComputerIDを取得・設定します
        /// </summary>
        public IList<ComputerIdentifier> SendComputerIDs
        {
            get { return this.sendComputerIDs; }
            set { this.sendComputerIDs = value; }
        }
    }
}
