/*
 * Sends one create-folder command carrying the path given to the constructor, under update
 * permission; it produces no result.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
    internal class CreateFolderOperation : Operation
    {
        private string _path;

        public CreateFolderOperation(string path)
        {
            this.IsRequireUpdatePrivilege = true;
            ExecutePermissions = ExecutePermissionKind.Update;
            // The path goes to the server unchanged; no null or empty check is made here.
            this._path = path;
        }

        protected override void Do()
        {
            CreateFolderCommand command = new CreateFolderCommand();
            command.ManagerInfo = this.ManagerInfo;
            command.SendFolderPath = _path;
            ProtocolProcessor.SendCommand(command);
        }
    }
}
