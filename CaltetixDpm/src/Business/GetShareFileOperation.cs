/*
 * Lists share entries for a directory path sent to the manager, under the Setting permission, and
 * returns them as a string array.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Command;

namespace Caltetix.Dpm.Business
{
	class GetShareFileOperation:Operation
	{
		//param1
		string _sendDirPath;

		//result
		string[] _recvFileList;

		public GetShareFileOperation(string sendDirPath)
		{
			ExecutePermissions = (int)Permission.Setting;
			_sendDirPath = sendDirPath;
		}

		protected override void Do()
		{
			var cmd = new GetShareFileCommand();
			cmd.ManagerInfo = ManagerInfo;
			cmd.SendDirPath = _sendDirPath;
			ProtocolProcessor.SendCommand(cmd);
			if (cmd.RecShareFolders != null)
			{
				// Sizing from Count and copying with CopyTo gives Result its own array, separate
				// from the command's collection.
				_recvFileList = new string[cmd.RecShareFolders.Count];
				cmd.RecShareFolders.CopyTo(_recvFileList, 0);
			}
			else
			{
				// A null reply gives an empty array plus a warning instead of an exception.
				_recvFileList = new string[0];
				DpmLog.Trace.WarnFormat("Receive RecAutoUpdateDetailInfo is null. : {0}.Do", GetType().Name);
			}
		}

		public override object Result
		{
			get { return _recvFileList; }
		}
	}
}
