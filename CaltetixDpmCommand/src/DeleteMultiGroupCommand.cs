/*
 * Old-API request that deletes several computer groups using the DeleteGroup request code.
 * SendGroupNameList starts as an empty list to fill. SendOperateMode has no explicit default.
 * RecOperateResult holds the per-group outcomes.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// コンピュータグループを複数削除する
    /// </summary>
    public class DeleteMultiGroupCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public DeleteMultiGroupCommand()
        {
            SendRequestID = DeleteGroup;
            IsOldApi = true;
            SendRequestType = 0;
        }

        private IList<string> sendGroupNamelist = new List<string>();
        /// <summary>
        /// 削除されたのコンピュータグループのコンピュータグループＩＤのリスト
        /// </summary>
        public IList<string> SendGroupNameList { get { return sendGroupNamelist; } set { sendGroupNamelist = value; } }

        private OperateMode sendOpearteMode;
        /// <summary>
        /// 操作区分（削除処理の実行/事前チェック）
        /// </summary>
        public OperateMode SendOperateMode { get { return sendOpearteMode; } set { sendOpearteMode = value; } }

        /// <summary>
        /// No default, so reading it before a result is assigned yields null.
        /// </summary>
        private IList<OperateResult> recOperateResult;
        /// <summary>
        /// 削除操作結果（成功/失敗）のリスト
        /// </summary>
        public IList<OperateResult> RecOperateResult { get { return recOperateResult; } set { recOperateResult = value; } }
    }

}
