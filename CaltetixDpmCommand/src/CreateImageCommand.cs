/*
 * New-API request (APIREQ_CreateImage) whose payload is an untyped Data object alongside a
 * CreateType. Whoever reads Data must cast it to the type that matches CreateType.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// Createimage Command
    /// </summary>
    public class CreateImageCommand : WinlinuxCommand
    {
        private CreateType createType; public CreateType CreateType { get { return createType; } set { createType = value; } }
        private object data; public object Data { get { return data; } set { data = value; } }

        public CreateImageCommand()
        {
            SendRequestID = RequestAPI;
            IsOldApi = false;
            SendRequestType = APIREQ_CreateImage;
        }
    }
}
