/*
 * Sends a list of ComputerIdentifier values and an int flag, and receives a list of scenario
 * execution status records. Both lists are null until assigned, and the flag defaults to zero.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Model;
    using System.Collections.Generic;

    /// <summary>
    /// シナリオ状態取得
    /// </summary>   
    public class GetScenarioStatusCommand : WinlinuxCommand    
    {
        /// <summary>
        /// シナリオ状態取得
        /// </summary>
        private IList<IScenarioExecutionStatusInfo> recScenarioExecutionStatusInfo;
        
        /// <summary>
        /// UUIDとMAC
        /// </summary>
        private IList<ComputerIdentifier> sendComputerIds;
        
        /// <summary>
        /// 配信結果遷移可否
        /// </summary>
        private int sendFromPolling;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetScenarioStatusCommand() 
        {
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_GetScenarioStatus;
        }
        
        /// <summary>
        /// 送信パラメータのUUIDとMACを取得・設定します
        /// </summary>
        public IList<ComputerIdentifier> SendComputerIds
        {
            // Null until set: the command does not create an empty list, so a caller has to assign
            // one before adding identifiers.
            get { return this.sendComputerIds; }
            set { this.sendComputerIds = value; }
        }
        
        /// <summary>
        /// 送信パラメータの情報取得条件を取得・設定します
        /// </summary>
        public int SendFromPolling
        {
            // An int rather than a bool, so values other than 0 and 1 are stored as given.
            get { return this.sendFromPolling; }
            set { this.sendFromPolling = value; }
        }
        
        /// <summary>
        /// 受信パラメータのシナリオ状態取得を取得・設定します
        /// </summary>
        public IList<IScenarioExecutionStatusInfo> RecScenarioExecutionStatusInfo
        {
            // Holds whatever list is assigned; nothing here relates its length or order to
            // SendComputerIds.
            get { return this.recScenarioExecutionStatusInfo; }
            set { this.recScenarioExecutionStatusInfo = value; }
        }
    }
}
