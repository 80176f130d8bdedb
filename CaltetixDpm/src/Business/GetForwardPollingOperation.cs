/*
 * Reads the current forward-polling data by passing GetForwardPollingCommand to the shared
 * Execute.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	class GetForwardPollingOperation : ForwardPollingOperation
	{

		protected override void Do()
		{
			Execute(new GetForwardPollingCommand());

		}
	}
}
