/*
 * Lists packages filtered by OS ID and language ID under GroupRead, returning them as a
 * PackageInfo array.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Command;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Business
{
	class GetPackageListOperation:Operation
	{
		//param1
		private string supportOS;

		//param2
		private string supportLanguage;

		//result
		private PackageInfo[] _result;

		public GetPackageListOperation(string supportOS,string supportLanguage)
		{
			ExecutePermissions = (int)Permission.GroupRead;
			this.supportOS = supportOS;
			this.supportLanguage = supportLanguage;
		}

		protected override void Do()
		{
			var cmd = new GetPackageListCommand();
			cmd.ManagerInfo = ManagerInfo;
			cmd.SendOSID = supportOS;
			cmd.SendLanguageID = supportLanguage;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecPakcages != null)
			{
				// Copying into a new array of the same length keeps Result separate from the
				// command's array.
				_result = new PackageInfo[cmd.RecPakcages.Length];
				cmd.RecPakcages.CopyTo(_result, 0);
			}
			else
			{
				// A null reply yields an empty array and a warning instead of an exception.
				_result = new PackageInfo[0];
				DpmLog.Trace.WarnFormat("Receive RecPakcages is null. : {0}.Do", GetType().Name);
			}
		}

		public override object Result
		{
			get { return _result; }
		}
	}
}
