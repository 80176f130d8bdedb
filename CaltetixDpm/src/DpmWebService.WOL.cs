/*
 * Forwards power-control requests to the business layer. Each method wraps its arguments in a
 * power operation object and runs it against this instance's context, so single computers,
 * computer lists and whole groups all take the same path.
 */
using System.Collections.Generic;
using System.Collections;
using System.Net.Sockets;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Business;

namespace Caltetix.Dpm
{
    internal partial class DpmWebService : IDpmAPI, IAuthOperation, ILicenseOperation, IResourceOperation, IDeployOperation, IPackageOperation, IRMOperation, IPollingOperation, IAutoUpdate, IDpmSettingOperation, IPowerOperation
    {
        #region DpmWebService IPowerOperation Members
        /// <summary>
        /// For send packet
        /// </summary>
        public void PowerOn(IList<ComputerIdentifier> computers)
        {
            Operation operation = new PowerOnOperation(computers);
            // Work runs with this service instance's context, so the user and flags that LogOn
            // stored in it travel with the request.
            operation.Work(this._context);
        }

        public void PowerOff(IList<ComputerIdentifier> computers)
        {
            Operation operation = new PowerOffOperation(computers);
            operation.Work(this._context);
        }

        public void IcmbPowerOff(IList<ComputerIdentifier> computers)
        {
            // The obsolete entry point logs that it was called and then delegates to PowerOff, so
            // both end in the same operation.
            DpmLog.Trace.Info("IcmbPowerOff(obsolete) -> PowerOff");
            PowerOff(computers);
        }

        public void Reboot(ComputerIdentifier computer)
        {
            Operation operation = new RebootOperation(computer);
            operation.Work(this._context);
        }

        public void PowerOffForGrp(string GroupId, ReflectSign reflectSign)
        {
            // GroupId and reflectSign are handed to the group operation unchanged; this method
            // does no checks of its own.
            Operation operation = new PowerOffForGrpOperation(GroupId, reflectSign);
            operation.Work(this._context);
        }

        public void PowerOnForGrp(string GroupId, ReflectSign reflectSign)
        {
            Operation operation = new PowerOnForGrpOperation(GroupId, reflectSign);
            operation.Work(this._context);
        }
        #endregion
    }
}
