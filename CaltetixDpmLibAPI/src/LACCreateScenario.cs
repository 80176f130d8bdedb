/*
 * Receives a create-scenario request over a LibAPIConnTunnel, builds an IScenarioInfo on top of
 * the session's default scenario, validates it and registers it. Recv reads a common header and
 * then a block of fields that depends on the scenario type. For backup and restore it turns the
 * image name into a full .lbr path, then calls CheckScenarioData. That check matches selected
 * names against lists already held in the default object and parses disk/partition specs such as
 * 2[1-f,3-v]. Invalid input throws InternalOperationException with a numeric code. Exec relies on
 * the state Recv leaves behind and Send on _webResult set by Exec, so the calls must run in the
 * order Recv, Exec, Send on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caltetix.Dpm.Model;
using System.IO;
using System.Text.RegularExpressions;

namespace Caltetix.Dpm.LibAPI
{
    public class LACCreateScenario : LibAPICmd
    {
        /// <summary>
        /// Result code that Send writes back to the client. Exec sets it to 0 once the scenario has
        /// been added.
        /// </summary>
        private int _webResult;
        /// <summary>
        /// Scenario built by Recv, checked and corrected in place by CheckScenarioData, then handed
        /// to AddScenario in Exec.
        /// </summary>
        private IScenarioInfo _scenarioInfo;
        /// <summary>
        /// Backup or restore image path after AppendFilePath, before any name suffixes are added.
        /// CheckScenarioData tests the regex and the length limits against this value, not against
        /// the final ImageFileName.
        /// </summary>
        private String _backupImageFile;
        /// <summary>
        /// These three flags are read from the request for Backup and Restore. They decide which
        /// suffixes SetImageFileName appends and which length limit CheckScenarioData applies.
        /// </summary>
        private bool hasMachineName;
        private bool hasMac;
        private bool hasUUID;

        /// <summary>
        /// regex for validation
        /// </summary>
        private Regex regex = new Regex(@"^([a-zA-Z]:(\\[^\\:*<>|?""/;]+)+)$|^(\\(\\[^\\:*<>|?""/;]+)+)$");

        #region メソッド
        /// <summary>
        /// 初期化メソッド
        /// </summary>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            // Recv reads the request in the exact order the client writes it, so adding, removing
            // or reordering any Read call shifts every later field. The lists that
            // CheckScenarioData matches against (ImageFileName, OSKind, Hotfix, ApplicationName
            // and so on) are never filled here, so they come from the default object fetched
            // below.
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            LibAPIScenarioType mScenarioType = LibAPIScenarioType.None;
            IScenarioInfo mScenarioInfo = DpmAPIManager.GetAPI(this.SessionID).Resource.GetDefaultScenarioInfo();
            mScenarioInfo.ScenarioGroupId = "-1";
            string[] strTmpInfo;
            HotfixOption mHotfixOption;
            int iTargetMax;
            int iWaitMaxTime;
            bool bHasTargetOption;
            int iTargetMaxNumber;
            int iWaitMaxTimeNumber;
            // Holding the tunnel lock for the whole read keeps the header and the type-specific
            // fields of one request together.
            lock (ConnTunnel)
            {
                mScenarioInfo.ScenarioGroupName = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.GROUPPATH), mScenarioInfo.ScenarioGroupName);
                mScenarioInfo.ScenarioName = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIONAME), mScenarioInfo.ScenarioName);
                mScenarioInfo.ExecutionInfo.Reboot = ConnTunnel.ReadBoolean();
                mScenarioInfo.ExecutionInfo.Shutdown = ConnTunnel.ReadBoolean();
                // The scenario type picks which block of fields follows. Any value the switch does
                // not handle reaches the default case and throws 7901.
                mScenarioType = (LibAPIScenarioType)DataAccessHelper.ReadEnum(typeof(LibAPIScenarioType), ConnTunnel.ReadInt());
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.SCENARIOTYPE), mScenarioType.ToString());
                switch (mScenarioType)
                {
                    case LibAPIScenarioType.HwMgr:
                        // HwMgr sends only a list of image names. An empty list is rejected later
                        // with 7913.
                        strTmpInfo = ConnTunnel.ReadStringArray();
                        foreach (string info in strTmpInfo)
                        {
                            mScenarioInfo.HwInfo.ImageFileSelect.Add(info);
                        }
                        break;
                    case LibAPIScenarioType.OsSetParam:
                        mScenarioInfo.OsInfo.OSSelect = ConnTunnel.ReadUTF8();
                        // The parameter file name is only on the wire when this flag is true.
                        // Otherwise FileNameSelect keeps its default value.
                        mScenarioInfo.OsInfo.SetParameterFile = ConnTunnel.ReadBoolean();
                        if (mScenarioInfo.OsInfo.SetParameterFile)
                        {
                            mScenarioInfo.OsInfo.FileNameSelect = ConnTunnel.ReadUTF8();
                        }
                        break;
                    case LibAPIScenarioType.ApPatch:
                        mScenarioInfo.HotfixInfo.HotfixSelect = new List<string>(ConnTunnel.ReadStringArray());
                        mScenarioInfo.HotfixInfo.UpdateAtOnce = ConnTunnel.ReadBoolean();
                        // Mode is a bit set built from ScenarioMode flags. With the MC flag sent
                        // as true and no option block, the result is MC | UC.
                        mScenarioInfo.HotfixInfo.Mode = 0;
                        if (ConnTunnel.ReadBoolean())
                        {
                            mScenarioInfo.HotfixInfo.Mode |= Convert.ToInt32(ScenarioMode.MC);
                        }

                        // This flag tells whether an option block follows. Its fields are only
                        // read when the flag is true. Without it the UC bit is set instead.
                        if (ConnTunnel.ReadBoolean())
                        {
                            mHotfixOption = new HotfixOption();
                            iTargetMax = ConnTunnel.ReadInt();
                            iWaitMaxTime = ConnTunnel.ReadInt();
                            // A negative count or time leaves the HotfixOption default in place,
                            // so the client can send -1 to mean "not set".
                            if (iTargetMax >= 0)
                            {
                                mHotfixOption.TargetMaxNum = iTargetMax;
                            }

                            if (iWaitMaxTime >= 0)
                            {
                                mHotfixOption.WaitMaxTime = iWaitMaxTime;
                            }

                            mScenarioInfo.HotfixInfo.Hotfixoption = mHotfixOption;
                            // The same HotfixOption instance is shared by HotfixInfo and ApInfo,
                            // so a later change through either one is seen by both.
                            mScenarioInfo.ApInfo.ApplicationOption = mHotfixOption;
                            mScenarioInfo.ExecutionInfo.DetailOption.UpAppAddress = ConnTunnel.ReadUTF8();
                            mScenarioInfo.ExecutionInfo.DetailOption.TTL = ConnTunnel.ReadInt();
                            mScenarioInfo.ExecutionInfo.DetailOption.MaxTransRate = ConnTunnel.ReadBoolean();
                            // MaxTransRateValue is only sent when MaxTransRate is true. Reading it
                            // unconditionally would misalign every later field.
                            if (mScenarioInfo.ExecutionInfo.DetailOption.MaxTransRate)
                            {
                                mScenarioInfo.ExecutionInfo.DetailOption.MaxTransRateValue = ConnTunnel.ReadInt();
                            }
                        }
                        else
                        {
                            mScenarioInfo.HotfixInfo.Mode |= Convert.ToInt32(ScenarioMode.UC);
                        }

                        // The application list comes after the option block. Applications reuse
                        // the hotfix UpdateAtOnce and Mode values instead of reading their own.
                        mScenarioInfo.ApInfo.ApplicationSelect = new List<string>(ConnTunnel.ReadStringArray());
                        mScenarioInfo.ApInfo.UpdateAtOnce = mScenarioInfo.HotfixInfo.UpdateAtOnce;
                        mScenarioInfo.ApInfo.Mode = mScenarioInfo.HotfixInfo.Mode;
                        break;
                    case LibAPIScenarioType.Backup:
                        mScenarioInfo.BackupInfo.SelectBackupRestore = true;
                        mScenarioInfo.BackupInfo.SelectBackup = ImageFileKind.LocalDisk;
                        // A relative name is placed under the server's backup folder and given the
                        // .lbr extension before the flags are read.
                        this._backupImageFile = AppendFilePath(ConnTunnel.ReadUTF8());
                        this.hasMachineName = ConnTunnel.ReadBoolean();
                        this.hasMac = ConnTunnel.ReadBoolean();
                        this.hasUUID = ConnTunnel.ReadBoolean();
                        // Passing false for isMulticastRestore means a backup always gets the
                        // suffixes for each flag that is set.
                        mScenarioInfo.BackupInfo.ImageFileName = SetImageFileName(_backupImageFile, hasMachineName, hasMac, hasUUID, false);
                        mScenarioInfo.BackupInfo.Comment = ConnTunnel.ReadUTF8();
                        mScenarioInfo.BackupInfo.BackupDiskInfo = new List<string>(ConnTunnel.ReadStringArray());
                        mScenarioInfo.ExecutionInfo.DetailOption.HidePartition = ConnTunnel.ReadBoolean();
                        mScenarioInfo.ExecutionInfo.DetailOption.CompressionData = ConnTunnel.ReadBoolean();
                        mScenarioInfo.BackupInfo.ImageType = ConnTunnel.ReadInt();
                        mScenarioInfo.BackupInfo.StoresBackupFileNumber = ConnTunnel.ReadInt();
                        // True selects exact verification and false selects easy verification. No
                        // other level can be chosen through this request.
                        if (ConnTunnel.ReadBoolean())
                        {
                            mScenarioInfo.BackupInfo.VerifyLevel = VerifyKind.Exactly;
                        }
                        else
                        {
                            mScenarioInfo.BackupInfo.VerifyLevel = VerifyKind.Easy;
                        }
                        break;
                    case LibAPIScenarioType.Restore:
                        mScenarioInfo.BackupInfo.SelectBackupRestore = true;
                        mScenarioInfo.BackupInfo.SelectBackup = ImageFileKind.Restore;
                        this._backupImageFile = AppendFilePath(ConnTunnel.ReadUTF8());
                        this.hasMachineName = ConnTunnel.ReadBoolean();
                        this.hasMac = ConnTunnel.ReadBoolean();
                        this.hasUUID = ConnTunnel.ReadBoolean();
                        // The from and to disk lists are paired by position. compareCount later
                        // requires both lists to be the same length and to have matching entry
                        // shapes.
                        mScenarioInfo.BackupInfo.RestoreDiskInfoFrom = new List<string>(ConnTunnel.ReadStringArray());
                        mScenarioInfo.BackupInfo.RestoreDiskInfoTo = new List<string>(ConnTunnel.ReadStringArray());
                        mScenarioInfo.ExecutionInfo.DetailOption.HidePartition = ConnTunnel.ReadBoolean();
                        mScenarioInfo.BackupInfo.Mode = 0;
                        // As with ApPatch, the option block is present only when this flag is
                        // true. Here, though, the UC bit is set only when the block is absent, and
                        // Mode starts at 0.
                        bHasTargetOption = ConnTunnel.ReadBoolean();
                        if (bHasTargetOption)
                        {
                            iTargetMaxNumber = ConnTunnel.ReadInt();
                            iWaitMaxTimeNumber = ConnTunnel.ReadInt();
                            if (iTargetMaxNumber >= 0)
                            {
                                mScenarioInfo.BackupInfo.TargetMaxNumber = iTargetMaxNumber;
                            }

                            if (iWaitMaxTimeNumber >= 0)
                            {
                                mScenarioInfo.BackupInfo.WaitMaxTime = iWaitMaxTimeNumber;
                            }

                            mScenarioInfo.ExecutionInfo.DetailOption.BackResIPAddress = ConnTunnel.ReadUTF8();
                            mScenarioInfo.ExecutionInfo.DetailOption.TTL = ConnTunnel.ReadInt();
                            mScenarioInfo.ExecutionInfo.DetailOption.MaxTransRate = ConnTunnel.ReadBoolean();
                            if (mScenarioInfo.ExecutionInfo.DetailOption.MaxTransRate)
                            {
                                mScenarioInfo.ExecutionInfo.DetailOption.MaxTransRateValue = ConnTunnel.ReadInt();
                            }
                        }
                        else
                        {
                            mScenarioInfo.BackupInfo.Mode |= Convert.ToInt32(ScenarioMode.UC);
                        }

                        // The file name is built only after the option flag is known, because a
                        // restore with target options gets no name suffixes.
                        mScenarioInfo.BackupInfo.ImageFileName = SetImageFileName(_backupImageFile, hasMachineName, hasMac, hasUUID, bHasTargetOption);
                        break;
                    case LibAPIScenarioType.PBackup:
                        mScenarioInfo.BackupInfo.SelectBackupRestore = true;
                        // PBackup reads nothing past the common header, and CheckScenarioData has
                        // no checks for it.
                        mScenarioInfo.BackupInfo.SelectBackup = ImageFileKind.PServer;
                        break;
                    default:
                        DpmLog.LibAPI.ErrorFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.INVALID_VALUE), mScenarioType.ToString(), typeof(LibAPIScenarioType).Name);
                        throw new InternalOperationException(DpmWebErrorCode.ERR_INVALIDCOMMAND);
                }
            }

            _scenarioInfo = mScenarioInfo;
            // Validation runs after the lock is released. It reads and rewrites _scenarioInfo, so
            // the field must be assigned first.
            CheckScenarioData(mScenarioType);

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// ファイル名に絶対パス指定がない場合はデータと移行イメージのフォルダーを設定する
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string AppendFilePath(string fileName)
        {
            // If the name does not match the absolute-path regex, it is appended to BKFolderPath.
            // With BKFolderPath C:\Backup, the name img becomes C:\Backup\img.lbr and \sub\img
            // becomes C:\Backup\sub\img.lbr.
            string imageFileName = fileName;
            if (!regex.IsMatch(fileName))
            {
                IDetailSetInfo setData = DpmAPIManager.GetAPI(SessionID).DpmSetting.DetailSet;
                IDpmServerInfo server = setData.ServerInfo;
                imageFileName = server.BKFolderPath;
                // A leading backslash already supplies the separator, so only one is added in the
                // other case.
                if (fileName.IndexOf(@"\") == 0)
                {
                    imageFileName += fileName;
                }
                else
                {
                    imageFileName = imageFileName + @"\" + fileName;
                }
            }

            // The extension check ignores case, so IMG.LBR is kept as it is rather than becoming
            // IMG.LBR.lbr.
            string extension = ".lbr";
            if (!imageFileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
            {
                imageFileName += extension;
            }

            return imageFileName;
        }

        /// <summary>
        /// Builds the stored image file name. It strips a trailing .lbr, appends the suffix for
        /// each flag set in the order machine name, MAC, UUID, and then adds the extension back.
        /// For example, D:\img\a.lbr with the machine name and MAC flags becomes
        /// D:\img\a_|COMPNAME|_|MAC|.lbr. A null or empty input returns an empty string.
        /// </summary>
        private string SetImageFileName(string fileName, bool machineName, bool mac, bool uuid, bool isMulticastRestore)
        {
            string retFileName = string.Empty;
            if (!string.IsNullOrEmpty(fileName))
            {
                FileInfo fInfo;
                try
                {
                    // FileInfo.FullName normalizes the path. A path of the management server
                    // (C:\...) is not rooted on Linux, where FullName would put the web host's
                    // folder in front of it, so it is kept as given. If it throws, the failure is
                    // only logged and the unnormalized name is used.
                    if (Path.IsPathRooted(fileName))
                    {
                        fInfo = new FileInfo(fileName);
                        fileName = fInfo.FullName;
                    }
                }
                catch (Exception err)
                {
                    DpmLog.LibAPI.WarnFormat("{0}.SetImageFileName : failed to get imageFileName({1}).\n{2}", GetType().Name, fileName, err);
                }

                string extension = ".lbr";
                retFileName = fileName;
                if (fileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                {
                    int lastPointIndex = fileName.Length - extension.Length;
                    retFileName = fileName.Substring(0, lastPointIndex);
                    // The extension is taken back from the input itself, so its original letter
                    // case is kept.
                    extension = fileName.Substring(lastPointIndex);
                }

                // When isMulticastRestore is true, no suffixes are added and only the extension is
                // put back.
                if (!isMulticastRestore)
                {
                    if (machineName)
                    {
                        retFileName += "_|COMPNAME|";
                    }

                    if (mac)
                    {
                        retFileName += "_|MAC|";
                    }

                    if (uuid)
                    {
                        retFileName += "_|UUID|";
                    }
                }

                retFileName += extension;
            }

            return retFileName;
        }
        /// <summary>
        /// Returns false when imageName occurs more than once in the list, ignoring case, so a
        /// single match is allowed. For the list ["A","a","b"] and the name "a", the count is 2 and
        /// the result is false.
        /// </summary>
        private bool CheckImageName(IList<string> list, string imageName)
        {
            int i = 0;
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j].Equals(imageName, StringComparison.OrdinalIgnoreCase))
                {
                    i++;
                }
            }

            if (i > 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check value
        /// </summary>
        /// <param name="scenarioType"></param>
        private void CheckScenarioData(LibAPIScenarioType scenarioType)
        {
            bool bFileName = false;
            switch (scenarioType)
            {
                case LibAPIScenarioType.HwMgr:
                    // An empty hardware image selection is rejected before any matching is done.
                    if (_scenarioInfo.HwInfo.ImageFileSelect.Count <= 0)
                    {
                        throw new InternalOperationException(DpmWebErrorCode.ERR_SCENARIO_HW_EMPTY);
                    }

                    for (int i = 0; i < _scenarioInfo.HwInfo.ImageFileSelect.Count; i++)
                    {
                        bFileName = false;
                        for (int j = 0; j < _scenarioInfo.HwInfo.ImageFileName.Count; j++)
                        {
                            // Each selected name is matched against the available names ignoring
                            // case and then replaced with the available spelling, so the stored
                            // value always uses the server's casing.
                            if (_scenarioInfo.HwInfo.ImageFileName[j].Equals(_scenarioInfo.HwInfo.ImageFileSelect[i], StringComparison.OrdinalIgnoreCase))
                            {
                                _scenarioInfo.HwInfo.ImageFileSelect[i] = _scenarioInfo.HwInfo.ImageFileName[j];
                                bFileName = true;
                                break;
                            }
                        }

                        if (!bFileName)
                        {
                            DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGEFILENAME), _scenarioInfo.HwInfo.ImageFileSelect[i]);
                            throw new InternalOperationException(DpmWebErrorCode.ERR_SCENARIO_HW_IMAGEFILE_NOTEXIST);
                        }

                        // The duplicate check runs after entry i has been normalized. Because
                        // CheckImageName ignores case, entries that are not yet normalized are
                        // still counted correctly.
                        if (!CheckImageName(_scenarioInfo.HwInfo.ImageFileSelect, _scenarioInfo.HwInfo.ImageFileSelect[i]))
                        {
                            DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGEFILENAME), _scenarioInfo.HwInfo.ImageFileSelect[i]);
                            throw new InternalOperationException(DpmWebErrorCode.ERR_SCENARIO_HW_IMAGEFILE_SAME);
                        }
                    }

                    break;
                case LibAPIScenarioType.OsSetParam:
                    string osKind = string.Empty;
                    bFileName = false;
                    for (int i = 0; i < _scenarioInfo.OsInfo.OSKind.Count; i++)
                    {
                        if (_scenarioInfo.OsInfo.OSKind[i].OSName.Equals(_scenarioInfo.OsInfo.OSSelect, StringComparison.OrdinalIgnoreCase))
                        {
                            _scenarioInfo.OsInfo.OSSelect = _scenarioInfo.OsInfo.OSKind[i].OSName;
                            // The matched OS kind picks a two-character prefix: "l_" for linux and
                            // "w_" otherwise. The entries in OsInfo.FileName are compared with
                            // that prefix included.
                            osKind = "linux".Equals(_scenarioInfo.OsInfo.OSKind[i].OSKind, StringComparison.OrdinalIgnoreCase) ? "l_" : "w_";
                            bFileName = true;
                            break;
                        }
                    }

                    if (!bFileName)
                    {
                        DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.OSNAME), _scenarioInfo.OsInfo.OSSelect);
                        throw new InternalOperationException(DpmWebErrorCode.ERR_SCENARIO_OS_NAME_NOTEXIST);
                    }

                    // When no parameter file was requested, only the OS name is checked.
                    if (!_scenarioInfo.OsInfo.SetParameterFile)
                    {
                        break;
                    }

                    osKind += _scenarioInfo.OsInfo.FileNameSelect;
                    bFileName = false;
                    for (int i = 0; i < _scenarioInfo.OsInfo.FileName.Count; i++)
                    {
                        if (_scenarioInfo.OsInfo.FileName[i].Equals(osKind, StringComparison.OrdinalIgnoreCase))
                        {
                            // For example, with a linux OS and FileNameSelect param1, the loop
                            // looks for l_param1. On a match it stores the entry minus its first
                            // two characters, which gives the list's own spelling of param1.
                            _scenarioInfo.OsInfo.FileNameSelect = _scenarioInfo.OsInfo.FileName[i].Substring(2);
                            bFileName = true;
                            break;
                        }
                    }

                    if (!bFileName)
                    {
                        DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGEFILENAME), _scenarioInfo.OsInfo.FileNameSelect);
                        throw new InternalOperationException(DpmWebErrorCode.ERR_SCENARIO_OS_PARAFILE_NOTEXIST);
                    }

                    break;
                case LibAPIScenarioType.ApPatch:
                    for (int i = 0; i < _scenarioInfo.HotfixInfo.HotfixSelect.Count; i++)
                    {
                        bFileName = false;
                        for (int j = 0; j < _scenarioInfo.HotfixInfo.Hotfix.Count; j++)
                        {
                            if (_scenarioInfo.HotfixInfo.Hotfix[j].Equals(_scenarioInfo.HotfixInfo.HotfixSelect[i], StringComparison.OrdinalIgnoreCase))
                            {
                                _scenarioInfo.HotfixInfo.HotfixSelect[i] = _scenarioInfo.HotfixInfo.Hotfix[j];
                                // HotfixSelectPara gets the default parameter at the same index j
                                // as the matched hotfix. This keeps HotfixSelectPara aligned by
                                // position with HotfixSelect.
                                _scenarioInfo.HotfixInfo.HotfixSelectPara.Add(_scenarioInfo.HotfixInfo.HotfixDefaultPara[j]);
                                bFileName = true;
                                break;
                            }
                        }

                        if (!bFileName)
                        {
                            DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGEFILENAME), _scenarioInfo.HotfixInfo.HotfixSelect[i]);
                            throw new InternalOperationException(7918);
                        }

                        if (!CheckImageName(_scenarioInfo.HotfixInfo.HotfixSelect, _scenarioInfo.HotfixInfo.HotfixSelect[i]))
                        {
                            DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGEFILENAME), _scenarioInfo.HotfixInfo.HotfixSelect[i]);
                            throw new InternalOperationException(7926);
                        }
                    }

                    for (int i = 0; i < _scenarioInfo.ApInfo.ApplicationSelect.Count; i++)
                    {
                        bFileName = false;
                        for (int j = 0; j < _scenarioInfo.ApInfo.ApplicationName.Count; j++)
                        {
                            if (_scenarioInfo.ApInfo.ApplicationName[j].Equals(_scenarioInfo.ApInfo.ApplicationSelect[i], StringComparison.OrdinalIgnoreCase))
                            {
                                _scenarioInfo.ApInfo.ApplicationSelect[i] = _scenarioInfo.ApInfo.ApplicationName[j];
                                // ApplicationSelectPara is filled in parallel with
                                // ApplicationSelect in the same way, using ApplicationDeFaultPara
                                // at the matched index.
                                _scenarioInfo.ApInfo.ApplicationSelectPara.Add(_scenarioInfo.ApInfo.ApplicationDeFaultPara[j]);
                                bFileName = true;
                                break;
                            }
                        }

                        if (!bFileName)
                        {
                            DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGEFILENAME), _scenarioInfo.ApInfo.ApplicationSelect[i]);
                            throw new InternalOperationException(DpmWebErrorCode.ERR_SCENARIO_PK_APP_NOTEXIST);
                        }

                        if (!CheckImageName(_scenarioInfo.ApInfo.ApplicationSelect, _scenarioInfo.ApInfo.ApplicationSelect[i]))
                        {
                            DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGEFILENAME), _scenarioInfo.ApInfo.ApplicationSelect[i]);
                            throw new InternalOperationException(DpmWebErrorCode.ERR_SCENARIO_PK_APP_SAME);
                        }
                    }

                    break;
                case LibAPIScenarioType.Backup:
                    // The path is checked again after AppendFilePath, so a relative name only
                    // passes if the combined backup-folder path matches the absolute-path regex.
                    if (!regex.IsMatch(_backupImageFile))
                    {
                        DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGEFILENAME), _backupImageFile);
                        throw new InternalOperationException(DpmWebErrorCode.ERR_SCENARIO_BKRS_INVALIDIMAGEFILE);
                    }

                    // The limit applies to the path before suffixes are added. It is 128
                    // characters, lowered to 120 only when all three name flags are set.
                    int maxLength = 128;

                    if (hasMachineName && hasMac && hasUUID)
                    {
                        maxLength = 120;
                    }

                    if (_backupImageFile.Length > maxLength)
                    {
                        DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGEFILELEN), _backupImageFile.Length);
                        throw new InternalOperationException(DpmWebErrorCode.ERR_SCENARIO_BK_IMAGELENGTH);
                    }

                    Dictionary<int, List<string>> dic = new Dictionary<int, List<string>>();
                    // The parser and the repeat check signal errors by throwing, so an invalid
                    // disk spec ends the request here.
                    bool bCheck = checkDiskNumberFormat(_scenarioInfo.BackupInfo.BackupDiskInfo, LibAPIScenarioType.Backup, ref dic);
                    if (bCheck)
                    {
                        bCheck = checkRepeatPartition(dic);
                    }

                    break;
                case LibAPIScenarioType.Restore:
                    if (!regex.IsMatch(_backupImageFile))
                    {
                        DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGEFILENAME), _backupImageFile);
                        throw new InternalOperationException(DpmWebErrorCode.ERR_SCENARIO_BKRS_INVALIDIMAGEFILE);
                    }

                    // The restore limit is 259 characters, lowered to 236 when any one of the name
                    // flags is set.
                    int maxRestoreLength = 259;

                    if (hasMachineName || hasMac || hasUUID)
                    {
                        maxRestoreLength = 236;
                    }

                    if (_backupImageFile.Length > maxRestoreLength)
                    {
                        DpmLog.LibAPI.WarnFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.IMAGEFILELEN), _backupImageFile.Length);
                        throw new InternalOperationException(DpmWebErrorCode.ERR_SCENARIO_RS_IMAGELENGTH);
                    }

                    checkRestoreDiskPartition(_scenarioInfo.BackupInfo.RestoreDiskInfoFrom, _scenarioInfo.BackupInfo.RestoreDiskInfoTo);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// check format:
        ///     1[1,3-f,5-v,7,9-f]
        /// </summary>
        /// <param name="diskInfo"></param>
        /// <param name="type">backup[partition, f,v]; restore[partition]</param>
        /// <returns></returns>
        private bool checkDiskNumberFormat(List<string> diskInfo, LibAPIScenarioType type, ref Dictionary<int, List<string>> diskNumber)
        {
            foreach (string disk in diskInfo)
            {
                if (!string.IsNullOrEmpty(disk))
                {
                    int iLeftIndex = disk.IndexOf('[');
                    int iDiskNumber = 0;

                    if (disk.Contains(' '))
                    {
                        throw new InternalOperationException(DpmWebErrorCode.ERR_DISKFORMAT_ERROR);
                    }

                    // iLeftIndex > 0 requires a disk number before the bracket. Splitting on both
                    // brackets must give exactly three pieces: the number, the inner list and an
                    // empty tail. Extra brackets produce more pieces and are rejected.
                    if (iLeftIndex > 0 && disk.EndsWith("]"))
                    {
                        List<string> lstSplitInfo = disk.Split("[]".ToCharArray()).ToList();
                        if (lstSplitInfo.Count == 3)
                        {
                            // The disk number must be a positive integer without leading zeros,
                            // otherwise 7942 is thrown.
                            if (checkInt(lstSplitInfo.FirstOrDefault(), ref iDiskNumber) && iDiskNumber >= 1)
                            {
                                // check partition number and the suffix

                                int iPartition = 0;
                                List<string> strList = lstSplitInfo.Skip(1).FirstOrDefault().Split(',').ToList();
                                // A single entry may list at most 100 partitions. An empty item,
                                // as in 1[2,,3], throws 7939.
                                if (strList.Count > 100)
                                {
                                    throw new InternalOperationException(DpmWebErrorCode.ERR_PARTITIONCOUNT_ERROR);
                                }

                                foreach (string strPartition in strList)
                                {
                                    if (strPartition == string.Empty)
                                    {
                                        throw new InternalOperationException(DpmWebErrorCode.ERR_PARTITIONFROMAT_ERROR);
                                    }

                                    // A part containing the letter a must be the only part in its
                                    // entry, so 1[a] is accepted and 1[a,2] throws.
                                    if (strPartition.Contains("a") || strPartition.Contains("A"))
                                    {
                                        if (strList.Count > 1)
                                        {
                                            throw new InternalOperationException(DpmWebErrorCode.ERR_PARTITIONFROMAT_ERROR);
                                        }
                                    }

                                    if ((type == LibAPIScenarioType.Backup && checkPartition(strPartition, ref iPartition))
                                        || (type == LibAPIScenarioType.Restore && checkPartitionNumber(strPartition, ref iPartition)))
                                    {
                                        List<string> lstTemp;
                                        if (!diskNumber.TryGetValue(iDiskNumber, out lstTemp))
                                        {
                                            lstTemp = new List<string>();
                                        }

                                        // A partition number of 0 only arises from the
                                        // all-partitions form and is stored as "a". iPartition is
                                        // declared outside the loop, and this works only because
                                        // "a" cannot share an entry with other parts.
                                        lstTemp.Add(iPartition > 0 ? iPartition.ToString() : "a");
                                        diskNumber[iDiskNumber] = lstTemp;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                throw new InternalOperationException(DpmWebErrorCode.ERR_DISKNUMBER_ERROR);
                            }
                        }
                        else
                        {
                            throw new InternalOperationException(DpmWebErrorCode.ERR_DISKFORMAT_ERROR);
                        }
                    }
                    else
                    {
                        throw new InternalOperationException(DpmWebErrorCode.ERR_DISKFORMAT_ERROR);
                    }
                }
                else
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_DISKFORMAT_ERROR);
                }
            }

            return true;
        }

        /// <summary>
        /// Accepts exactly one hyphen, with a valid partition (1 to 1000, or a) before it and f or
        /// v, in either case, after it. Anything else throws 7939, so false is never returned.
        /// </summary>
        private bool checkPartition(string strPartition, ref int iPartitionNumber)
        {
            string[] strSplitPartitionInfo = strPartition.Split('-');
            if (strSplitPartitionInfo.Length == 2 && checkPartitionNumber(strSplitPartitionInfo[0], ref iPartitionNumber))
            {
                if (strSplitPartitionInfo[1].Equals("f", StringComparison.OrdinalIgnoreCase)
                    || strSplitPartitionInfo[1].Equals("v", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            throw new InternalOperationException(DpmWebErrorCode.ERR_PARTITIONFROMAT_ERROR);
        }

        private bool checkPartitionNumber(string strPartition, ref int iPartitionNumber)
        {
            // The letter a, in either case, is accepted without changing iPartitionNumber, so the
            // caller's earlier value remains.
            if (strPartition.Equals("a", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // Valid partition numbers are 1 to 1000 with no leading zeros. Anything else resets
            // the number to 0 and throws 7940.
            if (checkInt(strPartition, ref iPartitionNumber) && iPartitionNumber >= 1 && iPartitionNumber <= 1000)
            {
                return true;
            }
            else
            {
                iPartitionNumber = 0;
                throw new InternalOperationException(DpmWebErrorCode.ERR_PARTITIONNUMBER_ERROR);
            }
        }

        private bool checkRepeatPartition(Dictionary<int, List<string>> lst)
        {
            foreach (KeyValuePair<int, List<string>> item in lst)
            {
                // A disk whose collected partitions contain the same value twice throws 7941. For
                // example, 1[2] and 1[2] given as separate entries both add "2" to disk 1 and are
                // caught here.
                if (item.Value.Distinct().Count() < item.Value.Count())
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_MULTIiPARTITION_ERROR);
                }
            }

            return true;
        }

        private void checkRestoreDiskPartition(List<string> strFrom, List<string> strTo)
        {
            Dictionary<int, List<string>> fromNumber = new Dictionary<int, List<string>>();
            Dictionary<int, List<string>> toNumber = new Dictionary<int, List<string>>();
            checkDiskNumberFormat(strFrom, LibAPIScenarioType.Restore, ref fromNumber);
            checkDiskNumberFormat(strTo, LibAPIScenarioType.Restore, ref toNumber);
            // Only the target side is checked for repeated partitions, so the same source
            // partition may be listed more than once.
            checkRepeatPartition(toNumber);
            compareCount(strFrom, strTo);
        }

        /// <summary>
        /// Compares the from and to lists position by position. The lists must be the same length,
        /// each pair of entries must have the same number of parts, and a part that is "a" on one
        /// side must be "a" on the other. For example, 1[2,3] to 2[1,4] passes and 1[a] to 2[1]
        /// throws 7939. Indexing [1] after the split depends on checkDiskNumberFormat having
        /// already rejected malformed entries.
        /// </summary>
        private bool compareCount(List<string> lstFrom, List<string> lstTo)
        {
            string[] arrFrom = lstFrom.ToArray();
            string[] arrTo = lstTo.ToArray();

            if (arrFrom.Length == arrTo.Length)
            {
                for (int i = 0; i < arrFrom.Length; i++)
                {
                    string[] arrSplitFrom = arrFrom[i].Split("[]".ToCharArray());
                    string[] arrSplitTo = arrTo[i].Split("[]".ToCharArray());

                    string[] arrStrFrom = arrSplitFrom[1].Split(',');
                    string[] arrStrTo = arrSplitTo[1].Split(',');

                    if (arrStrFrom.Length != arrStrTo.Length)
                    {
                        throw new InternalOperationException(DpmWebErrorCode.ERR_PARTITIONFROMAT_ERROR);
                    }

                    int count = 0;
                    foreach (string strFrom in arrStrFrom)
                    {
                        if (strFrom.Equals("a", StringComparison.OrdinalIgnoreCase) && !arrStrTo[count].Equals("a", StringComparison.OrdinalIgnoreCase))
                        {
                            throw new InternalOperationException(DpmWebErrorCode.ERR_PARTITIONFROMAT_ERROR);
                        }
                        else if (!strFrom.Equals("a", StringComparison.OrdinalIgnoreCase) && arrStrTo[count].Equals("a", StringComparison.OrdinalIgnoreCase))
                        {
                            throw new InternalOperationException(DpmWebErrorCode.ERR_PARTITIONFROMAT_ERROR);
                        }

                        count++;
                    }
                }

                return true;
            }
            else
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_PARTITIONFROMAT_ERROR);
            }
        }

        private bool checkInt(string str, ref int result)
        {
            // Numbers with a leading zero such as 07 are refused. The single digit 0 still parses,
            // so callers apply their own lower bound.
            if (str.StartsWith("0") && str.Length > 1)
            {
                return false;
            }

            if (int.TryParse(str, out result))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Scenario execution method
        /// </summary>
        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // AddScenario receives the object Recv built and CheckScenarioData normalized.
            // _webResult is set only after AddScenario returns without throwing.
            DpmAPIManager.GetAPI(SessionID).Resource.AddScenario(_scenarioInfo);
            _webResult = (int)LibAPIRetCode.LAE_Success;
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Send method
        /// </summary>
        /// <param name="ConnTunnel">connection information</param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (ConnTunnel)
            {
                // The reply is a single int, written under the tunnel lock so it does not
                // interleave with other writes on the same connection.
                ConnTunnel.WriteInt(_webResult);
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
        #endregion //メソッド
    }
}
