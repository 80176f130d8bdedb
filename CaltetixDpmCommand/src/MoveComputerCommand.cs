/*
 * Sends a list of computer identifiers to move, a group ID, a destination group path and a delete
 * flag over the new API form. No field has a default: the list, the ID and the path start as null
 * and the flag as false. No reply field is defined.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;
    using System.Collections.Generic;

    /// <summary>
    /// コンピュータ移動機能    API:63
    /// </summary>
    public class MoveComputerCommand : WinlinuxCommand
    {
        /// <summary>
        /// コンピュータ情報
        /// </summary>
        private IList<ComputerIdentifier> sendComputers;

        /// <summary>
        /// グループID
        /// </summary>
        private string sendGroupId;

        /// <summary>
        /// 移動先グループパス
        /// </summary>
        private string sendDestGroupPath;

        /// <summary>
        /// 削除フラグ
        /// </summary>
        private bool sendDelFlag;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public MoveComputerCommand() 
        {
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_MoveCMP;
        }
        
        /// <summary>
        /// 送信パラメータのSendComputerを取得・設定します
        /// </summary>
        public IList<ComputerIdentifier> SendComputers
        {
            // Null until set, so a caller has to assign a list before adding identifiers;
            // duplicates are not filtered here.
            get { return this.sendComputers; }
            set { this.sendComputers = value; }
        }
        
        /// <summary>
        /// 送信パラメータのSendGroupIdを取得・設定します
        /// </summary>
        public string SendGroupId
        {
            get { return this.sendGroupId; }
            set { this.sendGroupId = value; }
        }
        
        /// <summary>
        /// 送信パラメータのDestGroupPathを取得・設定します
        /// </summary>
        public string SendDestGroupPath
        {
            // A path string rather than an ID, the same form MoveGroupCommand uses for its
            // destination.
            get { return this.sendDestGroupPath; }
            set { this.sendDestGroupPath = value; }
        }
        
        /// <summary>
        /// 送信パラメータのDelFlagを取得・設定します
        /// </summary>
        public bool SendDelFlag
        {
            // False unless a caller sets it, so a default request does not set the delete flag.
            get { return this.sendDelFlag; }
            set { this.sendDelFlag = value; }
        }
    }
}
