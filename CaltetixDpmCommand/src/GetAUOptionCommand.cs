/*
 * New-API request (APIREQ_GetAUOption) with no inputs. The automatic-update settings come back as
 * one AutoUpdateOption in RecAutoUpdateOption, which stays unset until assigned.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 全自動更新設定を取得する
    /// </summary>
    public class GetAUOptionCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public GetAUOptionCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_GetAUOption;
        }
        
        private AutoUpdateOption recAutoupdateoption;
        /// <summary>
        /// 全自動更新設定
        /// </summary>
        public AutoUpdateOption RecAutoUpdateOption
        {
            get { return recAutoupdateoption; }
            set { recAutoupdateoption = value; }
        }
    }
}
