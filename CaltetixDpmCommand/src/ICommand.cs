/*
 * Root of every request object; its only state is the management server connection info, which it
 * stores and returns by reference without any checks.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// DpmServerRequest抽象命令。
    /// </summary>
    public abstract class ICommand
    {
        /// <summary>管理服务器接続情報）</summary>
        private Caltetix.Dpm.Model.IDpmManagerInfo managerinfo;

        public Caltetix.Dpm.Model.IDpmManagerInfo ManagerInfo
        {
            get { return managerinfo; }
            set { managerinfo = value; }
        }
    }
}
