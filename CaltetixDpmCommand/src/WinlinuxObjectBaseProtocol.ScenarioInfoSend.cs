/*
 * The writer half of the scenario layout: ScenarioInfoSendProtocol puts a ScenarioInfo on the
 * connection field by field in the order ScenarioInfoRecvProtocol reads it back, for
 * AddScenarioInfo and UpdateScenarioInfo. Both are full records, so the group name and the backup
 * comment, which two receive commands leave out, are always written. Counted lists go out as an
 * int count followed by the entries; hotfix and application parameters are 32-bit-length strings,
 * as the reader takes them with ReadString(true).
 */
using System.Collections.Generic;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	public sealed partial class WinlinuxObjectBaseProtocol
	{
		#region ScenarioInfoSendProtocol - ScenarioInfo class corresponding to the sending method.
		/// <summary>
		/// The ScenarioInfo object to be sent to the socket communication protocol
		/// </summary>
		/// <param name="obj">ScenarioInfo object</param>
		/// <param name="connect">Connection</param>
		/// <param name="isoldapi">Whether the old protocol processing</param>
		private static void ScenarioInfoSendProtocol(object obj, IConnection connect, bool isoldapi)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			IScenarioInfo s = obj as IScenarioInfo;
			IHWInfo hw = s.HwInfo;
			IOSInfo os = s.OsInfo;
			IHotfixInfo hf = s.HotfixInfo;
			IAPInfo ap = s.ApInfo;
			IBackupInfo b = s.BackupInfo;
			IExecutionInfo e = s.ExecutionInfo;
			ExecutionDetailOption e_detail = e.DetailOption;

			// The scenario group id is held as a string and sent as an int, like the reader's
			// ReadInt().ToString() in reverse.
			connect.WriteInt(int.Parse(s.ScenarioGroupId));
			connect.WriteString(s.ScenarioGroupName, isoldapi);
			DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUP), s.ScenarioGroupName);
			connect.WriteString(s.GroupPath, isoldapi);
			connect.WriteString(s.ScenarioName, isoldapi);
			DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), s.ScenarioName);
			connect.WriteString(s.UpdateTime, isoldapi);
			connect.WriteInt(s.ScenarioTagInfo);

			WriteStringList(hw.ImageFileName, connect, isoldapi);
			WriteStringList(hw.ImageFileSelect, connect, isoldapi);

			// Each OS entry is the name and kind pair the reader builds one OsKind from.
			connect.WriteInt(os.OSKind.Count);
			foreach (OsKind k in os.OSKind)
			{
				connect.WriteString(k.OSName, isoldapi);
				connect.WriteString(k.OSKind, isoldapi);
			}
			connect.WriteString(os.OSSelect, isoldapi);
			connect.WriteBoolean(os.SetParameterFile);
			WriteStringList(os.FileName, connect, isoldapi);
			connect.WriteString(os.FileNameSelect, isoldapi);
			WriteStringList(os.OEMDriver, connect, isoldapi);
			connect.WriteString(os.OEMDriverSelect, isoldapi);
			WriteStringList(os.SystemUpdate, connect, isoldapi);
			connect.WriteString(os.SystemUpdateSelect, isoldapi);

			// Hotfix entries are interleaved name, parameter; the parameter lists run in step with
			// the name lists.
			connect.WriteInt(hf.Hotfix.Count);
			for (int i = 0; i < hf.Hotfix.Count; i++)
			{
				connect.WriteString(hf.Hotfix[i], isoldapi);
				connect.WriteString32(hf.HotfixDefaultPara[i], true);
			}
			connect.WriteInt(hf.HotfixSelect.Count);
			for (int i = 0; i < hf.HotfixSelect.Count; i++)
			{
				connect.WriteString(hf.HotfixSelect[i], isoldapi);
				connect.WriteString32(hf.HotfixSelectPara[i], true);
			}
			connect.WriteBoolean(hf.UpdateAtOnce);
			connect.WriteInt(hf.Mode);
			connect.WriteInt(hf.Hotfixoption.TargetMaxNum);
			connect.WriteInt(hf.Hotfixoption.WaitMaxTime);

			// Application entries are triples of name, parameter and type.
			connect.WriteInt(ap.ApplicationName.Count);
			for (int i = 0; i < ap.ApplicationName.Count; i++)
			{
				connect.WriteString(ap.ApplicationName[i], isoldapi);
				connect.WriteString32(ap.ApplicationDeFaultPara[i], true);
				connect.WriteInt(ap.ApplicationType[i]);
			}
			connect.WriteInt(ap.ApplicationSelect.Count);
			for (int i = 0; i < ap.ApplicationSelect.Count; i++)
			{
				connect.WriteString(ap.ApplicationSelect[i], isoldapi);
				connect.WriteString32(ap.ApplicationSelectPara[i], true);
				// The web console sets the selected names and parameters only; a selected
				// application without its own type takes the type listed for that name.
				int type = 0;
				if (i < ap.ApplicationTypeSelect.Count)
				{
					type = ap.ApplicationTypeSelect[i];
				}
				else if (ap.ApplicationName.IndexOf(ap.ApplicationSelect[i]) >= 0)
				{
					type = ap.ApplicationType[ap.ApplicationName.IndexOf(ap.ApplicationSelect[i])];
				}
				connect.WriteInt(type);
			}
			connect.WriteBoolean(ap.UpdateAtOnce);
			connect.WriteInt(ap.Mode);
			connect.WriteInt(ap.ApplicationOption.TargetMaxNum);
			connect.WriteInt(ap.ApplicationOption.WaitMaxTime);

			connect.WriteBoolean(b.SelectBackupRestore);
			connect.WriteInt((int)b.SelectBackup);
			connect.WriteString(b.ImageFileName, isoldapi);
			WriteStringList(b.BackupDiskInfo, connect, isoldapi);
			WriteStringList(b.RestoreDiskInfoFrom, connect, isoldapi);
			WriteStringList(b.RestoreDiskInfoTo, connect, isoldapi);
			connect.WriteInt(b.TargetMaxNumber);
			connect.WriteInt(b.WaitMaxTime);
			connect.WriteInt(b.StoresBackupFileNumber);
			connect.WriteInt((int)b.VerifyLevel);
			connect.WriteInt(b.ImageType);
			connect.WriteString(b.Comment, isoldapi);
			connect.WriteInt(b.Mode);

			connect.WriteBoolean(e.Reboot);
			connect.WriteBoolean(e.Shutdown);
			connect.WriteInt(e.RetryCount);
			connect.WriteString(e_detail.UpAppAddress, isoldapi);
			connect.WriteString(e_detail.BackResIPAddress, isoldapi);
			connect.WriteInt(e_detail.TTL);
			connect.WriteBoolean(e_detail.MaxTransRate);
			connect.WriteInt(e_detail.MaxTransRateValue);
			connect.WriteBoolean(e_detail.CompressionData);
			connect.WriteBoolean(e_detail.HidePartition);

			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}

		/// <summary>
		/// Writes a count followed by that many strings.
		/// </summary>
		private static void WriteStringList(IList<string> list, IConnection connect, bool isoldapi)
		{
			connect.WriteInt(list.Count);
			foreach (string item in list)
			{
				connect.WriteString(item, isoldapi);
			}
		}
		#endregion
	}
}
