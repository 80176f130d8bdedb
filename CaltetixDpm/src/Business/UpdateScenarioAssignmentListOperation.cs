/*
 * Applies one assignment mode to many computers by running UpdateScenarioAssignmentOperation once
 * per entry through Batch, so each computer goes out as its own command.
 */
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class UpdateScenarioAssignmentListOperation : Operation
	{
		// param1
		IList<IComputerInfo> _comInfoList =new List<IComputerInfo>();

		// param2
		AssignmentMode _mode;

		public UpdateScenarioAssignmentListOperation(IList<IComputerInfo> computerInfoList, AssignmentMode mode)
		{
			_comInfoList = computerInfoList;
			_mode = mode;
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.GroupWrite;
		}

		protected override void Do()
		{
			// A null list sends nothing; entries are processed in list order.
			if(_comInfoList!=null)
			{
				foreach (IComputerInfo item in _comInfoList)
				{
					Batch(new UpdateScenarioAssignmentOperation(item, _mode));
				}
			}
		}
	}
}
