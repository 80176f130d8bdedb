/*
 * New-API request (RequestAPI with APIREQ_AUTimeSetForGrp) that sets the automatic-update schedule
 * for one computer group. The caller fills SendGroupId, SendReflectSign and SendAuTimeSetting
 * before use. The class adds no result property beyond the inherited Rec… fields.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// コンピュータグループ毎の自動更新の予定を設定する
    /// </summary>
    public class AUTimeSetForGrpCommand : WinlinuxCommand
    {
                /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public AUTimeSetForGrpCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_AUTimeSetForGrp;
        }
        
        /// <summary>
        /// Starts as an empty string rather than null, so it is never null unless a caller assigns
        /// null.
        /// </summary>
        private string sendGroupId = string.Empty;
        /// <summary>
        /// 要求グループＩＤ－送信
        /// </summary>
        public string SendGroupId
        {
            get { return sendGroupId; }
            set { sendGroupId = value; }
        }

        private ReflectSign sendReflectSign;
        /// <summary>
        /// 下位グループへの反映の有無－送信
        /// </summary>
        public ReflectSign SendReflectSign
        {
            get { return sendReflectSign; }
            set { sendReflectSign = value; }
        }

        private AutoUpdateTimeSetting sendAuTimeSetting;
        /// <summary>
        /// 自動更新の予定
        /// </summary>
        public AutoUpdateTimeSetting SendAuTimeSetting
        {
            get { return sendAuTimeSetting; }
            set { sendAuTimeSetting = value; }
        }
    }
}
