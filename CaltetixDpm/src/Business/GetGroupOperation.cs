/*
 * Fetches one group's information by ID under GroupRead and returns it as Result. A null reply
 * from the manager becomes a ProtocolError exception, so Do either yields a group or throws.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;
using System.Diagnostics.CodeAnalysis;

namespace Caltetix.Dpm.Business
{
	class GetGroupOperation:Operation
	{
		//result
		IGroupInfo groupInfo;

		//param1
		string groupId;

		public GetGroupOperation(string GroupId):base()
		{
			ExecutePermissions = (int)Permission.GroupRead;
			groupId = GroupId;
		}

		protected override void Do()
		{
			var cmd = new GetGroupCommand();
			cmd.ManagerInfo = ManagerInfo;
			// The ID is sent as given, with no check here for null or empty.
			cmd.SendGroupId = groupId;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecGroupInfo != null)
			{
				groupInfo = cmd.RecGroupInfo;
			}
            else
            {
				DpmLog.Trace.ErrorFormat("Receive RecGroupInfo is null. : {0}.Do", GetType().Name);
				throw new InternalOperationException((int)MessageCode.ProtocolError);
              
            }           
		}

		public override object Result
		{
			get { return groupInfo; }
		}
	}
}
