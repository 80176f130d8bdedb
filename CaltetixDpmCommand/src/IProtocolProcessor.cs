/*
 * Declares a processor that sends an ICommand through the protocol.
 */
namespace Caltetix.Dpm.Command
{
	public interface IProtocolProcessor
	{
		void SendCommand(ICommand command);
	}
}
