/*
 * Runs GetGuardParameterOperation through Batch and stores its result, cast to GuardParameter, in
 * DataManager.Data.Guard.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class InitializeOperation : Operation
	{
		public InitializeOperation()
		{
			ExecutePermissions = (int)Permission.GroupRead;
		}

		protected override void Do()
		{
			var result = Batch(new GetGuardParameterOperation());
			DataManager.Data.Guard = (GuardParameter)result;
		}
	}
}
