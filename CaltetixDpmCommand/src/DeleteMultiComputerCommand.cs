/*
 * Old-API request that deletes several computers. It uses the same DeleteComputer request code as
 * DeleteComputerCommand, so the two differ only in payload: a list of identifiers plus an
 * OperateMode, instead of one identifier and a flag. Per-computer outcomes are held as a list of
 * OperateResult in RecOperateResult.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// コンピュータを複数削除する
    /// </summary>
    public class DeleteMultiComputerCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public DeleteMultiComputerCommand()
        {
            SendRequestID = DeleteComputer;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// Starts as an empty list; callers add identifiers to it rather than assigning a new list.
        /// </summary>
        private IList<ComputerIdentifier> sendComputerIdentifierList = new List<ComputerIdentifier>();
        /// <summary>
        /// 削除コンピュータリスト
        /// </summary>
        public IList<ComputerIdentifier> SendComputerIdentifierList { get { return sendComputerIdentifierList; } set { sendComputerIdentifierList = value; } }

        private OperateMode sendOperateMode;
        /// <summary>
        /// コンピュータ削除で、DB情報のみ削除するかどうか
        /// </summary>
        public OperateMode SendOperateMode { get { return sendOperateMode; } set { sendOperateMode = value; } }

        private IList<OperateResult> recOperateResult;
        /// <summary>
        /// 削除操作結果（成功/失敗）のリスト
        /// </summary>
        public IList<OperateResult> RecOperateResult { get { return recOperateResult; } set { recOperateResult = value; } }

    }

}
