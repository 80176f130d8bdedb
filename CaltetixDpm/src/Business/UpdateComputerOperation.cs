/*
 * Updates one computer by running five child operations through Batch in a fixed order: computer
 * and host name, network settings, AU time settings, scenario assignment in Parent mode, and key
 * info. The first step is not guarded, so an OperationException from it ends Do at once. Each
 * later step has its own try block, which turns an OperationException into a Failure
 * OperateResult, adds it to a list and moves on. Result returns that list.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///  [Business] Operation to update computer.
    /// </summary>
    internal class UpdateComputerOperation : Operation
    {
        #region Constructor
        /// <summary>
        ///  Constructor of UpdateComputerOperation.
        /// </summary>
        /// <param name="computerInfo">computer info</param>
        public UpdateComputerOperation(IComputerInfo computerInfo)
        {
            this._computerInfo = computerInfo;
            // The list is created here, so Result is never null, even when read before Do.
            this._operateResultList = new List<OperateResult>();
            // for computer Management.
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
        }

        #endregion

        #region Override Block
        /// <summary>
        ///  class UpdateComputerOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            // MachineInfo and its PrimaryMACAddress must be non-null, otherwise this throws before
            // any child operation runs. The same identifier is shared by the name step and the
            // network step.
            ComputerIdentifier computerId = new ComputerIdentifier(
                this._computerInfo.MachineInfo.UUID, this._computerInfo.MachineInfo.PrimaryMACAddress.MacValue);
            // This call sits outside any try block. An OperationException here skips all remaining
            // steps, and no failure entry is added for it.
            Batch(new UpdateComputerNameOperation(computerId, this._computerInfo.MachineInfo.ComputerName, this._computerInfo.MachineInfo.HostName));

            // One variable is reused across the four guarded blocks, and each finally resets it to
            // null.
            OperateResult result = null;

            try
            {
                Batch(new SetNetInfoForCMPOperation(computerId, this._computerInfo.MachineInfo.Network, this._computerInfo.MachineInfo.CommunicationIP));
            }
            // internal error is added into OperateResult list when executing batch operation.
            // if there are some parameter errors(not internal error), it is added in here.
            catch (OperationException error)
            {
                result = new OperateResult();
                // Target stays null, so a failure entry does not say which step failed except
                // through its Error.
                result.Target = null;
                result.Return = OperateResultKind.Failure;
                if (error.Error != null)
                {
                    result.Error = error.Error;
                }
                else
                {
                    // When the exception carries no Error, the entry is still added with Failure
                    // but without an Error, and only this info trace marks the case.
                    DpmLog.Trace.Info("ErrorInfo is null.");
                }
            }
            finally
            {
                if (result != null)
                {
                    this._operateResultList.Add(result);
                    // The reset stops this block's failure from being added again by the next
                    // block's finally. For example, if the network step fails and the AU time step
                    // succeeds, the list holds one entry, not two.
                    result = null;
                }
            }

            try
            {
                // Runs whether or not the network step failed, because the catch above swallowed
                // its exception.
                Batch(new SetAUTimeOperation(this._computerInfo.MachineInfo.AUTimeSettingInfo));
            }
            // internal error is added into OperateResult list when executing batch operation.
            // if there are some parameter errors(not internal error), it is added in here.
            catch (OperationException error)
            {
                result = new OperateResult();
                result.Target = null;
                result.Return = OperateResultKind.Failure;
                if (error.Error != null)
                {
                    result.Error = error.Error;
                }
                else
                {
                    DpmLog.Trace.Info("ErrorInfo is null.");
                }
            }
            finally
            {
                if (result != null)
                {
                    this._operateResultList.Add(result);
                    result = null;
                }
            }

            try
            {
                // Parent mode is fixed here; callers cannot choose another AssignmentMode through
                // this operation.
                Batch(new UpdateScenarioAssignmentOperation(this._computerInfo, AssignmentMode.Parent));
            }
            // internal error is added into OperateResult list when executing batch operation.
            // if there are some parameter errors(not internal error), it is added in here.
            catch (OperationException error)
            {
                result = new OperateResult();
                result.Target = null;
                result.Return = OperateResultKind.Failure;
                if (error.Error != null)
                {
                    result.Error = error.Error;
                }
                else
                {
                    DpmLog.Trace.Info("ErrorInfo is null.");
                }
            }
            finally
            {
                if (result != null)
                {
                    this._operateResultList.Add(result);
                    result = null;
                }
            }
            try
            {
                // The last step. It runs even if every earlier guarded step failed.
                Batch(new UpdateComputerKeyInfoOperation(this._computerInfo));
            }
            // internal error is added into OperateResult list when executing batch operation.
            // if there are some parameter errors(not internal error), it is added in here.
            catch (OperationException error)
            {
                result = new OperateResult();
                result.Target = null;
                result.Return = OperateResultKind.Failure;
                if (error.Error != null)
                {
                    result.Error = error.Error;
                }
                else
                {
                    DpmLog.Trace.Info("ErrorInfo is null.");
                }
            }
            finally
            {
                if (result != null)
                {
                    this._operateResultList.Add(result);
                    result = null;
                }
            }
        }

        public override object Result
        {
            get
            {
                // The list is returned directly, not copied.
                return this._operateResultList;
            }
        }
        #endregion

        #region Private members

        /// <summary>
        ///  Target computer info
        /// </summary>
        private IComputerInfo _computerInfo;
        /// <summary>
        ///  Save the updated computers operation result.
        /// </summary>
        private IList<OperateResult> _operateResultList;
        #endregion
    }
}
