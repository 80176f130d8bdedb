/*
 * Asks the management server for the trial period and exposes the received day count as a boxed
 * int result.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    internal class CheckTrialOperation : Operation
    {
        /// <summary>
        /// Stays 0 until Do runs; GetAllInfoOperation treats a received value of -2 as a failed
        /// check and stops.
        /// </summary>
        private int _trialPeriod = 0;

        public CheckTrialOperation()
        {
            ExecutePermissions = ExecutePermissionKind.Interactive;
        }

        protected override void Do()
        {
            CheckTrialCommand command = new CheckTrialCommand();
            command.ManagerInfo = this.ManagerInfo;
            ProtocolProcessor.SendCommand(command);
            _trialPeriod = command.RecDays;
        }

        public override object Result
        {
            get
            {
                return _trialPeriod;
            }
        }
    }
}
