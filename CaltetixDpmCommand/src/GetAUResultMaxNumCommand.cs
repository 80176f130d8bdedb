/*
 * New-API request (APIREQ_GetAULogNum) that returns the maximum number of automatic-update history
 * entries as an int. RecAUResultMaxNum stays 0 until assigned. The class name differs from the
 * file name.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 全自動更新の履歴件数を取得する
    /// </summary>
    public class GetAUResultMaxNumCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public GetAUResultMaxNumCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_GetAULogNum;
        }
        
        private int recauresultmaxnum;
        /// <summary>
        /// 全自動更新の履歴の最大数
        /// </summary>
        public int RecAUResultMaxNum
        {
            get { return recauresultmaxnum; }
            set { recauresultmaxnum = value; }
        }
    }
}
