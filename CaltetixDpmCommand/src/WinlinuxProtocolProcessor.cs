/*
 * Picks, for each management command, the processor that exchanges it with the server, and runs
 * that processor with audit logging around it. SendCommand is the single entry point. It rejects a
 * null command, asks GetCommandProcessor for a processor built around that same command object,
 * then calls Execute followed by LogSuccess. On any exception it calls LogFailure and rethrows the
 * original exception. No state is kept between calls: every call builds a fresh processor, and any
 * values the processor reads from the reply land on the caller's command object.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// Winlinux用Protocol処理クラス
    /// </summary>
    public class WinlinuxProtocolProcessor : IProtocolProcessor
    {
        /// <summary>
        /// コマンドの送信
        /// </summary>
        /// <param name="command">コマンド情報オブジェクト</param>
        public void SendCommand(ICommand command)
        {
            // ENTER and LEAVE bracket the method in the debug trace. The LEAVE line at the end is
            // written only when the command finished without an exception, so a trace showing
            // ENTER with no LEAVE marks a failed call.
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // A null command is stopped before any processor lookup, so GetCommandProcessor and
            // the processors never receive null from this path.
            if (command == null)
            {
                DpmLog.Trace.Warn(ResourceMessages.GetMessageFromResource(ResourceMessages.ICOMMAND_NULL));
                // The exception carries an error object, which supplies the code and text written
                // on the next warning line.
                InternalOperationException ex = new InternalOperationException(DpmWebErrorCode.ERR_INVALIDPARAMETER);
                // The code and the message are joined with the SPLITCOLON separator into one
                // warning line, so the trace shows both next to the null-command warning above.
                DpmLog.Trace.Warn(ex.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + ex.Error.Message);
                // The exception that was just logged is the one thrown, so the code in the trace
                // matches what the caller catches.
                throw ex;
            }

            // The processor holds the same command object rather than a copy, so any results it
            // reads back are seen by the caller. A command type with no branch in
            // GetCommandProcessor gets null here.
            ICommandProcessor proccessor = GetCommandProcessor(command);
            // Logs the runtime types of both the command and its processor, which shows in the
            // trace which branch of GetCommandProcessor was taken.
            DpmLog.Trace.InfoFormat("Command:{0}, Processor:{1}", command.GetType(), proccessor.GetType());

            // Execute and LogSuccess both sit inside this try. An exception thrown while writing
            // the success audit record is therefore handled as a failed command and also reaches
            // LogFailure.
            try
            {
                // Execute performs the request and reply exchange with the server, and it runs
                // exactly once per SendCommand call.
                proccessor.Execute();
                // LogSuccess runs only after Execute returned normally, so a success audit record
                // is never written for an exchange that threw.
                proccessor.LogSuccess();
            }
            catch (System.Exception ex)
            {
                // The failure audit write has its own try so that an error while logging cannot
                // replace the exception that stopped the command. The caller always receives that
                // first exception.
                try
                {
                    // LogFailure receives the exception that ended the command, which may come
                    // from Execute or from LogSuccess.
                    proccessor.LogFailure(ex);
                }
                catch
                {
                    // An exception from LogFailure is dropped here, and this trace warning is its
                    // only record.
                    DpmLog.Trace.Warn("Failed to write a j-sox event.");
                }
                // A bare throw rethrows the caught exception with its original stack trace, so the
                // caller sees where inside the processor the failure arose.
                throw;
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// コマンド処理クラス生成
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <returns>コマンド処理クラス</returns>
        private ICommandProcessor GetCommandProcessor(ICommand command)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Stays null unless one branch below matches. There is no final else, so an unknown
            // command type does not throw here; null is simply returned.
            ICommandProcessor processor = null;
            // Only commands derived from WinlinuxCommand enter the chain; any other ICommand
            // implementation skips every branch and gets null.
            if (command is WinlinuxCommand)
            {
                // Each test compares the command's exact runtime type with the type of a throwaway
                // instance built just for the comparison. Every listed command class therefore
                // needs a public parameterless constructor. A subclass of a listed command matches
                // no branch, not even its base class's. Since at most one branch can match, the
                // order of branches never changes the result; it only changes how many throwaway
                // instances are built before the match.
                if (command.GetType().Equals(new AddComputerCommand().GetType()))
                {
                    // The as cast cannot give null here because the exact type was just matched,
                    // so each processor gets the command typed as its own class. Adding a command
                    // means adding a branch like this one with its exact class and processor;
                    // without one, the command gets no processor.
                    processor = new AddComputerCommandProcessor(command as AddComputerCommand);
                }
                else if (command.GetType().Equals(new AddGroupDataCommand().GetType()))
                {
                    processor = new AddGroupDataCommandProcessor(command as AddGroupDataCommand);
                }
                else if (command.GetType().Equals(new AddLicenseCommand().GetType()))
                {
                    processor = new AddLicenseCommandProcessor(command as AddLicenseCommand);
                }
                else if (command.GetType().Equals(new AddScenarioInfoCommand().GetType()))
                {
                    processor = new AddScenarioInfoCommandProcessor(command as AddScenarioInfoCommand);
                }
                else if (command.GetType().Equals(new ChangeParafileInfoCommand().GetType()))
                {
                    processor = new ChangeParafileInfoCommandProcessor(command as ChangeParafileInfoCommand);
                }
                else if (command.GetType().Equals(new CheckAdminPasswordCommand().GetType()))
                {
                    processor = new CheckAdminPasswordCommandProcessor(command as CheckAdminPasswordCommand);
                }
                else if (command.GetType().Equals(new CheckConnectionStatusCommand().GetType()))
                {
                    processor = new CheckConnectionStatusCommandProcessor(command as CheckConnectionStatusCommand);
                }
                else if (command.GetType().Equals(new CheckTrialCommand().GetType()))
                {
                    processor = new CheckTrialCommandProcessor(command as CheckTrialCommand);
                }
                else if (command.GetType().Equals(new ClearStatusInfoCommand().GetType()))
                {
                    processor = new ClearStatusInfoCommandProcessor(command as ClearStatusInfoCommand);
                }
                else if (command.GetType().Equals(new ClearStatusInfoForComputerCommand().GetType()))
                {
                    processor = new ClearStatusInfoForComputerCommandProcessor(command as ClearStatusInfoForComputerCommand);
                }
                else if (command.GetType().Equals(new ConnectionCloseCommand().GetType()))
                {
                    // Closing the connection is dispatched like any other command, through its own
                    // processor and the same Execute and audit sequence in SendCommand.
                    processor = new ConnectionCloseCommandProcessor(command as ConnectionCloseCommand);
                }
                else if (command.GetType().Equals(new CreateFolderCommand().GetType()))
                {
                    processor = new CreateFolderCommandProcessor(command as CreateFolderCommand);
                }
                else if (command.GetType().Equals(new DeleteAdmServerLogCommand().GetType()))
                {
                    processor = new DeleteAdmServerLogCommandProcessor(command as DeleteAdmServerLogCommand);
                }
                else if (command.GetType().Equals(new DeleteAuResultLogCommand().GetType()))
                {
                    // The command class spells Au and its processor spells AU, so searching for
                    // one name will not find the other.
                    processor = new DeleteAUResultLogCommandProcessor(command as DeleteAuResultLogCommand);
                }
                else if (command.GetType().Equals(new DeleteComputerCommand().GetType()))
                {
                    processor = new DeleteComputerCommandProcessor(command as DeleteComputerCommand);
                }
                else if (command.GetType().Equals(new DeleteGroupCommand().GetType()))
                {
                    processor = new DeleteGroupCommandProcessor(command as DeleteGroupCommand);
                }
                else if (command.GetType().Equals(new DeleteLicenseCommand().GetType()))
                {
                    processor = new DeleteLicenseCommandProcessor(command as DeleteLicenseCommand);
                }
                else if (command.GetType().Equals(new DeleteScenarioInfoCommand().GetType()))
                {
                    processor = new DeleteScenarioInfoCommandProcessor(command as DeleteScenarioInfoCommand);
                }
                else if (command.GetType().Equals(new GetAdmServerLogCommand().GetType()))
                {
                    processor = new GetAdmServerLogCommandProcessor(command as GetAdmServerLogCommand);
                }
                else if (command.GetType().Equals(new GetAllComputerPropertyCommand().GetType()))
                {
                    processor = new GetAllComputerPropertyCommandProcessor(command as GetAllComputerPropertyCommand);
                }
                else if (command.GetType().Equals(new GetAllGroupNameCommand().GetType()))
                {
                    processor = new GetAllGroupNameCommandProcessor(command as GetAllGroupNameCommand);
                }
                else if (command.GetType().Equals(new GetAULogInfoCommand().GetType()))
                {
                    processor = new GetAULogInfoCommandProcessor(command as GetAULogInfoCommand);
                }
                else if (command.GetType().Equals(new GetAUOptionCommand().GetType()))
                {
                    processor = new GetAUOptionCommandProcessor(command as GetAUOptionCommand);
                }
                else if (command.GetType().Equals(new GetAUResultMaxNumCommand().GetType()))
                {
                    processor = new GetAUResultMaxNumCommandProcessor(command as GetAUResultMaxNumCommand);
                }
                else if (command.GetType().Equals(new GetAUTimeCommand().GetType()))
                {
                    processor = new GetAUTimeCommandProcessor(command as GetAUTimeCommand);
                }
                else if (command.GetType().Equals(new GetBackupRestoreProgressInfoCommand().GetType()))
                {
                    processor = new GetBackupRestoreProgressInfoCommandProcessor(command as GetBackupRestoreProgressInfoCommand);
                }
                else if (command.GetType().Equals(new GetClientPackageListCommand().GetType()))
                {
                    processor = new GetClientPackageListCommandProcessor(command as GetClientPackageListCommand);
                }
                else if (command.GetType().Equals(new GetDirectCMPOfCMPGrpCommand().GetType()))
                {
                    // Branches are not sorted by name; GetDirectCMPOfCMPGrpCommand sits among the
                    // GetComputer branches, so search the whole chain before adding a branch to
                    // avoid a second, unreachable test for the same type.
                    processor = new GetDirectCMPOfCMPGrpCommandProcessor(command as GetDirectCMPOfCMPGrpCommand);
                }
                else if (command.GetType().Equals(new GetComputerFromNewGroupCommand().GetType()))
                {
                    processor = new GetComputerFromNewGroupCommandProcessor(command as GetComputerFromNewGroupCommand);
                }
                else if (command.GetType().Equals(new GetComputerNameFromScenarioCommand().GetType()))
                {
                    processor = new GetComputerNameFromScenarioCommandProcessor(command as GetComputerNameFromScenarioCommand);
                }
                else if (command.GetType().Equals(new GetDefaultScenarioInfoCommand().GetType()))
                {
                    processor = new GetDefaultScenarioInfoCommandProcessor(command as GetDefaultScenarioInfoCommand);
                }
                else if (command.GetType().Equals(new GetDetailCommand().GetType()))
                {
                    processor = new GetDetailCommandProcessor(command as GetDetailCommand);
                }
                else if (command.GetType().Equals(new GetDownloadOptionCommand().GetType()))
                {
                    processor = new GetDownloadOptionCommandProcessor(command as GetDownloadOptionCommand);
                }
                else if (command.GetType().Equals(new GetForwardPollingCommand().GetType()))
                {
                    processor = new GetForwardPollingCommandProcessor(command as GetForwardPollingCommand);
                }
                else if (command.GetType().Equals(new GetGroupCommand().GetType()))
                {
                    processor = new GetGroupCommandProcessor(command as GetGroupCommand);
                }
                else if (command.GetType().Equals(new GetGuardParameterCommand().GetType()))
                {
                    processor = new GetGuardParameterCommandProcessor(command as GetGuardParameterCommand);
                }
                else if (command.GetType().Equals(new GetLanguageCommand().GetType()))
                {
                    processor = new GetLanguageCommandProcessor(command as GetLanguageCommand);
                }
                else if (command.GetType().Equals(new GetDetailSetCommand().GetType()))
                {
                    // The Get and Set branches for the DetailSet commands are far apart in the
                    // chain, each paired with a processor of the same stem.
                    processor = new GetDetailSetCommandProcessor(command as GetDetailSetCommand);
                }
                else if (command.GetType().Equals(new GetOSCommand().GetType()))
                {
                    processor = new GetOSCommandProcessor(command as GetOSCommand);
                }
                else if (command.GetType().Equals(new GetPackageInstallStatusCommand().GetType()))
                {
                    processor = new GetPackageInstallStatusCommandProcessor(command as GetPackageInstallStatusCommand);
                }
                else if (command.GetType().Equals(new GetRegisterLicenseCommand().GetType()))
                {
                    processor = new GetRegisterLicenseCommandProcessor(command as GetRegisterLicenseCommand);
                }
                else if (command.GetType().Equals(new GetScenarioInfoByArchCommand().GetType()))
                {
                    processor = new GetScenarioInfoByArchCommandProcessor(command as GetScenarioInfoByArchCommand);
                }
                else if (command.GetType().Equals(new GetScenarioInfoCommand().GetType()))
                {
                    processor = new GetScenarioInfoCommandProcessor(command as GetScenarioInfoCommand);
                }
                else if (command.GetType().Equals(new GetScenarioNameForBackupRestoreCommand().GetType()))
                {
                    processor = new GetScenarioNameForBackupRestoreCommandProcessor(command as GetScenarioNameForBackupRestoreCommand);
                }
                else if (command.GetType().Equals(new GetScenarioProgressInfoCommand().GetType()))
                {
                    processor = new GetScenarioProgressInfoCommandProcessor(command as GetScenarioProgressInfoCommand);
                }
                else if (command.GetType().Equals(new GetShareFileCommand().GetType()))
                {
                    processor = new GetShareFileCommandProcessor(command as GetShareFileCommand);
                }
                else if (command.GetType().Equals(new GetShareFolderCommand().GetType()))
                {
                    processor = new GetShareFolderCommandProcessor(command as GetShareFolderCommand);
                }
                else if (command.GetType().Equals(new GetTargetInfoCommand().GetType()))
                {
                    processor = new GetTargetInfoCommandProcessor(command as GetTargetInfoCommand);
                }
                else if (command.GetType().Equals(new LockCommand().GetType()))
                {
                    processor = new LockCommandProcessor(command as LockCommand);
                }
                else if (command.GetType().Equals(new PowerOffCommand().GetType()))
                {
                    processor = new PowerOffCommandProcessor(command as PowerOffCommand);
                }
                else if (command.GetType().Equals(new PowerOnCommand().GetType()))
                {
                    processor = new PowerOnCommandProcessor(command as PowerOnCommand);
                }
                else if (command.GetType().Equals(new RebootCommand().GetType()))
                {
                    processor = new RebootCommandProcessor(command as RebootCommand);
                }
                else if (command.GetType().Equals(new SetAUOptionCommand().GetType()))
                {
                    processor = new SetAUOptionCommandProcessor(command as SetAUOptionCommand);
                }
                else if (command.GetType().Equals(new SetAUResultMaxNumCommand().GetType()))
                {
                    processor = new SetAUResultMaxNumCommandProcessor(command as SetAUResultMaxNumCommand);
                }
                else if (command.GetType().Equals(new SetAUTimeCommand().GetType()))
                {
                    processor = new SetAUTimeCommandProcessor(command as SetAUTimeCommand);
                }
                else if (command.GetType().Equals(new SetDownloadOptionCommand().GetType()))
                {
                    processor = new SetDownloadOptionCommandProcessor(command as SetDownloadOptionCommand);
                }
                else if (command.GetType().Equals(new SetGuardParameterCommand().GetType()))
                {
                    processor = new SetGuardParameterCommandProcessor(command as SetGuardParameterCommand);
                }
                else if (command.GetType().Equals(new SetDetailSetCommand().GetType()))
                {
                    processor = new SetDetailSetCommandProcessor(command as SetDetailSetCommand);
                }
                else if (command.GetType().Equals(new SetPrepInfoCommand().GetType()))
                {
                    // The Windows and Linux preparation commands use separate classes and
                    // processors. Exact type matching keeps the two branches apart even if one
                    // class derives from the other.
                    processor = new SetPrepInfoCommandProcessor(command as SetPrepInfoCommand);
                }
                else if (command.GetType().Equals(new SetPrepInfoLinuxCommand().GetType()))
                {
                    processor = new SetPrepInfoLinuxCommandProcessor(command as SetPrepInfoLinuxCommand);
                }
                else if (command.GetType().Equals(new StartForwardPollingCommand().GetType()))
                {
                    processor = new StartForwardPollingCommandProcessor(command as StartForwardPollingCommand);
                }
                else if (command.GetType().Equals(new StartScenarioCommand().GetType()))
                {
                    processor = new StartScenarioCommandProcessor(command as StartScenarioCommand);
                }
                else if (command.GetType().Equals(new StartScenarioForBackupRestoreCommand().GetType()))
                {
                    // The backup and restore start and stop commands have processors separate from
                    // StartScenarioCommand and StopScenarioCommand. A command must be created as
                    // the backup and restore class itself to reach these branches.
                    processor = new StartScenarioForBackupRestoreCommandProcessor(command as StartScenarioForBackupRestoreCommand);
                }
                else if (command.GetType().Equals(new StopForwardPollingCommand().GetType()))
                {
                    processor = new StopForwardPollingCommandProcessor(command as StopForwardPollingCommand);
                }
                else if (command.GetType().Equals(new StopScenarioCommand().GetType()))
                {
                    processor = new StopScenarioCommandProcessor(command as StopScenarioCommand);
                }
                else if (command.GetType().Equals(new StopScenarioForBackupRestoreCommand().GetType()))
                {
                    processor = new StopScenarioForBackupRestoreCommandProcessor(command as StopScenarioForBackupRestoreCommand);
                }
                else if (command.GetType().Equals(new UnLockCommand().GetType()))
                {
                    processor = new UnLockCommandProcessor(command as UnLockCommand);
                }
                else if (command.GetType().Equals(new UpdateComputerNameCommand().GetType()))
                {
                    processor = new UpdateComputerNameCommandProcessor(command as UpdateComputerNameCommand);
                }
                else if (command.GetType().Equals(new UpdateGroupCommand().GetType()))
                {
                    processor = new UpdateGroupCommandProcessor(command as UpdateGroupCommand);
                }
                else if (command.GetType().Equals(new UpdateScenarioAssignmentCommand().GetType()))
                {
                    processor = new UpdateScenarioAssignmentCommandProcessor(command as UpdateScenarioAssignmentCommand);
                }
                else if (command.GetType().Equals(new UpdateScenarioInfoCommand().GetType()))
                {
                    processor = new UpdateScenarioInfoCommandProcessor(command as UpdateScenarioInfoCommand);
                }
                else if (command.GetType().Equals(new GetDirectGrpOfCMPGrpCommand().GetType()))
                {
                    // From this branch through SetNetInfoForCMPCommand, the processor class names
                    // drop the word Command (GetDirectGrpOfCMPGrpProcessor,
                    // SetNetInfoForGrpProcessor and so on), which matters when looking up the
                    // processor for a command.
                    processor = new GetDirectGrpOfCMPGrpProcessor(command as GetDirectGrpOfCMPGrpCommand);
                }
                else if (command.GetType().Equals(new SetNetInfoForGrpCommand().GetType()))
                {
                    processor = new SetNetInfoForGrpProcessor(command as SetNetInfoForGrpCommand);
                }
                else if (command.GetType().Equals(new GetKernelInfoListCommand().GetType()))
                {
                    processor = new GetKernelInfoListProcessor(command as GetKernelInfoListCommand);
                }
                else if (command.GetType().Equals(new SnrAssignUpdateForGrpCommand().GetType()))
                {
                    processor = new SnrAssignUpdateForGrpProcessor(command as SnrAssignUpdateForGrpCommand);
                }
                else if (command.GetType().Equals(new PowerOffForGrpCommand().GetType()))
                {
                    // Group power commands have their own command classes and processors, separate
                    // from the single-computer PowerOffCommand and PowerOnCommand branches above.
                    processor = new PowerOffForGrpProcessor(command as PowerOffForGrpCommand);
                }
                else if (command.GetType().Equals(new PowerOnForGrpCommand().GetType()))
                {
                    processor = new PowerOnForGrpProcessor(command as PowerOnForGrpCommand);
                }
                else if (command.GetType().Equals(new SnrExecForGrpCommand().GetType()))
                {
                    processor = new SnrExecForGrpProcessor(command as SnrExecForGrpCommand);
                }
                else if (command.GetType().Equals(new SnrStopForGrpCommand().GetType()))
                {
                    processor = new SnrStopForGrpProcessor(command as SnrStopForGrpCommand);
                }
                else if (command.GetType().Equals(new AUTimeSetForGrpCommand().GetType()))
                {
                    processor = new AUTimeSetForGrpProcessor(command as AUTimeSetForGrpCommand);
                }
                else if (command.GetType().Equals(new GetNewCMPCountCommand().GetType()))
                {
                    processor = new GetNewCMPCountProcessor(command as GetNewCMPCountCommand);
                }
                else if (command.GetType().Equals(new SetNetInfoForCMPCommand().GetType()))
                {
                    processor = new SetNetInfoForCMPProcessor(command as SetNetInfoForCMPCommand);
                }
                else if (command.GetType().Equals(new GetDirectGroupOfScenarioGroupCommand().GetType()))
                {
                    // That processor sends the scenario group id as an integer and fills
                    // RecScenarioGoupList on this same command from the reply.
                    processor = new GetDirectGroupOfScenarioGroupCommandProcessor(command as GetDirectGroupOfScenarioGroupCommand);
                }
                else if (command.GetType().Equals(new GetDirectScenarioOfScenarioGroupCommand().GetType()))
                {
                    processor = new GetDirectScenarioOfScenarioGroupCommandProcessor(command as GetDirectScenarioOfScenarioGroupCommand);
                }
                else if (command.GetType().Equals(new AddScenarioGroupCommand().GetType()))
                {
                    // That processor sends the new group's name followed by the parent group id,
                    // and it reads back only the base reply status.
                    processor = new AddScenarioGroupCommandProcessor(command as AddScenarioGroupCommand);
                }
                else if (command.GetType().Equals(new UpdateScenarioGroupCommand().GetType()))
                {
                    processor = new UpdateScenarioGroupCommandProcessor(command as UpdateScenarioGroupCommand);
                }
                else if (command.GetType().Equals(new DeleteScenarioGroupCommand().GetType()))
                {
                    processor = new DeleteScenarioGroupCommandProcessor(command as DeleteScenarioGroupCommand);
                }
                else if (command.GetType().Equals(new MoveComputerCommand().GetType()))
                {
                    processor = new MoveComputerCommandProcessor(command as MoveComputerCommand);
                }
                else if (command.GetType().Equals(new MoveScenarioCommand().GetType()))
                {
                    processor = new MoveScenarioCommandProcessor(command as MoveScenarioCommand);
                }
                else if (command.GetType().Equals(new GetImageListCommand().GetType()))
                {
                    processor = new GetImageListCommandProcessor(command as GetImageListCommand);
                }
                else if (command.GetType().Equals(new GetImageDetailCommand().GetType()))
                {
                    processor = new GetImageDetailCommandProcessor(command as GetImageDetailCommand);
                }

                else if (command.GetType().Equals(new GetResourceSummaryCommand().GetType()))
                {
                    // Blank lines between these branches do not break the chain: each else still
                    // binds to the preceding if, so only one processor can ever be assigned.
                    processor = new GetResourceSummaryCommandProcessor(command as GetResourceSummaryCommand);
                }

                else if (command.GetType().Equals(new CheckScenarioStatusCommand().GetType()))
                {
                    processor = new CheckScenarioStatusCommandProcessor(command as CheckScenarioStatusCommand);
                }

                else if (command.GetType().Equals(new GetScenarioExecuteErrorDetailCommand().GetType()))
                {
                    processor = new GetScenarioExecuteErrorDetailCommandProcessor(command as GetScenarioExecuteErrorDetailCommand);
                }

                else if (command.GetType().Equals(new GetAllGroupInfoCommand().GetType()))
                {
                    processor = new GetAllGroupInfoCommandProcessor(command as GetAllGroupInfoCommand);
                }

                else if (command.GetType().Equals(new GetNetInfoOfCMPCommand().GetType()))
                {
                    processor = new GetNetInfoOfCMPCommandProcessor(command as GetNetInfoOfCMPCommand);
                }

                else if (command.GetType().Equals(new GetScenarioStatusCommand().GetType()))
                {
                    processor = new GetScenarioStatusCommandProcessor(command as GetScenarioStatusCommand);
                }

                else if (command.GetType().Equals(new DeleteTgtSpecInfoCommand().GetType()))
                {
                    processor = new DeleteTgtSpecInfoCommandProcessor(command as DeleteTgtSpecInfoCommand);
                }

                else if (command.GetType().Equals(new GetComputerInfoFromScenarioCommand().GetType()))
                {
                    processor = new GetComputerInfoFromScenarioCommandProcessor(command as GetComputerInfoFromScenarioCommand);
                }
                else if (command.GetType().Equals(new MoveGroupCommand().GetType()))
                {
                    processor = new MoveGroupCommandProcessor(command as MoveGroupCommand);
                }
                else if (command.GetType().Equals(new RenameGroupCommand().GetType()))
                {
                    processor = new RenameGroupCommandProcessor(command as RenameGroupCommand);
                }
                else if (command.GetType().Equals(new PrepFileCopyCommand().GetType()))
                {
                    processor = new PrepFileCopyCommandProcessor(command as PrepFileCopyCommand);
                }
                else if (command.GetType().Equals(new DeleteNewComputerGroupCommand().GetType()))
                {
                    // This processor name also lacks the word Command, unlike most processors
                    // around it.
                    processor = new DeleteNewComputerGroupProcessor(command as DeleteNewComputerGroupCommand);
                }
                else if (command.GetType().Equals(new ExecFileSystemCommand().GetType()))
                {
                    processor = new ExecFileSystemCommandProcessor(command as ExecFileSystemCommand);
                }
                else if (command.GetType().Equals(new GetFileListCommand().GetType()))
                {
                    processor = new GetFileListCommandProcessor(command as GetFileListCommand);
                }
                else if (command.GetType().Equals(new GetHWInfoCommand().GetType()))
                {
                    processor = new GetHWInfoCommandProcessor(command as GetHWInfoCommand);
                }
                else if (command.GetType().Equals(new GetFileLogCommand().GetType()))
                {
                    processor = new GetFileLogCommandProcessor(command as GetFileLogCommand);
                }
                else if (command.GetType().Equals(new GetDiskViewerInfoCommand().GetType()))
                {
                    processor = new GetDiskViewerInfoCommandProcessor(command as GetDiskViewerInfoCommand);
                }
                else if (command.GetType().Equals(new GetSNROfCMPGrpCommand().GetType()))
                {
                    processor = new GetSNROfCMPGrpCommandProcessor(command as GetSNROfCMPGrpCommand);
                }
                else if (command.GetType().Equals(new AutoUpdateNotifyCommand().GetType()))
                {
                    processor = new AutoUpdateNotifyCommandProcessor(command as AutoUpdateNotifyCommand);
                }
                else if (command.GetType().Equals(new CreateImageCommand().GetType()))
                {
                    processor = new CreateImageCommandProcessor(command as CreateImageCommand);
                }
                else if (command.GetType().Equals(new UpdateComputerKeyInforCommand().GetType()))
                {
                    processor = new UpdateComputerKeyInforCommandProcessor(command as UpdateComputerKeyInforCommand);
                }
                else if (command.GetType().Equals(new GetPackageExecuteResultListCommand().GetType()))
                {
                    processor = new GetPackageExecuteResultListCommandProcessor(command as GetPackageExecuteResultListCommand);
                }
                else if (command.GetType().Equals(new GetPackageExecuteResultDetailCommand().GetType()))
                {
                    processor = new GetPackageExecuteResultDetailCommandProcessor(command as GetPackageExecuteResultDetailCommand);
                }
                else if (command.GetType().Equals(new GetPackageListCommand().GetType()))
                {
                    processor = new GetPackageListCommandProcessor(command as GetPackageListCommand);
                }
                else if (command.GetType().Equals(new SetPlaceDHCPCommand().GetType()))
                {
                    processor = new SetPlaceDHCPCommandProcessor(command as SetPlaceDHCPCommand);
                }
                else if (command.GetType().Equals(new ChangeAdmPasswordCommand().GetType()))
                {
                    processor = new ChangeAdmPasswordCommandProcessor(command as ChangeAdmPasswordCommand);
                }
                else if (command.GetType().Equals(new ICMBPowerOffCommand().GetType()))
                {
                    processor = new ICMBPowerOffCommandProcessor(command as ICMBPowerOffCommand);
                }
                else if (command.GetType().Equals(new SetAllClientPasswordCommand().GetType()))
                {
                    // Last branch of the chain: a WinlinuxCommand whose exact type appears in none
                    // of the tests leaves processor null.
                    processor = new SetAllClientPasswordCommandProcessor(command as SetAllClientPasswordCommand);
                }
            }
            // LEAVE is logged whether or not a processor was found, so this trace line alone does
            // not show a miss; the Processor type in SendCommand's info line does.
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // Returns a new processor on every call; processors are never cached or shared between
            // commands.
            return processor;
        }
    }
}
