/*
 * Only sets the request fields: every data member comes from ForwardPollingCommand, and the
 * request type is a bare literal on ID 63.
 */
namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// Forwardポリング情報取得
    /// </summary>
    public class GetForwardPollingCommand : ForwardPollingCommand
    {
        /// <summary>
        /// このコマンドが保持する機能名を取得します
        /// </summary>
        public GetForwardPollingCommand() 
        {
            SendRequestID = 63;
            IsOldApi = false;
            SendRequestType = 111; 
        }
    }
}
