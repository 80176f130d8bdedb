/*
 * Sends a license-deletion request carrying only the license key and reads back the server's
 * status. Pack warns through CheckParamWarnLog when the key is null or empty. It then writes the
 * base header, the key and a serial end marker as one locked block. UnPack adds no fields of its
 * own to what the base class reads.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// Class of process for deleting a license.
    /// </summary>
    public class DeleteLicenseCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="command">OperationCommand object that is referred to process.</param>
        public DeleteLicenseCommandProcessor(DeleteLicenseCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        /// Send message
        /// </summary>
        /// <param name="connect">connection</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            if (string.IsNullOrEmpty(((DeleteLicenseCommand)this.Command).SendLicenseKey))
            {
                CheckParamWarnLog(ResourceMessages.LICENSEKEY_NULL);
            }
            lock (connect)
            {
                base.Pack(connect);
                // IsOldApi selects the string format WriteString uses; every string these
                // processors write or read follows the same flag.
                connect.WriteString(((DeleteLicenseCommand)this.Command).SendLicenseKey, this.Command.IsOldApi);
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Receive message from server
        /// </summary>
        /// <param name="connect">connection</param>
        /// <returns>true means success</returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool result = false;
            lock (connect)
            {
                result = base.UnPack(connect);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }

        /// <summary>
        /// Make JSOX information.
        /// </summary>
        /// <returns>JSOX information.</returns>
        protected override JSOXEvent GetJSOXEvent()
        {
            // The audit record is built with no arguments, so the license key is not passed to the
            // JSOX log.
            return JSOXLog.DeleteLicense();
        }
    }

}
