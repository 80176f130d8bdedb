/*
 * Reads the download settings through GetDownloadOptionCommand under GroupRead; the received
 * DownloadSettingInfo becomes Result, the same type SetDownloadSettingInfoOperaion sends back.
 */
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class GetDownloadSettingInfoOperaion:Operation
	{
		// result
		DownloadSettingInfo  _result;

		public GetDownloadSettingInfoOperaion()
		{
			ExecutePermissions = (int)Permission.GroupRead;
		}

		protected override void Do()
		{
			var cmd = new GetDownloadOptionCommand ();
			cmd.ManagerInfo = ManagerInfo;
			ProtocolProcessor.SendCommand (cmd);
			if (cmd.RecDownloadSettingInfo != null)
			{
				_result = cmd.RecDownloadSettingInfo;
			}
            else
            {
				DpmLog.Trace.ErrorFormat("Receive RecDownloadSettingInfo is null. : {0}.Do", GetType().Name);
				// A null reply is logged as an error and raised as ProtocolError, so Result is
				// non-null whenever Do completes.
				throw new InternalOperationException((int)MessageCode.ProtocolError);
              
            }           
		}

		public override object Result
		{
			get { return _result; }
		}
	}
}
