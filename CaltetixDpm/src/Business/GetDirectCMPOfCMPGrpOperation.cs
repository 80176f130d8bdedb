/*
 * Fetches one page of computers that belong directly to a group, by start record, sort key and
 * page size, and keeps only entries whose machine status is not Unregistered. Requires GroupRead.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class GetDirectCMPOfCMPGrpOperation : Operation
	{
		// param1
		string _groupId;

		// param2
		int _numOfStartRecord;

		// param3
		int _sortKey;

		// param4
		int _requestRecordNumber;

		// result
		ComputerListInfo _CMPListInfo;

		public GetDirectCMPOfCMPGrpOperation(string groupId, int numOfStartRecord, int sortKey, int requestRecordNumber)
		{
			ExecutePermissions = (int)Permission.GroupRead;
			_groupId = groupId;
			_numOfStartRecord = numOfStartRecord;
			_sortKey = sortKey;
			_requestRecordNumber = requestRecordNumber;
			_CMPListInfo = new ComputerListInfo();
		}

		protected override void Do()
		{
			var cmd = new GetDirectCMPOfCMPGrpCommand();
			cmd.ManagerInfo = ManagerInfo;
			cmd.SendGroupId = _groupId;
			cmd.SendNumOfStartRecord = _numOfStartRecord;
			cmd.SendSortKey = _sortKey;
			cmd.SendRequestRecordNumber = _requestRecordNumber;
			ProtocolProcessor.SendCommand(cmd);
			// CountAll is the total the reply reports, so it can exceed ComputerList.Count both
			// because of paging and because Unregistered entries are dropped below.
			_CMPListInfo.CountAll = cmd.RecDirectCMPCount;
			if (cmd.RecComputerList != null)
			{
				foreach (IComputerInfo info in cmd.RecComputerList)
				{
					if((int)info.MachineInfo.iStatus != (int)MachineStatus.Unregistered)
					{
						_CMPListInfo.ComputerList.Add(info);
					}
				}                
			}
			else
			{
				// A null list is only a warning; the result keeps the count and an empty list.
				DpmLog.Trace.WarnFormat("Receive ComputerList is null. : {0}.Do", GetType().Name);
			}
		}

		public override object Result
		{
			get
			{
				return _CMPListInfo;
			}
		}
	}
}
