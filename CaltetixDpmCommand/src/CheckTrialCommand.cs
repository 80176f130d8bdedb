/*
 * Old-API request (CheckTrial) that sends no parameters and returns the count of evaluation days
 * in RecDays, which stays 0 until assigned.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 評価期間中の日数を取得する
    /// </summary>
    public class CheckTrialCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public CheckTrialCommand()
        {
            SendRequestID = CheckTrial;
            IsOldApi = true;
            SendRequestType = 0;
        }

        private int recDays;
        /// <summary>
        /// 評価期間中の日数
        /// </summary>
        public int RecDays { get { return recDays; } set { recDays = value; } }

    }
}
