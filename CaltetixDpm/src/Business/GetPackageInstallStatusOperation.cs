/*
 * Fetches install status for one package's clients. The caller picks the package, a type value,
 * items, begin and a sort key, and all five are sent unchanged. Requires GroupRead.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class GetPackageInstallStatusOperation : Operation
	{
		//param1
		private string packageId;

		//param2
		private int type;

		//param3
		private int items;

		//param4
		private int begin;

		//param5
		private int sortKey;

		//result
		private PackageClientList _result;

		/// <summary>
		/// Parameter order puts items before begin, so a call with (id, type, 20, 0, key) sends
		/// SendItems 20 and SendBegin 0.
		/// </summary>
		public GetPackageInstallStatusOperation(string packageId,int type,int items,int begin,int sortKey)
		{
			ExecutePermissions = (int)Permission.GroupRead;
			this.packageId = packageId;
			this.type = type;
			this.items = items;
			this.begin = begin;
			this.sortKey = sortKey;
		}

		protected override void Do()
		{
			var cmd = new GetPackageInstallStatusCommand();
			cmd.ManagerInfo = ManagerInfo;
			cmd.SendPackageID = packageId;
			cmd.SendType = type;
			cmd.SendItems = items;
			cmd.SendBegin = begin;
			cmd.SendSortKey = sortKey;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecPackageClientList != null)
			{
				_result = cmd.RecPackageClientList;
			}
            else
            {
				DpmLog.Trace.ErrorFormat("Receive RecPackageClientList is null. : {0}.Do", GetType().Name);
				// There is no empty fallback here: a missing list is a ProtocolError.
				throw new InternalOperationException((int)MessageCode.ProtocolError);
              
            }           
		}

		public override object Result
		{
			get { return _result; }
		}
	}
}
