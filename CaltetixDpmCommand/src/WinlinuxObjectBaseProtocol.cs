/*
 * Writes model objects to an IConnection and reads them back from it, one field after another.
 * ObjectSendProtocol and ObjectReceiveProtocol look at the object's full runtime type name and
 * hand it to a private writer or reader for that type. That method then walks the object's fields
 * in a fixed order through the connection's Write and Read calls. Each type's writer and reader
 * must keep the same field order and the same conditional blocks, because the reader takes values
 * strictly in the order the writer put them. The exact type of the command decides which optional
 * blocks are present, and its IsOldApi flag goes to every string read and write except the
 * parameter strings, which are always read with true.
 */
using System;
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
	/// <summary>
	/// Date, time, MAC, UUID, group information, the client information, such as class of transmission processing.
	/// </summary>
	public sealed partial class WinlinuxObjectBaseProtocol
	{
		#region WinlinuxObjectBaseProtocol constructor
		/// <summary>
		/// The constructor is private and every member is static, so the class is only used through
		/// its two public entry points.
		/// </summary>
		private WinlinuxObjectBaseProtocol()
		{
		}
		#endregion

		#region Class name strings of the supported objects
		/// <summary>
		/// Dispatch compares these strings with Type.FullName, so they must match the namespace and
		/// class name exactly; a renamed or moved model type, or a subclass of one, falls through
		/// to the default branch.
		/// </summary>
		private const string WEEKDAY = "Caltetix.Dpm.Model.WeekDay";
		private const string EXECUTIONTIME = "Caltetix.Dpm.Model.ExecutionTime";
		private const string AUTOUPDATETIMESETTING = "Caltetix.Dpm.Model.AutoUpdateTimeSetting";
		private const string COMPUTERATTACHINFO = "Caltetix.Dpm.Model.ComputerAttachInfo";
        private const string SCENARIOINFO = "Caltetix.Dpm.Model.ScenarioInfo";        
		#endregion

		#region ObjectSendProtocol static method, which sends a joint object is made, the implementation establishment of the object by type.
		/// <summary>
		/// Of the object to be sent to the socket communication protocol
		/// </summary>
		/// <param name="obj">Send object</param>
		/// <param name="connect">Connection</param>
		/// <param name="command">Used command</param>
		public static void ObjectSendProtocol(object obj, IConnection connect, WinlinuxCommand command)
		{
			// obj must not be null: the GetType call below would throw a NullReferenceException
			// before any dispatch happens.
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			string className = obj.GetType().FullName;
			DpmLog.Trace.Info(string.Format(CLASSNAME,className));

			// Only the exact runtime type name is matched, so a WeekDay subclass is reported as
			// unsupported instead of being written as a WeekDay.
			switch(className)
			{
				//weekday
				case WEEKDAY:
					// The whole command is passed on because the WeekDay layout depends on the
					// command's type, not only on IsOldApi.
					WeekDaySendProtocol(obj,connect,command);
					break;

				//executiontime
				case EXECUTIONTIME:
					ExecutionTimeSendProtocol(obj,connect,command.IsOldApi);
					break;

				//AutoUpdateTimeSetting
				case AUTOUPDATETIMESETTING:
					// The whole command is passed on because both the identity block and the
					// nested WeekDay layout depend on the command's type.
					AutoUpdateTimeSettingSendProtocol(obj,connect,command);
					break;

				//ComputerAttachInfo
				case COMPUTERATTACHINFO:
					// ComputerAttachInfo has a writer only; the receive dispatcher has no case for
					// it.
					ComputerAttachInfoSendProtocol(obj,connect,command.IsOldApi);
					break;

				//ScenarioInfo
				case SCENARIOINFO:
					ScenarioInfoSendProtocol(obj, connect, command.IsOldApi);
					break;
                
				//Other
				default:
					// Nothing is written for an unsupported type. The call still returns normally,
					// so the only sign of the problem is this warning in the log.
					DpmLog.Trace.Warn(ResourceMessages.GetMessageFromResource(ResourceMessages.TYPE_NOTSUPPORT));
					break;
			}
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region ObjectReceiveProtocol - static method to generate the received object, an object that implements the processing in the class.
		/// <summary>
		/// The socket communication protocol of the received object
		/// </summary>
		/// <param name="obj">Receive Object</param>
		/// <param name="connect">Connection</param>
		/// <param name="command">Used command</param>
		public static void ObjectReceiveProtocol(object obj, IConnection connect, WinlinuxCommand command)
		{
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			string className = obj.GetType().FullName;
			DpmLog.Trace.Info(string.Format(CLASSNAME,className));

			switch(className)
			{
				//weekday
				case WEEKDAY:
					// Like the send side, the WeekDay reader needs the command type to decide
					// whether the time fields follow the day flags.
					WeekDayRecvProtocol(obj,connect,command);
					break;

				//executiontime
				case EXECUTIONTIME:
					ExecutionTimeRecvProtocol(obj,connect,command.IsOldApi);
					break;

				//AutoUpdateTimeSetting
				case AUTOUPDATETIMESETTING:
					AutoUpdateTimeSettingRecvProtocol(obj,connect,command);
					break;

				//ScenarioInfo
				case SCENARIOINFO:
					// Unlike the send dispatch, scenario reading gets the full command, because
					// two command types leave out the group name and the backup comment.
					ScenarioInfoRecvProtocol(obj, connect, command);
					break;

				//ComputerAttachInfo
				//Send Only
				//Other
				default:
					// A ComputerAttachInfo object lands here on receive and is left unchanged,
					// with only a warning logged.
					DpmLog.Trace.Warn(ResourceMessages.GetMessageFromResource(ResourceMessages.TYPE_NOTSUPPORT));
					break;
			}
			DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region WeekDaySendProtocol method - WeekDay object corresponding to the sending method.
		/// <summary>
		/// The WeekDay object to be sent to the socket communication protocol
		/// </summary>
		/// <param name="obj">WeekDay object</param>
		/// <param name="connect">Connection</param>
		/// <param name="command">Used command</param>
		private static void WeekDaySendProtocol(object obj, IConnection connect, WinlinuxCommand command)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool isOldApi = command.IsOldApi;
			// The as cast yields null for any other type, and the first property access would then
			// throw; the dispatcher's name check is what keeps this from happening.
			WeekDay w = obj as WeekDay;
			// The seven day flags are always sent Monday to Sunday, and WeekDayRecvProtocol reads
			// them back in that same order.
			connect.WriteBoolean(w.IsMonday);
			connect.WriteBoolean(w.IsTuesday);
			connect.WriteBoolean(w.IsWednesday);
			connect.WriteBoolean(w.IsThursday);
			connect.WriteBoolean(w.IsFriday);
			connect.WriteBoolean(w.IsSaturday);
			connect.WriteBoolean(w.IsSunday);
            // The type is compared exactly by building a throwaway AUTimeSetForGrpCommand. For
            // that command only the seven flags are sent; for any other command, two strings and a
            // boolean follow. Example: with AUTimeSetForGrpCommand the record is 7 booleans,
            // otherwise 7 booleans, 2 strings and 1 boolean.
            if (!command.GetType().Equals(new AUTimeSetForGrpCommand().GetType()))
            {
                connect.WriteString(w.PoweronTime, isOldApi);
                connect.WriteString(w.ShutdownTime, isOldApi);
                connect.WriteBoolean(w.ForceShutdown);
            }
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region WeekDayRecvProtocol method - WeekDay object corresponding to the reception class.
		/// <summary>
		/// WeekDay object of the received object using the socket communication protocol
		/// </summary>
		/// <param name="obj">WeekDay object</param>
		/// <param name="connect">Connection</param>
		/// <param name="command">Used command</param>
		private static void WeekDayRecvProtocol(object obj, IConnection connect, WinlinuxCommand command)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool isOldApi = command.IsOldApi;
			WeekDay w = obj as WeekDay;
			w.IsMonday = connect.ReadBoolean();
			w.IsTuesday = connect.ReadBoolean();
			w.IsWednesday = connect.ReadBoolean();
			w.IsThursday = connect.ReadBoolean();
			w.IsFriday = connect.ReadBoolean();
			w.IsSaturday = connect.ReadBoolean();
			w.IsSunday = connect.ReadBoolean();
            // The receive-side exception is GetAUTimeCommand. With that command only the day flags
            // are read, and PoweronTime, ShutdownTime and ForceShutdown keep whatever values the
            // object already had.
            if (!command.GetType().Equals(new GetAUTimeCommand().GetType()))
            {
                w.PoweronTime = connect.ReadString(isOldApi);
                w.ShutdownTime = connect.ReadString(isOldApi);
                w.ForceShutdown = connect.ReadBoolean();
            }
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region ExecutionTimeSendProtocol method - ExecutionTime object corresponding to the sending method.
		/// <summary>
		/// The ExecutionTime object to be sent to the socket communication protocol
		/// </summary>
		/// <param name="obj">ExecutionTime object</param>
		/// <param name="connect">Connection</param>
		/// <param name="isoldapi">Whether the old protocol processing</param>
		private static void ExecutionTimeSendProtocol(object obj, IConnection connect, bool isoldapi)
		{
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			ExecutionTime e = obj as ExecutionTime;
            // The field order is two strings then a boolean, and ExecutionTimeRecvProtocol reads
            // them back in the same order.
            connect.WriteString(e.PoweronTime, isoldapi);
            connect.WriteString(e.ShutDownTime, isoldapi);
            
			connect.WriteBoolean(e.ForceShutdown);
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region ExecutionTimeRecvProtocol method - ExecutionTime object corresponding to the reception class.
		/// <summary>
		/// To enjoy ExecutionTime object socket communication protocol received object
		/// </summary>
		/// <param name="obj">ExecutionTime object</param>
		/// <param name="connect">Connection</param>
		/// <param name="isoldapi">Whether the old protocol processing</param>
		private static void ExecutionTimeRecvProtocol(object obj, IConnection connect, bool isoldapi)
		{
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			ExecutionTime e = obj as ExecutionTime;
            // Reads the two strings and the boolean in the order ExecutionTimeSendProtocol writes
            // them.
            e.PoweronTime = connect.ReadString(isoldapi);
            e.ShutDownTime = connect.ReadString(isoldapi);
		    e.ForceShutdown = connect.ReadBoolean();
            
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region ComputerAttachInfoSendProtocol method - ComputerAttachInfo object corresponding to the sending method.
		/// <summary>
		/// To send ComputerAttachInfo object socket communication protocol
		/// </summary>
		/// <param name="obj">ComputerAttachInfo object</param>
		/// <param name="connect">Connection</param>
		/// <param name="isoldapi">Whether the old protocol processing</param>
		private static void ComputerAttachInfoSendProtocol(object obj, IConnection connect, bool isoldapi)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			ComputerAttachInfo c = obj as ComputerAttachInfo;
			// ForceCreate is written first as a presence flag, so a reader learns from it whether
			// the three network fields follow.
			connect.WriteBoolean(c.ForceCreate);
			//Parameters specified by the client
			if(c.ForceCreate)
			{
				connect.WriteBoolean(c.Network);
				connect.WriteString(c.DefaultGateway,isoldapi);
				connect.WriteString(c.SubnetMask,isoldapi);
			}
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region AutoUpdateTimeSettingSendProtocol method - AutoUpdateTimeSetting object corresponding to the sending method.
		/// <summary>
		/// AutoUpdateTimeSetting object to be sent to the socket communication protocol
		/// </summary>
		/// <param name="obj">AutoUpdateTimeSetting object</param>
		/// <param name="connect">Connection</param>
		/// <param name="command">Used command</param>
		private static void AutoUpdateTimeSettingSendProtocol(object obj, IConnection connect, WinlinuxCommand command)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool isOldApi = command.IsOldApi;
			AutoUpdateTimeSetting a = obj as AutoUpdateTimeSetting;
            //If you do not batch processing, within a specified range processing
            if (!command.GetType().Equals(new AddGroupDataCommand().GetType()) &&
                !command.GetType().Equals(new AUTimeSetForGrpCommand().GetType()) &&
                !command.GetType().Equals(new SetAUTimeCommand().GetType()) &&
                !command.GetType().Equals(new UpdateGroupCommand().GetType()))
            {
                connect.WriteString(a.UUID, isOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), a.UUID));

                // Only MacValue goes onto the wire. The MAC type is not sent, and the reader sets
                // it itself.
                connect.WriteString(a.MacAddress.MacValue, isOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), a.MacAddress));

                connect.WriteString(a.ComputerName, isOldApi);
                // GroupId is held as a string but sent as an int. int.Parse throws FormatException
                // for text such as "abc" and ArgumentNullException for null; for example "12" is
                // sent as 12.
                connect.WriteInt(int.Parse(a.GroupId));
                connect.WriteString(a.GroupName, isOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME), a.GroupName));
            }
			
			// The enum goes out as its underlying int value, and the reader maps it back with
			// DataAccessHelper.ReadEnum.
			connect.WriteInt((int)a.AuMode);

			// The nested WeekDay gets the same command, so with AUTimeSetForGrpCommand the group
			// identity block and the weekday power times are both left out of the record.
			WeekDaySendProtocol(a.WeekDay,connect,command);
			connect.WriteInt(a.Time);
			connect.WriteInt((int)a.SetupMode);
			connect.WriteInt(a.RetryCount);
			connect.WriteInt(a.InternalTime);
			connect.WriteBoolean(a.LogOnNoExectue);
			connect.WriteBoolean(a.LogOffWait);

			connect.WriteBoolean(a.ExecuteTimeFlag);
			connect.WriteInt(a.StartTime);
			connect.WriteInt(a.EndTime);

			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region AutoUpdateTimeSettingRecvProtocol method - AutoUpdateTimeSetting object corresponding to the reception class.
		/// <summary>
		/// To enjoy AutoUpdateTimeSetting object socket communication protocol received object
		/// </summary>
		/// <param name="obj">AutoUpdateTimeSetting object</param>
		/// <param name="connect">Connection</param>
		/// <param name="command">Used command</param>
		private static void AutoUpdateTimeSettingRecvProtocol(object obj, IConnection connect, WinlinuxCommand command)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			bool isOldApi = command.IsOldApi;
			AutoUpdateTimeSetting a = obj as AutoUpdateTimeSetting;
			//If you are not collectively receive your
            if (!command.GetType().Equals(new GetAUTimeCommand().GetType()) &&
                !command.GetType().Equals(new GetGroupCommand().GetType()))            
            {
                a.UUID = connect.ReadString(isOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), a.UUID));

                // A new MacAddressInfo replaces any existing one, and its MacType is always set to
                // Vm, whatever kind of address the peer sent.
                MacAddressInfo m = new MacAddressInfo();
                m.MacType = MacKind.Vm;
				m.MacValue = connect.ReadString(isOldApi);
                a.MacAddress = m;
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), a.MacAddress));

                a.ComputerName = connect.ReadString(isOldApi);
                // The group id comes in as an int and is stored as its decimal string, the reverse
                // of the int.Parse on the send side; for example 12 becomes "12".
                a.GroupId = connect.ReadInt().ToString();
                a.GroupName = connect.ReadString(isOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPNAME), a.GroupName));
            }							
			
			// AuSetupMode.Manual is passed to ReadEnum for SetupMode below, but AuMode gets no
			// such argument.
			a.AuMode = (AuMode)DataAccessHelper.ReadEnum(typeof(AuMode),connect.ReadInt());

			// With GetAUTimeCommand this nested read also skips the power-on, shutdown and
			// force-shutdown fields, so that command leaves out both optional blocks.
			WeekDayRecvProtocol(a.WeekDay,connect,command);
			a.Time = connect.ReadInt();
			a.SetupMode = (AuSetupMode)DataAccessHelper.ReadEnum(typeof(AuSetupMode),connect.ReadInt(), AuSetupMode.Manual);
			a.RetryCount = connect.ReadInt();
			a.InternalTime = connect.ReadInt();
			a.LogOnNoExectue = connect.ReadBoolean();
			a.LogOffWait = connect.ReadBoolean();
			
			a.ExecuteTimeFlag = connect.ReadBoolean();
			a.StartTime = connect.ReadInt();
			a.EndTime = connect.ReadInt();			
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region ScenarioInfoRecvProtocol - ScenarioInfo class corresponding to the reception method.
		/// <summary>
		/// ScenarioInfo object of the received object using the socket communication protocol
		/// </summary>
		/// <param name="obj">ScenarioInfo object</param>
		/// <param name="connect">Connection</param>
		/// <param name="command">Used command</param>
		private static void ScenarioInfoRecvProtocol(object obj, IConnection connect, WinlinuxCommand command)
		{
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
			bool isOldApi = command.IsOldApi;
			// The scenario and every sub-object fetched from it must already exist, because the
			// lists below are filled with Add and the fields are assigned in place. Items already
			// in those lists stay in front of the received ones.
			IScenarioInfo s = obj as IScenarioInfo;
			IHWInfo hw = s.HwInfo;
			IOSInfo os = s.OsInfo;
			IHotfixInfo hf = s.HotfixInfo;
			IAPInfo ap = s.ApInfo;
			IBackupInfo b = s.BackupInfo;
			IExecutionInfo e = s.ExecutionInfo;
			ExecutionDetailOption e_detail = e.DetailOption;
			
			// The scenario group id comes first on the wire as an int and is stored as a string.
			s.ScenarioGroupId = connect.ReadInt().ToString();
            // GetScenarioInfoByArchCommand and GetDefaultScenarioInfoCommand leave out the group
            // name here and the backup comment further down; the same check guards both spots.
            if (!command.GetType().Equals(new GetScenarioInfoByArchCommand().GetType()) &&
                !command.GetType().Equals(new GetDefaultScenarioInfoCommand().GetType())
                )
            {
                s.ScenarioGroupName = connect.ReadString(isOldApi);
                DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUP), s.ScenarioGroupName);
            }
			s.GroupPath = connect.ReadString(isOldApi);
			DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPPATH), s.GroupPath);
			
			s.ScenarioName = connect.ReadString(isOldApi);
			DpmLog.Trace.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), s.ScenarioName);

			s.UpdateTime = connect.ReadString(isOldApi);
			s.ScenarioTagInfo = connect.ReadInt();

			// Each list is sent as a count followed by that many entries. A count of 0 reads no
			// entries and goes straight on to the next field.
			int count = connect.ReadPositiveInt();
			for(int i=0;i<count;i++)
			{
				hw.ImageFileName.Add(connect.ReadString(isOldApi));
			}
			count = connect.ReadPositiveInt();
			for(int i=0;i<count;i++)
			{
				hw.ImageFileSelect.Add(connect.ReadString(isOldApi));
			}

			count = connect.ReadPositiveInt();
			for(int i=0;i<count;i++)
			{
				// Each OS entry is a pair of strings, name then kind, read together for one entry
				// before the next.
				OsKind temp = new OsKind();
				temp.OSName = connect.ReadString(isOldApi);
				temp.OSKind = connect.ReadString(isOldApi);
				os.OSKind.Add(temp);
			}
			os.OSSelect = connect.ReadString(isOldApi);
			os.SetParameterFile = connect.ReadBoolean();
			count = connect.ReadPositiveInt();
			for(int i=0;i<count;i++)
			{
				os.FileName.Add(connect.ReadString(isOldApi));
			}
			os.FileNameSelect = connect.ReadString(isOldApi);
			count = connect.ReadPositiveInt();
			for(int i=0;i<count;i++)
			{
				os.OEMDriver.Add(connect.ReadString(isOldApi));
			}
			os.OEMDriverSelect = connect.ReadString(isOldApi);
			count = connect.ReadPositiveInt();
			for(int i=0;i<count;i++)
			{
				os.SystemUpdate.Add(connect.ReadString(isOldApi));
			}
			os.SystemUpdateSelect = connect.ReadString(isOldApi);

			count = connect.ReadPositiveInt();
			// Hotfix entries are interleaved: for a count of 2 the order is name1, parameter1,
			// name2, parameter2. Names use the old-API flag, but parameters are always read with
			// true.
			for(int i=0;i<count;i++)
			{
				hf.Hotfix.Add(connect.ReadString(isOldApi));
				hf.HotfixDefaultPara.Add(connect.ReadString(true));
			}
			count = connect.ReadPositiveInt();
			for(int i=0;i<count;i++)
			{
				hf.HotfixSelect.Add(connect.ReadString(isOldApi));
				hf.HotfixSelectPara.Add(connect.ReadString(true));
			}
			hf.UpdateAtOnce = connect.ReadBoolean();
			hf.Mode = connect.ReadInt();
			// A new HotfixOption is built from the two ints that follow Mode and replaces the
			// existing option object.
			HotfixOption ho = new HotfixOption();
			ho.TargetMaxNum = connect.ReadInt();
			ho.WaitMaxTime = connect.ReadInt();
			hf.Hotfixoption = ho;

			count = connect.ReadPositiveInt();
			// Application entries are triples of name, default parameter and type, read in that
			// order for each entry. The type is read with ReadPositiveInt, the same call used for
			// the list counts.
			for(int i=0;i<count;i++)
			{
				ap.ApplicationName.Add(connect.ReadString(isOldApi));
				ap.ApplicationDeFaultPara.Add(connect.ReadString(true));
				ap.ApplicationType.Add(connect.ReadPositiveInt());
			}
			count = connect.ReadPositiveInt();
			for(int i=0;i<count;i++)
			{
				ap.ApplicationSelect.Add(connect.ReadString(isOldApi));
				ap.ApplicationSelectPara.Add(connect.ReadString(true));
				ap.ApplicationTypeSelect.Add(connect.ReadPositiveInt());
			}
			ap.UpdateAtOnce = connect.ReadBoolean();
			ap.Mode = connect.ReadInt();

			// The application option is also stored as a HotfixOption and is read in the same
			// two-int layout, target count then wait time.
			HotfixOption ao = new HotfixOption();
			ao.TargetMaxNum = connect.ReadInt();
			ao.WaitMaxTime = connect.ReadInt();
			ap.ApplicationOption = ao;
			
			b.SelectBackupRestore = connect.ReadBoolean();
			// SelectBackup is read as an int and converted to ImageFileKind by ReadEnum, just as
			// VerifyLevel is below.
			b.SelectBackup = (ImageFileKind)DataAccessHelper.ReadEnum(typeof(ImageFileKind),connect.ReadInt());
			b.ImageFileName = connect.ReadString(isOldApi);
			
			// The three disk lists (backup, restore from, restore to) are separate count-prefixed
			// lists read in that fixed order. Each one has its own count, so they can have
			// different lengths.
			int bkcount = connect.ReadPositiveInt();
			for(int i=0;i<bkcount;i++)
			{
				b.BackupDiskInfo.Add(connect.ReadString(isOldApi));
			}
			
			bkcount = connect.ReadPositiveInt();
			for(int i=0;i<bkcount;i++)
			{
				b.RestoreDiskInfoFrom.Add(connect.ReadString(isOldApi));
			}
			bkcount = connect.ReadPositiveInt();
			for(int i=0;i<bkcount;i++)
			{
				b.RestoreDiskInfoTo.Add(connect.ReadString(isOldApi));
			}
			
			b.TargetMaxNumber = connect.ReadInt();
			b.WaitMaxTime = connect.ReadInt();
			b.StoresBackupFileNumber = connect.ReadInt();
			b.VerifyLevel = (VerifyKind)DataAccessHelper.ReadEnum(typeof(VerifyKind),connect.ReadInt());
			b.ImageType = connect.ReadInt();
            if (!command.GetType().Equals(new GetScenarioInfoByArchCommand().GetType()) &&
                !command.GetType().Equals(new GetDefaultScenarioInfoCommand().GetType()))
            {
                // This field is set through s.BackupInfo, not through the local b, and it is
                // present only when the command is not one of the two listed above.
                s.BackupInfo.Comment = connect.ReadString(isOldApi);
            }
			b.Mode = connect.ReadInt();

			
			// The last block holds the execution settings: two flags and a retry count, then the
			// detail options read into the object that was fetched at the start.
			e.Reboot = connect.ReadBoolean();
			e.Shutdown = connect.ReadBoolean();
			e.RetryCount = connect.ReadInt();

			e_detail.UpAppAddress = connect.ReadString(isOldApi);
			e_detail.BackResIPAddress = connect.ReadString(isOldApi);
			e_detail.TTL = connect.ReadInt();
			e_detail.MaxTransRate = connect.ReadBoolean();
			e_detail.MaxTransRateValue = connect.ReadInt();
			e_detail.CompressionData = connect.ReadBoolean();
			e_detail.HidePartition = connect.ReadBoolean();
			
			DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
		}
		#endregion

		#region CLASSNAME   = "ClassName = {0}";
		/// <summary>
		/// This is the format string for logging the dispatched type name. Being a static field, it
		/// is initialized before either public method can use it.
		/// </summary>
		private static string CLASSNAME   = "ClassName = {0}";
		#endregion
	}
}
