/*
 * Old-API request (AddComputer) that registers one or more computers. SendMode, SendNetworkSetted
 * and SendForceGreate adjust how registration is carried out. All three default to their zero
 * values until set.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// コンピュータを新規登録する
    /// </summary>
    public class AddComputerCommand : WinlinuxCommand
    {
        /// <summary>
        /// メソッドを初期化する
        /// </summary>
        public AddComputerCommand()
        {
            SendRequestID = AddComputer;
            IsOldApi = true;
            SendRequestType = 0;
        }

        /// <summary>
        /// コンピュータ
        /// </summary>
        private IList<IComputerInfo> sendComputerInfo = new List<IComputerInfo>();

        /// <summary>
        /// Created as an empty list rather than null, so callers can Add to it directly. The setter
        /// replaces the whole list and can make it null.
        /// </summary>
        public IList<IComputerInfo> SendComputerInfo
        {
            get { return sendComputerInfo; }
            set { sendComputerInfo = value; }
        }

        //更新区分
        private AssignmentMode sendMode;
        public AssignmentMode SendMode
        {
            get { return sendMode; }
            set { sendMode = value; }
        }

        //初回クライアント立ち上げの要求
        private bool sendNetworkSetted;
        public bool SendNetworkSetted
        {
            get { return sendNetworkSetted; }
            set { sendNetworkSetted = value; }
        }

        //許諾証書関連：ライセンス数オーバーであっても登録可能
        private bool sendForceGreate;
        /// <summary>
        /// False by default, so the licence-count override applies only when a caller turns it on.
        /// </summary>
        public bool SendForceGreate
        {
            get { return sendForceGreate; }
            set { sendForceGreate = value; }
        }
     
    }
}
