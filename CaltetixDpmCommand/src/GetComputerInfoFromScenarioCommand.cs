/*
 * Holds the request and the reply for the computers tied to one scenario. The caller fills
 * SendScenarioId, which starts as an empty string. RecComputerList has no initializer, so it reads
 * as null until something assigns it.
 */
namespace Caltetix.Dpm.Command
{
    using System.Collections.Generic;
    using Caltetix.Dpm.Model;

    /// <summary>
    /// シナリオに紐付くコンピュータ情報取得
    /// </summary>
    public class GetComputerInfoFromScenarioCommand : WinlinuxCommand
    {
        /// <summary>
        /// コンピュータグループ情報
        /// </summary>
        private IList<IComputerInfo> recComputerList;

        /// <summary>
        /// シナリオID
        /// </summary>
        private string sendScenarioId = string.Empty;

        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetComputerInfoFromScenarioCommand()
        {
            // Every command here that clears IsOldApi also uses request ID 63, so SendRequestType
            // is the only value set here that tells this request apart.
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = WinlinuxCommand.APIREQ_GetComputerInfoFromScenario;
        }
        
        /// <summary>
        /// 送信パラメータのシナリオIDを取得・設定します
        /// </summary>
        public string SendScenarioId
        {
            get { return this.sendScenarioId; }
            set { this.sendScenarioId = value; }
        }
        
        /// <summary>
        /// 受信パラメータのコンピュータグループ情報を取得・設定します
        /// </summary>
        public IList<IComputerInfo> RecComputerList
        {
            get { return this.recComputerList; }
            set { this.recComputerList = value; }
        }
    }
}
