/*
 * New-API request (APIREQ_ResetPara) that carries one ParafileInfo to apply.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{

    /// <summary>
    /// ChangeParafileInfoRequest
    /// </summary>
    public class ChangeParafileInfoCommand : WinlinuxCommand
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangeParafileInfoCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_ResetPara;
        }


        /// <summary>
        /// Created at construction so callers can set fields in place. The setter also accepts
        /// null, and nothing here rebuilds the default.
        /// </summary>
        private ParafileInfo sendParafileinfo = new ParafileInfo();
        /// <summary>
        /// Parafileの情報
        /// </summary>
        public ParafileInfo SendParafileInfo { get { return sendParafileinfo; } set { sendParafileinfo = value; } }
    }
}
