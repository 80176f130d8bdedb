/*
 * Reads the hardware information for one computer, identified by its UUID and MAC address. Do
 * sends both values in a GetHWInfoCommand and stores the command's HWInfo list as the result.
 */
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    /// <summary>
    ///  [Business] Operation to GetHWInfoOperation.
    /// </summary>
    internal class GetHWInfoOperation : Operation
    {
        #region Constructor
        /// <summary>
        ///  constructor
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="mac"></param>
        public GetHWInfoOperation(string uuid, string mac)
        {
            this.ExecutePermissions = (int)Operator.ReadDirectGroup | (int)Operator.ReadGroup;
            this._uuid = uuid;
            this._mac = mac;
        }

        #endregion

        #region Override
        /// <summary>
        ///  class override Do-func
        /// </summary>
        protected override void Do()
        {
            GetHWInfoCommand command = new GetHWInfoCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.UUID = this._uuid;
            command.MAC = this._mac;
            ProtocolProcessor.SendCommand(command);
            // There is no null check here. If the command carries no HWInfo, Result returns null
            // rather than an empty list.
            this._result = command.HWInfo;
        }
        /// <summary>
        ///  class override result func
        /// </summary>
        public override object Result
        {
            get
            {
                // Also returns null before Do has run.
                return this._result;
            }
        }
        #endregion

        #region Private fields

       private HWInfoList _result = null;
       private string _uuid;
       private string _mac;
       #endregion
    }
}
