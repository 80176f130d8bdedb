/*
 * New-API request (APIREQ_DeleteTgtSpecInfo) aimed at one computer. Its identifier starts as a
 * ComputerIdentifier built from empty text, so callers replace it with the real computer's key
 * before use.
 */
using Caltetix.Dpm.Model;


namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// DeleteTgtSpecInfoRequest
    /// </summary>
    public class DeleteTgtSpecInfoCommand : WinlinuxCommand
    {
        /// <summary>
        /// DeleteTgtSpecInfoCommand
        /// </summary>
        public DeleteTgtSpecInfoCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_DeleteTgtSpecInfo;
        }


        private ComputerIdentifier sendComputerIdentifier = new ComputerIdentifier("");
        /// <summary>
        /// コンピュータ一意キー
        /// </summary>
        public ComputerIdentifier SendComputerIdentifier { get { return sendComputerIdentifier; } set { sendComputerIdentifier = value; } }
    }
}
