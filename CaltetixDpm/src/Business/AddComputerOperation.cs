/*
 * Registers a list of computers on the server in one AddComputerCommand, with flags for network
 * setting, the force option and assignment mode. When the add type is Scrutinize, it then sets
 * each computer's auto-update time through a nested SetAUTimeOperation. Each outcome is recorded
 * so the caller gets one OperateResult per computer. For other add types, or a null or empty list,
 * Result is an empty list.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// AddComputerOperation
    /// </summary>
    class AddComputerOperation : Operation
    {
        IList<IComputerInfo> computerList = null;
        bool NetworkSetted;
        AssignmentMode mode;
        bool forceGreate;
        AddMachineType addType;
        /// <summary>
        /// Created with the operation, so Result is never null; it stays empty unless the
        /// Scrutinize branch runs.
        /// </summary>
        private IList<OperateResult> _operateResultList = new List<OperateResult>();

        /// <summary>
        /// Constructor
        /// </summary>
        public AddComputerOperation(IList<IComputerInfo> computerInfos, bool forceGreate, bool NetworkSetted, AssignmentMode mode, AddMachineType addType)
        {
            IsRequireUpdatePrivilege = true;
            ExecutePermissions
                = Permissions.Administrator
                | Permissions.PowerUser;

            computerList = computerInfos;
            this.mode = mode;
            this.NetworkSetted = NetworkSetted;
            this.forceGreate = forceGreate;
            this.addType = addType;
        }
                
        /// <summary>
        /// Worker method
        /// </summary>
        protected override void Do()
        {
            // A null or empty list sends nothing and raises no error.
            if (null != computerList && computerList.Count > 0)
            {
                AddComputerCommand cmd = new AddComputerCommand();
                cmd.ManagerInfo = this.ManagerInfo;

                cmd.SendComputerInfo = computerList;
                cmd.SendNetworkSetted = NetworkSetted;
                cmd.SendForceGreate = forceGreate;
                cmd.SendMode = mode;
             
                ProtocolProcessor.SendCommand(cmd);

                // Runs only after the add command has returned without throwing, so the time
                // settings go to computers the server has just accepted.
                if (addType == AddMachineType.Scrutinize)
                {
                    // 自動検索場合は、ＡＵ時間の設定も行う（注意：使用している時間帯の設定の場合は失敗します）
                    // ＡＵ時間で設定の結果を記録しに画面で表示します。
                    OperateResult ope = null;
                    foreach (IComputerInfo computerInfo in computerList)
                    {
                        // A fresh result for every computer. On success it is added with its
                        // default field values, so successes are recorded too.
                        ope = new OperateResult();
                        try
                        {
                            // Only OperationException is caught, so one failing computer does not
                            // stop the rest. Any other exception leaves the loop, and the
                            // operation fails after the computers already processed.
                            Batch(new SetAUTimeOperation(computerInfo.MachineInfo.AUTimeSettingInfo));
                        }
                        catch (OperationException e)
                        {
                            ope.Return = OperateResultKind.Error;
                            ope.Target = computerInfo.MachineInfo.ComputerName;
                            if (e.Error != null)
                            {
                                ope.Error = e.Error;
                            }
                            else
                            {
                                DpmLog.Trace.Info("ErrorInfo is null.");
                            }
                        }
                        finally
                        {
                            // Runs in finally, so each computer handled in the loop adds exactly
                            // one entry, whether or not its setting succeeded.
                            _operateResultList.Add(ope);
                        }
                    }
                }
            }
        }

        public override object Result
        {
            get { return _operateResultList; }
        }

    }
}
