/*
 * Old-API request (ClearStatusInfoForComputer) that clears status for one computer. The target
 * starts as an identifier built from empty text. The kind defaults to ClearsStastusKind.Result, so
 * a caller that leaves it unset selects Result.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// コンピュータのステータスを削除する
    /// </summary>
    public class ClearStatusInfoForComputerCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public ClearStatusInfoForComputerCommand()
        {
            SendRequestID = ClearStatusInfoForComputer;
            IsOldApi = true;
            SendRequestType = 0;
        }
        /// <summary>
        /// Replace this with the real computer's identifier before use.
        /// </summary>
        private ComputerIdentifier sendComputerIdentifier = new ComputerIdentifier("");
        /// <summary>
        /// コンピュータの情報
        /// </summary>
        public ComputerIdentifier SendComputerIdentifier { get { return sendComputerIdentifier; } set { sendComputerIdentifier = value; } }

        private ClearsStastusKind sendStatusKind = ClearsStastusKind.Result;
        /// <summary>
        /// 削除種類
        /// </summary>
        public ClearsStastusKind SendStatusKind { get { return sendStatusKind; } set { sendStatusKind = value; } }
    }
}
