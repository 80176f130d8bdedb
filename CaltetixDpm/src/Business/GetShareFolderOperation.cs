/*
 * Lists shared folders under a given path and requires the Setting permission.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	class GetShareFolderOperation : Operation
	{
		// param1
		string _path;

		// result
		string[] _result;

		public GetShareFolderOperation(string path)
		{
			ExecutePermissions = (int)Permission.Setting;
			_path = path;
		}

		protected override void Do()
		{
			var cmd = new GetShareFolderCommand();
			cmd.ManagerInfo = ManagerInfo;
			cmd.SendPath = _path;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecShareFolder != null)
			{
				// The received array is returned without copying, so Result is the command's own
				// array.
				_result = cmd.RecShareFolder;
			}
			else
			{
				// When the reply is null, the caller still gets an empty array.
				_result = new string[0];
				DpmLog.Trace.WarnFormat("Receive RecShareFolder is null. : {0}.Do", GetType().Name);
			}
		}

		public override object Result
		{
			get { return _result; }
		}
	}
}
