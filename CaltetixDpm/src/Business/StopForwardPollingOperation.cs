/*
 * Stops forward polling through StopForwardPollingCommand; the shared Execute builds the result
 * list.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	class StopForwardPollingOperation : ForwardPollingOperation
	{
		protected override void Do()
		{
			Execute(new StopForwardPollingCommand());
		}
	}
}
