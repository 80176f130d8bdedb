/*
 * Sets the network settings for one computer. The constructor takes the computer identifier, a
 * NetworkInfo and a communication IP string. Do sends all three in a SetNetInfoForCMPCommand with
 * the inherited ManagerInfo. UpdateComputerOperation runs this as one of its batched steps and
 * records an OperationException from it as a failure entry.
 */
using System;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    /// [Business]  Operation to SetNetInfoForCMPOperation.
    /// </summary>
    internal class SetNetInfoForCMPOperation : Operation
    {
        #region Construction

        /// <summary>
        ///  Construction  SetNetInfoForCMPOperation
        /// </summary>
        /// <param name="computerIdntifier"></param>
        /// <param name="Network"></param>
        /// <param name="ip"></param>
        public SetNetInfoForCMPOperation(ComputerIdentifier computerIdntifier, NetworkInfo Network, String ip)
        {
            // The inputs are stored before the permission settings. The order makes no difference,
            // because nothing here reads them until Do runs.
            this._computerIdntifier = computerIdntifier;
            this._networkInfo = Network;
            // The IP is kept as a string and sent as given, without parsing.
            this._ip = ip;
            this.IsRequireUpdatePrivilege = true;
            this.ExecutePermissions = (int)Operator.ModifyDirectGroup | (int)Operator.ModifyGroup;
        }

        #endregion

        #region Override Block

        /// <summary>
        ///  class SetNetInfoForCMPOperation override Do-func
        /// </summary>
        protected override void Do()
        {
            SetNetInfoForCMPCommand command = new SetNetInfoForCMPCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendComputerIdntifier = this._computerIdntifier;
            // NetworkInfo is passed by reference and is not checked here.
            command.SendNetworkInfo = this._networkInfo;
            command.SendIp = this._ip;
            ProtocolProcessor.SendCommand(command);
        }

        #endregion

        #region PRIVATE VARIABLES

        /// <summary>
        ///  computerIdntifier
        /// </summary>
        private ComputerIdentifier _computerIdntifier;
        /// <summary>
        ///  networkInfo
        /// </summary>
        private NetworkInfo _networkInfo;
        /// <summary>
        ///   ip
        /// </summary>
        private string _ip;
        #endregion

    }
}
