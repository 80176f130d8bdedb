/*
 * Holds only a connected-or-not flag. No constructor sets request codes here, so the inherited
 * defaults stay in place.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// クライアント機と管理サーバとの、接続状態を確認する
    /// </summary>
    public class CheckConnectionStatusCommand : WinlinuxCommand
    {

        private bool isActived;
        /// <summary>
        /// 接続場合，true
        /// </summary>
        public bool IsActived { get { return isActived; } set { isActived = value; } }

    }
}
