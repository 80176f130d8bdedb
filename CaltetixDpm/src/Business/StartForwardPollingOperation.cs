/*
 * Starts forward polling through StartForwardPollingCommand; Result holds the received,
 * address-substituted strings.
 */
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	class StartForwardPollingOperation : ForwardPollingOperation
	{

		protected override void Do()
		{
			Execute(new StartForwardPollingCommand());
		}
	}
}
