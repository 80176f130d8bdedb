/*
 * Old-API request (DeleteComputer) that removes one computer named by SendComputerIdentifier. That
 * identifier starts as one built from empty text and must be replaced with the real one.
 * SendDelFlag is false unless set.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 指定コンピュータを削除する
    /// </summary>
    public class DeleteComputerCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public DeleteComputerCommand()
        {
            SendRequestID = DeleteComputer;
            IsOldApi = true;
            SendRequestType = 0;
        }

        private ComputerIdentifier sendComputerIdentifier = new ComputerIdentifier("");
        /// <summary>
        /// コンピュータ一意キー
        /// </summary>
        public ComputerIdentifier SendComputerIdentifier { get { return sendComputerIdentifier; } set { sendComputerIdentifier = value; } }

        private bool sendDelFlag;
        /// <summary>
        /// コンピュータ削除で、DB情報のみ削除するかどうか
        /// </summary>
        public bool SendDelFlag { get { return sendDelFlag; } set { sendDelFlag = value; } }

    }
}
