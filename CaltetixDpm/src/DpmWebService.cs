/*
 * Implements the service facade that the web console calls. Nearly every public method builds one
 * Business-layer operation object from its arguments, runs it with Work against this instance's
 * APIContext, and casts the operation's Result to the declared return type. The only per-instance
 * state is that context, which carries the session id, user name, user kind, web-console flag and
 * update-lock flag. The auth manager, the initialization flag and the lock object are static and
 * shared by all instances, and DataManager.Data holds process-wide cached server data. Initialize
 * must run before the account and logon methods, because they call the static auth manager that
 * Initialize creates.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Business;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using log4net;
using System.Data;
using System.Net.Sockets;
using System.Web;

namespace Caltetix.Dpm
{
    internal partial class DpmWebService : IDpmAPI, IAuthOperation, ILicenseOperation, IResourceOperation, IDeployOperation, IPackageOperation, IRMOperation, IPollingOperation, IAutoUpdate, IDpmSettingOperation, IPowerOperation
    {

        #region Fields

        /// <summary>
        /// Per-instance call context passed to every operation's Work. The logon methods write the
        /// user name, user kind and web-console flag into it, and its IsGetLock reports whether
        /// this session holds the update privilege.
        /// </summary>
        private APIContext _context;

        /// <summary>
        /// Shared by every instance. Initialize creates it and UnInitialize sets it to null, so
        /// account and logon methods called outside that window have no manager to call.
        /// </summary>
        private static AuthManager _authManager;

        /// <summary>
        /// Records whether Initialize has completed. It is read and written only under _lockObj, so
        /// each initialize or uninitialize transition runs its server work once.
        /// </summary>
        private static bool _isInitialized;

        /// <summary>
        /// Static lock shared by all instances. It serializes initialization, logon, logoff, the
        /// cached guard-parameter read and the socket-error snapshot across sessions.
        /// </summary>
        private static object _lockObj = new Object();

        #endregion

        #region DpmWebServiceApis

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id"></param>
        public DpmWebService(String id)
        {
            // Each instance gets its own context built from the given id. LogOn and LogOnAgain
            // pass this id to the auth manager as the session identifier.
            _context = new APIContext(id);
        }

        #region Common
        /// <summary>
        /// Initialize Dpm API.
        /// </summary>
        public void Initialize()
        {
            DpmLog.Trace.Info("Enter: Initialize");
            // The check and the initialization run together under the static lock, so two sessions
            // initializing at once cause only one InitializeOperation.
            lock (_lockObj)
            {
                if (!_isInitialized)
                {
                    // If Work throws, the flag stays false and no auth manager is created, so a
                    // later Initialize starts over.
                    InitializeOperation operation = new InitializeOperation();
                    operation.Work(this._context);
                    _authManager = new AuthManager();
                    _isInitialized = true;
                }
            }
            DpmLog.Trace.Info("Exit : Initialize");

        }

        /// <summary>
        /// UnInitialize Dpm API.
        /// </summary>
        public void UnInitialize()
        {
            DpmLog.Trace.Info("Enter: UnInitialize");
            // Does nothing unless Initialize has completed; a second call finds the flag false and
            // skips all server work.
            lock (_lockObj)
            {
                if (_isInitialized)
                {
                    // The held lock id is released before the uninitialize operation runs and
                    // before ClearAll, while DataManager still holds that id.
                    ReleaseUpdatePrivilegeOperation releaseOperation = new ReleaseUpdatePrivilegeOperation(DataManager.Data.LockedId);
                    releaseOperation.Work(this._context);

                    UnInitializeOperation operation = new UnInitializeOperation();
                    operation.Work(this._context);
                    // Cached data, the auth manager and the flag are reset only after both
                    // operations return. If either throws, the service stays marked as initialized
                    // and the auth manager remains.
                    DataManager.Data.ClearAll();
                    _authManager = null;
                    _isInitialized = false;
                }
            }
            DpmLog.Trace.Info("Exit : UnInitialize");
        }

        /// <summary>
        /// 接続中のDPMサーバーの情報を取得する
        /// </summary>
        /// <returns>IDpmManagerInfoのインターフェイス</returns>
        public IDpmManagerInfo ActiveDpmServer
        {
            get
            {
                // Returns the cached manager information from DataManager; no operation runs.
                return DataManager.Data.Manager;
            }
        }

        /// <summary>
        /// Get and set environment information for api
        /// </summary>
        public EnvironmentInfo Environment
        {
            // The getter reads the cached value without taking the static lock.
            get { return DataManager.Data.Environment; }
            set
            {
                // A null assignment is ignored, so this setter can replace the cached environment
                // but never clear it.
                if (value != null)
                {
                    DataManager.Data.Environment = value;
                }
            }
        }

        /// <summary>
        /// Get auth operation interface.
        /// </summary>
        public IAuthOperation Auth
        {
            // This property and the ones below return this same instance viewed through one of its
            // interfaces. No separate objects exist, so every interface view shares this
            // instance's context.
            get { return (IAuthOperation)this; }
        }

        /// <summary>
        /// Get license operation interface.
        /// </summary>
        public ILicenseOperation License
        {
            get { return this; }
        }

        /// <summary>
        /// Get resource operation interface.
        /// </summary>
        public IResourceOperation Resource
        {
            get { return this; }
        }

        /// <summary>
        /// Get deploy operation interface.
        /// </summary>
        public IDeployOperation Execute
        {
            get { return this; }
        }

        /// <summary>
        /// Get package operation interface.
        /// </summary>
        public IPackageOperation Package
        {
            get { return this; }
        }

        /// <summary>
        /// Get remote control opearation interface.
        /// </summary>
        public IRMOperation Remote
        {
            get { return this; }
        }

        /// <summary>
        /// Get polling operation interface.
        /// </summary>
        public IPollingOperation Polling
        {
            get { return this; }
        }

        /// <summary>
        /// Get auto update operation interface.
        /// </summary>
        public IAutoUpdate AutoUpdate
        {
            get { return this; }
        }
        /// <summary>
        /// Like its neighbours, it returns this instance, here exposed as the setting-operation
        /// interface.
        /// </summary>
        public IDpmSettingOperation DpmSetting
        {
            get { return this; }
        }

        /// <summary>
        /// Get power operation interface.
        /// </summary>
        public IPowerOperation Power
        {
            get { return this; }
        }

        /// <summary>
        /// Check trial is over or not.
        /// 0 : over,
        /// 1 : not
        /// </summary>
        public int CheckTrial()
        {
            // The null check comes before the unboxing to int. A null Result therefore raises
            // InternalOperationException.ResultCanotBeNull instead of failing inside the cast.
            Operation operation = new CheckTrialOperation();
            operation.Work(this._context);
            if (operation.Result == null)
            {
                throw InternalOperationException.ResultCanotBeNull;
            }
            return (int)operation.Result;
        }

        /// <summary>
        /// Get Update privilege.
        /// </summary>
        public bool GetUpdatePrivilege()
        {
            // An id already stored in DataManager skips the operation: the method only logs and
            // reports this session's IsGetLock.
            if (!string.IsNullOrEmpty(DataManager.Data.LockedId))
            {
                DpmLog.Trace.DebugFormat("Get UpdatePrivilege {0} at {1}.", DataManager.Data.LockedId, this._context.Id);

                // The lock ID is shared by every session of this process (one connection), so an ID
                // already held counts as held for this session too.
                return _context.IsGetLock;
            }

            // With no lock id stored yet, the privilege is requested. A Result that is not a
            // string stores null, which IsNullOrEmpty treats as absent, so the next call requests
            // again.
            GetUpdatePrivilegeOperation operation = new GetUpdatePrivilegeOperation();
            operation.Work(this._context);
            DataManager.Data.LockedId = operation.Result as string;

            DpmLog.Trace.DebugFormat("Get UpdatePrivilege {0} at {1}.", DataManager.Data.LockedId, this._context.Id);
            // The return value is the context's IsGetLock, not whether an id was stored.
            return _context.IsGetLock;
        }

        /// <summary>
        /// Release Update privilege.
        /// </summary>
        public void ReleaseUpdatePrivilege()
        {
            // Passes whatever id DataManager holds, which may be null or empty if the privilege
            // was never obtained. LogOff calls this method, while UnInitialize builds the same
            // operation directly.
            ReleaseUpdatePrivilegeOperation operation = new ReleaseUpdatePrivilegeOperation(DataManager.Data.LockedId);
            operation.Work(this._context);
        }

        /// <summary>
        /// 管理者パスワードを確認する
        /// </summary>
        /// <param name="password">管理者のパスワード</param>
        public void CheckAdminPassword(string password)
        {
            // The built-in user is looked up through GetAccount, so that method's permission check
            // and audit logging apply here too. A web-console caller without AllUser permission
            // gets ERR_NOAUTHORITY from that lookup, not ERR_ACCOUNT_AUTHORITY.
            IAccountInfo account = GetAccount(GetBuiltinUserName());

            // A missing account and a wrong password give the same error. The comparison is an
            // exact, case-sensitive string equality.
            if ((account == null) || (account.Password != password))
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_ACCOUNT_AUTHORITY);
            }
        }

        /// <summary>
        /// 管理者のパスワードを変更する
        /// </summary>
        /// <param name="oldPassword">旧管理者のパスワード</param>
        /// <param name="newPassword">新管理者のパスワード</param>
        public void ChangeAdmPassword(string oldPassword, string newPassword)
        {
            // Both passwords go to the operation as given; this method adds no check of its own
            // before Work.
            ChangeAdmPasswordOperation operation = new ChangeAdmPasswordOperation(oldPassword, newPassword);
            operation.Work(this._context);
        }

        /// <summary>
        /// 登録されているすべてのOS情報を返す
        /// </summary>
        public OsType[] GetOS()
        {
            Operation operation = new GetOSOperation();
            operation.Work(this._context);

            // The as-cast gives null if Result is not an OsType array. Most getters below use this
            // same cast-to-return pattern, so a caller sees null rather than an exception on a
            // type mismatch.
            return operation.Result as OsType[];
        }

        /// <summary>
        /// 登録されているすべて言語情報を返す
        /// </summary>
        public LanguageType[] GetLanguage()
        {
            Operation operation = new GetLanguageOperation();
            operation.Work(this._context);

            return operation.Result as LanguageType[];
        }

        /// <summary>
        /// API library version.
        /// </summary>
        public int Version
        {
            // A fixed constant returned without running any operation.
            get { return 0x0602; }
        }

        /// <summary>
        /// Get occurred socket error.
        /// </summary>
        public SocketErrorOccursInfo GetOccuredSocketError()
        {
            // Builds a new snapshot on every call. OccuredSockError is always false here, whatever
            // CheckConnectionStatus stored in DataManager, and UpdateMode copies this session's
            // IsGetLock.
            lock (_lockObj)
            {
                SocketErrorOccursInfo info;
                info = new SocketErrorOccursInfo();
                info.OccuredSockError = false;
                info.UpdateMode = this._context.IsGetLock;
                return info;
            }
        }

        /// <summary>
        /// Get all information of the DPM server.
        /// </summary>
        public DpmServerAllInfo GetAllInfo()
        {
            GetAllInfoOperation operation = new GetAllInfoOperation();
            operation.Work(this._context);

            // Returns the operation's Result as DpmServerAllInfo, or null if it is another type.
            return operation.Result as DpmServerAllInfo;
        }

        #endregion

        #region CreateImageData

        /// <summary>
        /// イメージ データ 作成処理
        /// </summary>
        /// <param name="CreateType">作成イメージデータの種類</param>
        /// <param name="Data">作成に使用する情報</param>
        /// <returns>失敗：InternalOperationException</returns>
        public void CreatImageData(CreateType CreateType, object Data)
        {
            // Data is passed on untyped. Its expected shape depends on CreateType, and this method
            // does not inspect it; failures surface as exceptions from Work.
            Operation operation = new CreateImageOperation(CreateType, Data);
            operation.Work(this._context);
        }
        #endregion

        #region DpmView

        /// <summary>
        /// 配信対象のパラメータパッケージ一覧を取得する
        /// </summary>
        /// <param name="supportOS">表示対象OSファミリー</param>
        /// <param name="supportLanguage">表示対象言語</param>
        /// <returns>失敗：InternalOperationException</returns>
        public PackageInfo[] GetPackageList(string supportOS, string supportLanguage)
        {
            Operation operation = new GetPackageListOperation(supportOS, supportLanguage);
            operation.Work(this._context);
            // The OS and language filters are forwarded as strings without validation here.
            return operation.Result as PackageInfo[];
        }

        /// <summary>
        /// パッケージの導入状態を取得する
        /// </summary>
        /// <param name="packageId">配信スケジュールのID</param>
        /// <param name="type">表示を絞る際1以降、未指定の場合は0</param>
        /// <param name="items">要求件数</param>
        /// <param name="begin">要求番号</param>
        /// <returns>失敗：InternalOperationException</returns>
        public PackageClientList GetPackageInstallStatus(string packageId, int type, int items, int begin, int sortKey)
        {
            // packageId, type, items, begin and sortKey are forwarded unchanged. This method does
            // no paging or range checks itself.
            Operation operation = new GetPackageInstallStatusOperation(packageId, type, items, begin, sortKey);
            operation.Work(this._context);

            return operation.Result as PackageClientList;
        }

        /// <summary>
        /// CMP単位に配布済みのパッケージ情報を取得する
        /// </summary>
        /// <param name="computer">CMP識別子</param>
        /// <returns>失敗：InternalOperationException</returns>
        public ClientPackageInfo[] GetClientPackageList(ComputerIdentifier computer)
        {
            Operation operation = new GetClientPackageListOperation(computer);
            operation.Work(this._context);

            return operation.Result as ClientPackageInfo[];

        }

        /// <summary>
        /// パッケージ実行結果一覧を取得する
        /// </summary>
        /// <param name="actionType">取得するパッケージ実行結果の種類</param>
        /// <param name="sortKey">表示情報毎のソートキー</param>
        /// <param name="iRequestItems">要求要素数</param>
        /// <param name="iBeginNum">取得ベースから数えて要求する開始番号</param>
        /// <param name="search_PackageType">検索パッケージ種別</param>
        /// <param name="search_PackageName">検索パッケージ名</param>
        /// <param name="search_MacAddress">検索MAC アドレス</param>
        /// <param name="search_StartDate">検索実行日時期間(開始日)</param>
        /// <param name="search_EndDate">検索実行日時期間(終了日)</param>
        /// <returns>失敗：InternalOperationException</returns>
        public PackageExeResultListInfo GetPackageExecuteResultList(int actionType, int sortKey, int iRequestItems, int iBeginNum,
                                                                        int search_PackageType, string search_PackageName, string search_MacAddress,
                                                                        string search_StartDate, string search_EndDate)
        {
            Operation operation;
            // The caller's PackageKind code is translated into the ProgramType code the operation
            // searches on. Any value not matched below is forwarded as it is.
            int temp_search_PackageType = search_PackageType;

            // Example: a search for PackageKind.Deploy_Win is sent as ProgramType.Imaging_Win,
            // Restore_Win as ProgramType.Restore_Win, and RestoreCrossOSPack_Win as
            // ProgramType.RestorePreparation.
            if (search_PackageType == (int)PackageKind.Deploy_Win)
            {
                temp_search_PackageType = (int)ProgramType.Imaging_Win;
            }
            else if (search_PackageType == (int)PackageKind.Restore_Win)
            {
                temp_search_PackageType = (int)ProgramType.Restore_Win;
            }
            else if (search_PackageType == (int)PackageKind.RestoreCrossOSPack_Win)
            {
                temp_search_PackageType = (int)ProgramType.RestorePreparation;
            }
            else if (search_PackageType == (int)PackageKind.NewInstallList_Win)
            {
                // For this result search, NewInstallList_Win maps to ProgramType.LinuxSync and
                // LinuxSyncList_Win maps to ProgramType.LinuxSync_Start.
                temp_search_PackageType = (int)ProgramType.LinuxSync;
            }
            else if (search_PackageType == (int)PackageKind.LinuxSyncList_Win)
            {
                temp_search_PackageType = (int)ProgramType.LinuxSync_Start;
            }
            // Only the package type is translated; name, MAC and date filters and the paging
            // values pass through untouched.
            operation = new GetPackageExecuteResultListOperation(actionType, sortKey, iRequestItems, iBeginNum, temp_search_PackageType,
                                                                                            search_PackageName, search_MacAddress, search_StartDate, search_EndDate);
            operation.Work(this._context);
            return operation.Result as PackageExeResultListInfo;
        }

        /// <summary>
        /// パッケージ実行結果の詳細を取得する
        /// </summary>
        /// <param name="actionType">取得するパッケージ実行結果の種類</param>
        /// <param name="indexNo">該当のパッケージ実行結果で所持しているID</param>
        /// <returns>失敗：InternalOperationException</returns>
        public PackageExecuteResult GetPackageExecuteResultDetail(int actionType, int indexNo)
        {
            // actionType and indexNo are forwarded unchanged; a Result of another type comes back
            // as null.
            Operation operation = new GetPackageExecuteResultDetailOperation(actionType, indexNo);
            operation.Work(this._context);

            return operation.Result as PackageExecuteResult;
        }

        /// <summary>
        /// Return collection of image information.
        /// </summary>
        /// <param name="imageType"></param>
        /// <param name="osID"></param>
        /// <param name="packType"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="computerName"></param>
        /// <param name="imageNameList"></param>
        public IList<IImageInfo> GetImageList(ImageKind imageType, string osID, PackageKind packType, string start, string end, string computerName, out List<string> imageNameList)
        {
            Operation operation;
            // type starts as the raw PackageKind value and is replaced by a ProgramType for the
            // kinds handled below. Other kinds reach the operation unchanged.
            int type = (int)packType;
            if (packType == PackageKind.Deploy_Win)
            {
                type = (int)ProgramType.Imaging_Win;
            }
            // NewInstallList_Win combines two queries: RestorePreparation images first, then
            // Restore_Win images, appended in that order into one list.
            if (packType == PackageKind.NewInstallList_Win)
            {
                List<IImageInfo> imageList = new List<IImageInfo>();
                type = (int)ProgramType.RestorePreparation;
                operation = new GetImageListOperation(imageType, osID, type, start, end, computerName);
                operation.Work(this._context);
                // Each query's Result must be a List<IImageInfo>. Otherwise the as-cast gives null
                // and AddRange throws ArgumentNullException.
                imageList.AddRange(operation.Result as List<IImageInfo>);

                type = (int)ProgramType.Restore_Win;
                operation = new GetImageListOperation(imageType, osID, type, start, end, computerName);
                operation.Work(this._context);
                imageList.AddRange(operation.Result as List<IImageInfo>);

                // The out name list comes only from the second (Restore_Win) query; names from the
                // first query are not merged into it.
                imageNameList = (operation as GetImageListOperation).ImageNameList;
                return imageList;

            }
            // LinuxSyncList_Win follows the same two-query pattern, with BackupLSync_Win then
            // RestoreLSync_Win, and again takes names from the second query only.
            if (packType == PackageKind.LinuxSyncList_Win)
            {
                List<IImageInfo> imageList = new List<IImageInfo>();
                type = (int)ProgramType.BackupLSync_Win;
                operation = new GetImageListOperation(imageType, osID, type, start, end, computerName);
                operation.Work(this._context);
                imageList.AddRange(operation.Result as List<IImageInfo>);

                type = (int)ProgramType.RestoreLSync_Win;
                operation = new GetImageListOperation(imageType, osID, type, start, end, computerName);
                operation.Work(this._context);
                imageList.AddRange(operation.Result as List<IImageInfo>);

                imageNameList = (operation as GetImageListOperation).ImageNameList;
                return imageList;
            }
            // Single-query kinds: Restore_Win and RestoreCrossOSPack_Win are remapped here, and
            // Deploy_Win was already remapped above.
            if (packType == PackageKind.Restore_Win)
            {
                type = (int)ProgramType.Restore_Win;
            }
            if (packType == PackageKind.RestoreCrossOSPack_Win)
            {
                type = (int)ProgramType.RestorePreparation;
            }

            operation = new GetImageListOperation(imageType, osID, type, start, end, computerName);
            operation.Work(this._context);

            imageNameList = (operation as GetImageListOperation).ImageNameList;
            // This path returns the Result cast to IList, so it returns null if the operation
            // produced another type. The out list comes from this one operation.
            return  operation.Result as IList<IImageInfo>;
        }

        public IImageInfo GetImageDetail(string imageName, ImageKind imageType, bool forDiskInfo)
        {
            // The operation takes imageType before imageName, the reverse of this method's
            // parameter order.
            Operation operation = new GetImageDetailOperation(imageType, imageName, forDiskInfo);
            operation.Work(this._context);

            return operation.Result as IImageInfo;
        }
        #endregion

        #region Profile Management

        #region Account Management

        public IList<IAccountInfo> GetAllAccounts()
        {
            try
            {
                IList<IAccountInfo> ret;

                // Only Administrator permission may list accounts. The denial is thrown inside the
                // try, so it is also recorded as a JSOX failure before it reaches the caller.
                if (Operation.CheckPermissions(this._context.CurrentPermissions, Permissions.Administrator))
                {
                    ret = _authManager.GetAllAccounts();
                }
                else
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_NOAUTHORITY);
                }
                // The audit success entry is written only after the manager call has returned.
                JSOXLog.GetAllAccounts().Success();
                return ret;
            }
            catch (Exception e)
            {
                JSOXLog.GetAllAccounts().Failure(e);
                // throw; rethrows the same exception with its original stack, after the failure
                // entry has been written.
                throw;
            }
        }

        public void AddAccount(IAccountInfo account)
        {
            try
            {
                // Same Administrator gate and audit pattern as GetAllAccounts. The audit entry
                // names the acting user from the context and the account being added.
                if (Operation.CheckPermissions(this._context.CurrentPermissions, Permissions.Administrator))
                {
                    _authManager.AddAccount(account);
                }
                else
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_NOAUTHORITY);
                }
                // The context's UserName is whatever LogOn or SetApiContext stored, and is empty
                // after LogOff.
                JSOXLog.AddAccount(_context.UserName, account).Success();
            }
            catch (Exception e)
            {
                JSOXLog.AddAccount(_context.UserName, account).Failure(e);
                throw;
            }
        }

        public void UpdateAccount(IAccountInfo newAccount)
        {
            try
            {
                // Administrator-only here. UpdatePassword below calls the same manager method
                // behind an AllUser check that applies only to web-console requests.
                if (Operation.CheckPermissions(this._context.CurrentPermissions, Permissions.Administrator))
                {
                    _authManager.UpdateAccount(newAccount);
                }
                else
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_NOAUTHORITY);
                }

                JSOXLog.UpdateAccount(_context.UserName, newAccount).Success();
            }
            catch (Exception e)
            {
                JSOXLog.UpdateAccount(_context.UserName, newAccount).Failure(e);
                throw;
            }
        }

        public void DeleteAccount(string[] accounts)
        {
            try
            {
                if (Operation.CheckPermissions(this._context.CurrentPermissions, Permissions.Administrator))
                {
                    // The whole array goes to the manager in one call. The audit entry records the
                    // array whether the call succeeds or throws.
                    _authManager.DeleteAccount(accounts);
                }
                else
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_NOAUTHORITY);
                }

                JSOXLog.DeleteAccount(_context.UserName, accounts).Success();
            }
            catch (Exception e)
            {
                JSOXLog.DeleteAccount(_context.UserName, accounts).Failure(e);
                 throw;
            }
       }
        #endregion
        #region LoginLogoffManagement

        /// <summary>
        /// user log on
        /// </summary>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="clientIP"></param>
        /// <param name="multiLogOn"></param>
        public LogOnStatus LogOn(string user, string password, string clientIP, bool multiLogOn, ref IAccountInfo accountInfo, ref ILogOnUserInfo logOnUserInfo)
        {
            DpmLog.Trace.Debug("Enter: IAuthOperation.LogOn");
            LogOnStatus status = LogOnStatus.AllowLogOn;

            // Logons from all sessions are serialized on the static lock, so two sessions never
            // run the auth manager's LogOn at the same time.
            lock (_lockObj)
            {
                try
                {
                    status = _authManager.LogOn(user, password, clientIP, _context.Id, multiLogOn, ref accountInfo, ref logOnUserInfo);
                    // A refusal without an exception returns at once. No JSOX success entry is
                    // written and the context keeps its previous user.
                    if (status == LogOnStatus.ForbidLogOn)
                    {
                        return status;
                    }

                    JSOXLog.LogOn(user).Success();
                }
                catch (Exception e)
                {
                    JSOXLog.LogOn(user).Failure(e);
                    // Any failure becomes ForbidLogOn. Only the invalid-parameter and user-in-use
                    // errors are rethrown; every other exception is swallowed after being audited.
                    status = LogOnStatus.ForbidLogOn;
                    if (e is InternalOperationException)
                    {
                        if (((e as InternalOperationException).Error.ErrorCode == OperationError.ERR_7908_LogOnInvalidParameter) ||
                            ((e as InternalOperationException).Error.ErrorCode == OperationError.ERR_7910_LogOnUserIsInuse))
                        {
                            throw;
                        }
                    }
                    return status;
                }

                // Reached only after an allowed logon. The context now carries the user, the
                // authority from accountInfo as returned through ref, and the web-console flag
                // that the permission checks in GetAccount and UpdatePassword read.
                _context.UserName = user;
                _context.UserKind = accountInfo.Authority;
                _context.IsWebConsoleRequest = true;

                // The user name is also recorded under the JSOX_USER key of the JSOXThreadContext
                // value; LogOff clears it again.
                JSOXThreadContext.GetValue()["JSOX_USER"] = _context.UserName;
            }

            DpmLog.Trace.Debug("Exit: IAuthOperation.LogOn");
            return status;
        }

        /// <summary>
        /// user log on, when log on initially, there exists other user has logon
        /// </summary>
        /// <param name="accountInfo"></param>
        /// <param name="clientIP"></param>
        public void LogOnAgain(IAccountInfo accountInfo, string clientIP)
        {
            DpmLog.Trace.Debug("Enter: IAuthOperation.LogOnAgain");

            // Unlike LogOn, this runs without the static lock and rethrows every failure. The
            // context is updated only after the manager has accepted the logon.
            try
            {
                _authManager.LogOnAgain(accountInfo, clientIP, _context.Id);
                JSOXLog.LogOn(accountInfo.UserName).Success();
            }
            catch (Exception e)
            {
                JSOXLog.LogOn(accountInfo.UserName).Failure(e);
                throw;
            }

             _context.UserName = accountInfo.UserName;
             _context.UserKind = accountInfo.Authority;
             _context.IsWebConsoleRequest = true;

            JSOXThreadContext.GetValue()["JSOX_USER"] = _context.UserName;

            DpmLog.Trace.Debug("Exit: IAuthOperation.LogOnAgain");
        }

        /// <summary>
        /// user log off
        /// </summary>
        /// <param name="logOnId"></param>
        public void LogOff(string logOnId)
        {
            DpmLog.Trace.Debug("Enter: IAuthOperation.LogOff");
            string userName;
            // The whole logoff, including the privilege release, runs under the static lock, so it
            // cannot interleave with another session's LogOn or LogOff.
            lock (_lockObj)
            {
                // The update privilege is released first, while the session is still logged on. If
                // the release throws, the manager logoff never runs and the context is left as it
                // was.
                if (_context.IsGetLock)
                {
                    ReleaseUpdatePrivilege();
                }

                // The name is captured before the manager call, so the audit entry names the user
                // even though the context is cleared afterwards.
                userName = _context.UserName;
                try
                {
                    _authManager.LogOff(logOnId);
                    JSOXLog.LogOff(userName).Success();
                }
                catch (Exception e)
                {
                    JSOXLog.LogOff(userName).Failure(e);
                    throw;
                }

                // The context is reset only after a successful manager logoff. On failure the
                // session keeps its user, kind and web-console flag.
                _context.UserName = String.Empty;
                _context.UserKind = Authoritykind.NONE;
                _context.IsWebConsoleRequest = false;

                // Errors while clearing the JSOX user are ignored, so a logoff the manager
                // accepted is never reported as failed.
                try
                {
                    JSOXThreadContext.GetValue()["JSOX_USER"] = String.Empty;
                }
                catch
                {
                }
            }
            DpmLog.Trace.Debug("Exit: IAuthOperation.LogOff");
        }

        public IList<ILogOnUserInfo> GetLogOnUsers()
        {
            // Any user level covered by AllUser may list logged-on users. Unlike the account
            // methods, this path writes no JSOX entry.
            if (Operation.CheckPermissions(this._context.CurrentPermissions, Permissions.AllUser))
            {
                return _authManager.GetLogOnUsers();
            }
            else
            {
                throw new InternalOperationException(DpmWebErrorCode.ERR_NOAUTHORITY);
            }
        }

        #endregion
        #region Password/Authority

        /// <summary>
        /// Get account by user name.
        /// </summary>
        /// <param name="userName"></param>
        public IAccountInfo GetAccount(String userName)
        {
            IAccountInfo account = null;

            try
            {
                // The permission check applies only to web-console requests. A context whose
                // IsWebConsoleRequest is false, such as one that never passed LogOn, skips it.
                if (_context.IsWebConsoleRequest && !Operation.CheckPermissions(this._context.CurrentPermissions, Permissions.AllUser))
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_NOAUTHORITY);
                }
                account = _authManager.GetAccount(userName);
                // The audit entry includes the account that was found. On failure it records
                // whatever account was assigned, which is null if the manager threw.
                JSOXLog.GetAccount(userName, account).Success();
                return account;
            }
            catch (Exception e)
            {
                JSOXLog.GetAccount(userName, account).Failure(e);
                throw;
            }
        }

        /// <summary>
        /// Get account by user name and check it with password and session.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="userpwd"></param>
        /// <param name="sessionID"></param>
        public IAccountInfo GetAccount(String userName, String userpwd, String sessionID)
        {
            IAccountInfo account = null;

            try
            {
                // The inner GetAccount already audits its own failure. The catch below writes a
                // second failure entry only when the fallback also finds nothing.
                account = GetAccount(userName);
            }
            catch (Exception e)
            {
                // Fallback when the lookup throws: CheckAccount with a null account searches the
                // logged-on LDAP sessions for a matching name, password and session id. A match is
                // returned without rethrowing.
                account = CheckAccount(account, userName, userpwd, sessionID);
                if (account != null)
                {
                    return account;
                }

                JSOXLog.GetAccount(userName, account).Failure(e);
                throw;
            }

            // Without a password the stored account is returned as it is, with no session check.
            // With a password, CheckAccount must confirm the account against a logged-on entry.
            if (!String.IsNullOrEmpty(userpwd))
            {
                account = CheckAccount(account, userName, userpwd, sessionID);
                if (account == null)
                {
                    // A password was given but no logged-on entry confirmed it; this is reported
                    // as a deleted user.
                    throw new InternalOperationException(DpmWebErrorCode.ERR_USER_DELETED);
                }
            }
            return account;
        }

        /// <summary>
        /// 入力したアカウント情報を変更する（パスワード/バスワードの有効期限）
        /// </summary>
        public void UpdatePassword(IAccountInfo newAccount)
        {
            try
            {
                // Same web-console-only AllUser check as GetAccount. The audit entry records only
                // the user name taken from newAccount.
                if (_context.IsWebConsoleRequest && !Operation.CheckPermissions(this._context.CurrentPermissions, Permissions.AllUser))
                {
                    throw new InternalOperationException(DpmWebErrorCode.ERR_NOAUTHORITY);
                }
                _authManager.UpdateAccount(newAccount);
                JSOXLog.UpdatePassword(newAccount.UserName).Success();
            }
            catch (Exception e)
            {
                JSOXLog.UpdatePassword(newAccount.UserName).Failure(e);
                throw;
            }

        }

        /// <summary>
        /// 組み込みアカウント名称を取得
        /// </summary>
        public String GetBuiltinUserName()
        {
            // Reads the name from the static auth manager, so Initialize must have created it
            // first.
            return _authManager.BUILTINUSER;

       }

        #endregion
        #endregion

        #region Common
        /// <summary>
        /// Confirms an account against the auth manager's list of logged-on users. It returns the
        /// given account, a new account built from a matching LDAP session, or null. Session ids
        /// are compared with each entry's Session converted by ToString. In each of the three
        /// branches an empty logged-on list returns null. If the account is non-null, its password
        /// matches and it is LDAP, no branch applies and the account is returned unchanged.
        /// </summary>
        private IAccountInfo CheckAccount(IAccountInfo account, String username, String userpwd, String sessionID)
        {
            // account2 is allocated up front and filled only when an LDAP session matches.
            IAccountInfo account2 = new AccountInfo();
            IList<ILogOnUserInfo> logOnUserInfoList;

            // Branch 1, a local account with the correct password: it is accepted only if a
            // logged-on entry has the same non-empty ID and the same session id.
            if (account != null && account.Password.Equals(userpwd) && !account.IsLdap)
            {
                logOnUserInfoList = _authManager.GetLogOnUsers();
                if (logOnUserInfoList.Count == 0)
                {
                    return (null);
                }
                foreach (ILogOnUserInfo logOnUserInfo in logOnUserInfoList)
                {
                    // Example: an account with ID "5" and session id "12" matches an entry whose
                    // ID is "5" and whose Session prints as "12". Entries are checked in list
                    // order and the first hit wins.
                    if (logOnUserInfo.ID == account.ID && !String.IsNullOrEmpty(logOnUserInfo.ID) && sessionID.Equals(logOnUserInfo.Session.ToString()))
                    {
                        return (account);
                    }
                    else if (username.Equals(logOnUserInfo.UserName) && userpwd.Equals(logOnUserInfo.UserPwd) && logOnUserInfo.IsLdap && sessionID.Equals(logOnUserInfo.Session.ToString()))
                    {
                        // An LDAP entry with the same name, password and session also satisfies
                        // branch 1. In that case a new account built from the session's data is
                        // returned instead of the stored one.
                        account2.UserName = logOnUserInfo.UserName;
                        account2.Password = logOnUserInfo.UserPwd;
                        account2.IsLdap = logOnUserInfo.IsLdap;
                        account2.Authority = logOnUserInfo.Authority;
                        return (account2);
                    }
                }

                return (null);
            }
            else if (account != null && !account.Password.Equals(userpwd))
            {
                // Branch 2, the stored password differs: only an LDAP session with the given name,
                // password and session id can confirm the user.
                logOnUserInfoList = _authManager.GetLogOnUsers();
                if (logOnUserInfoList.Count == 0)
                {
                    return (null);
                }
                foreach (ILogOnUserInfo logOnUserInfo in logOnUserInfoList)
                {
                    if (username.Equals(logOnUserInfo.UserName) && userpwd.Equals(logOnUserInfo.UserPwd) && logOnUserInfo.IsLdap && sessionID.Equals(logOnUserInfo.Session.ToString()))
                    {
                        account2.UserName = logOnUserInfo.UserName;
                        account2.Password = logOnUserInfo.UserPwd;
                        account2.IsLdap = logOnUserInfo.IsLdap;
                        account2.Authority = logOnUserInfo.Authority;
                        return (account2);
                    }
                }

                return (null);
            }
            else if (account == null)
            {
                // Branch 3, no stored account: the same LDAP session match builds a new account.
                // With no match the loop ends and the null account falls through.
                logOnUserInfoList = _authManager.GetLogOnUsers();
                if (logOnUserInfoList.Count == 0)
                {
                    return (null);
                }
                foreach (ILogOnUserInfo logOnUserInfo in logOnUserInfoList)
                {
                    if (username.Equals(logOnUserInfo.UserName) && userpwd.Equals(logOnUserInfo.UserPwd) && logOnUserInfo.IsLdap && sessionID.Equals(logOnUserInfo.Session.ToString()))
                    {
                        account = new AccountInfo();
                        account.UserName = logOnUserInfo.UserName;
                        account.Password = logOnUserInfo.UserPwd;
                        account.IsLdap = logOnUserInfo.IsLdap;
                        account.Authority = logOnUserInfo.Authority;
                        return (account);
                    }
                }
            }
            // Reached from branch 3 with no match, returning null, or when no branch applied,
            // returning the caller's account unchanged.
            return (account);
        }

         /// <summary>
        /// set information for auth operation.
        /// </summary>
        /// <param name="logOnUserInfo"></param>
        public void SetApiContext(ILogOnUserInfo logOnUserInfo)
        {
            // Sets the context the way LogOn does, from an existing logged-on user, but without
            // calling the auth manager, taking the static lock or writing JSOX_USER.
            this._context.UserName = logOnUserInfo.UserName;
            this._context.UserKind = logOnUserInfo.Authority;
            this._context.IsWebConsoleRequest = true;
        }
        #endregion
        #endregion

        #region IAutoUpdate Members

        #region Common Menu
        ///<summary>
        /// GetAULogInfo
        /// </summary>
        /// <param name="requestType">要求されるログの種類</param>
        /// <param name="perGage">１ページ当りの最大件数</param>
        /// <param name="beginNum">開始番号</param>
        /// <returns>AU適用結果ログ一覧</returns>
        ///<remarks>例外<br/>
        /// 　InternalOperationException</remarks>
        public AutoUpdateLogListInfo GetAULogInfo(AutoUpdateLogRequestKind requestType, Int32 perGage, Int32 beginNum)
        {
            // The request kind and paging values are forwarded unchanged. The Result is returned
            // as AutoUpdateLogListInfo, or null on a type mismatch.
            Operation operation = new GetAULogInfoOperation(requestType, perGage, beginNum);
            operation.Work(this._context);
            return operation.Result as AutoUpdateLogListInfo;
        }

        ///<summary>
        /// DeleteAUResultLog
        /// </summary>
        /// <remarks>例外<br/>
        /// 　InternalOperationException</remarks>
        public void DeleteAUResultLog()
        {
            // The operation takes no arguments, so this method passes nothing that narrows what is
            // deleted.
            Operation operation = new DeleteAUResultLogOperation();
            operation.Work(this._context);
            return;
        }

        /// <summary>
        /// GetAULogDetail(CMPのMACやインデックスを指定して、該当CMPに適用された詳細結果取得)
        /// </summary>
        /// <param name="strMac">CMPのMACアドレス</param>
        /// <param name="iIndex">インデックスNo</param>
        /// <returns>AU適用結果の詳細</returns>
        ///<remarks>例外<br/>
        /// 　InternalOperationException</remarks>
        public AutoUpdateDetailInfo GetAULogDetail(String strMac, Int32 iIndex)
        {
            // The MAC string and index are forwarded as given, without format checks here.
            Operation operation = new GetAULogDetailOperation(strMac, iIndex);
            operation.Work(this._context);

            return operation.Result as AutoUpdateDetailInfo;
        }

        /// <summary>
        /// SetAutomaticUpdateTime(CMPのAU時刻を設定)
        /// </summary>
        /// <param name="auTimeSetting">CMPのAU時刻の設定情報</param>
        ///<remarks>例外<br/>
        /// 　InternalOperationException</remarks>
        public void SetAUTime(AutoUpdateTimeSetting auTimeSetting)
        {
            Operation operation = new SetAUTimeOperation(auTimeSetting);
            operation.Work(this._context);

            return;
        }

        /// <summary>
        /// AUオプションの取得・設定
        /// </summary>
        /// <remarks>例外<br/>
        /// 　InternalOperationException</remarks>
        public AutoUpdateOption AUOption
        {
            get
            {
                // Nothing is cached: each read runs a new operation, and each write runs a
                // separate set operation.
                Operation operation = new GetAuOptionOperation();
                operation.Work(this._context);
                return operation.Result as AutoUpdateOption;
            }
            set
            {
                Operation operation = new SetAuOptionOperation(value);
                operation.Work(this._context);
            }
        }

        /// <summary>
        /// AU実績の上限値の取得・設定
        /// </summary>
        /// <remarks>例外<br/>
        /// 　InternalOperationException</remarks>
        public int AUResultMaxNum
        {
            get
            {
                Operation operation = new GetAUResultMaxNumOperation();
                operation.Work(this._context);
                // The Result is unboxed directly, so it must be a boxed int; a null Result throws
                // at this cast.
                return (int)operation.Result;
            }
            set
            {
                Operation operation = new SetAUResultMaxNumOperation(value);
                operation.Work(this._context);
            }
        }
        #endregion

        #region Specific Group
        /// <summary>
        /// AUinfoForGroup(CMPグループ内の機器に対するAU定期実行時刻を設定する)
        /// </summary>
        /// <param name="GroupId">グループのグループID</param>
        /// <param name="reflectSign">設定情報を直下のグループにのみ反映させるか,配下のグループにもすべて反映させるか</param>
        /// <param name="auTimeSetting">AU時刻の設定情報</param>
        ///<remarks>例外<br/>
        /// 　InternalOperationException</remarks>
        public void AUTimeSetForGrp(String GroupId, ReflectSign reflectSign, AutoUpdateTimeSetting auTimeSetting)
        {
            // All three arguments go to the operation together; the time setting is not validated
            // here.
            Operation operation = new AUTimeSetForGrpOperation(GroupId, reflectSign, auTimeSetting);
            operation.Work(this._context);
            return;
        }

        #endregion
        #region CMP Generate
        /// <summary>
        /// GetAUTimeSetForCMP(指定されたCMPのAU時刻設定を取得する)
        /// </summary>
        /// <param name="CMPIdentitier">CMP識別子(UUIDとMACアドレス)</param>
        /// <returns>AutoUpdateTimeSetting</returns>
        ///<remarks>例外<br/>
        /// 　InternalOperationException</remarks>
        public AutoUpdateTimeSetting GetAUTime(ComputerIdentifier CMPIdentitier)
        {
            Operation operation = new GetAUTimeOperation(CMPIdentitier);
            operation.Work(this._context);

            return operation.Result as AutoUpdateTimeSetting;
        }

        /// <summary>
        /// PackageExecuteOfCMP(指定されたCMPまたはCMPが所属しているグループを実行対象にして、配信スケジュールを行うように一斉通知する)
        /// </summary>
        /// <param name="selectGroup"></param>
        /// <param name="computers"></param>
        /// <param name="groupId"></param>
        /// <param name="reflectSign"></param>
        ///<remarks>例外<br/>
        /// 　InternalOperationException</remarks>
        public void PackageExecuteOfCMP(Boolean selectGroup, List<ComputerIdentifier> computers, string groupId, ReflectSign reflectSign)
        {
            // All four arguments reach the operation together. This method does not check that
            // computers or groupId is filled to match selectGroup.
            Operation operation = new AutoUpdateNotifyOperation(selectGroup, computers, groupId, reflectSign);
            operation.Work(this._context);

            return;
        }
        #endregion
        #endregion

        #region ScenarioExecution
        /// <summary>
        /// Start scenario of computers.
        /// </summary>
        /// <param name="computers"></param>
        public void StartScenario(IList<ComputerIdentifier> computers)
        {
            // The short overload defaults to RequestMode.Normal.
            StartScenario(computers, RequestMode.Normal);
        }

        /// <summary>
        /// Start scenario of computers with request mode.
        /// </summary>
        /// <param name="computers"></param>
        /// <param name="mode"></param>
        public void StartScenario(IList<ComputerIdentifier> computers, RequestMode mode)
        {
            Operation operation = new StartScenarioOperation(computers, mode);
            operation.Work(this._context);
        }

        /// <summary>
        /// Stop scenario of computers.
        /// </summary>
        /// <param name="computers"></param>
        public void StopScenario(IList<ComputerIdentifier> computers)
        {
            Operation operation = new StopScenarioOperation(computers);
            operation.Work(this._context);
        }

        public void StartScenarioForBackupRestore(string scenarioName)
        {
            Operation operation = new StartScenarioForBackupRestoreOperation(scenarioName);
            operation.Work(this._context);
        }

        public void StopScenarioForBackupRestore(string scenarioName)
        {
            // Delegates to the three-argument overload with empty strings for uuid and MAC.
            StopScenarioForBackupRestore(scenarioName, String.Empty, String.Empty);
        }

        public void StopScenarioForBackupRestore(string scenarioName, string uuid, string macAddress)
        {
            Operation operation = new StopScenarioForBackupRestoreOperation(scenarioName, uuid, macAddress);
            operation.Work(this._context);
        }

        public void UpdateScenarioAssignment(IList<IComputerInfo> computerInfoList, AssignmentMode mode)
        {
            // The list and single overloads use different operation classes, so a one-element list
            // and a single computer take separate paths.
            Operation operation = new UpdateScenarioAssignmentListOperation(computerInfoList, mode);
            operation.Work(this._context);
        }

        public void UpdateScenarioAssignment(IComputerInfo computerInfo, AssignmentMode mode)
        {
            Operation operation = new UpdateScenarioAssignmentOperation(computerInfo, mode);
            operation.Work(this._context);
        }

        public void ChangeParafileInfo(ParafileInfo parafileInfo)
        {
            Operation operation = new ChangeParafileInfoOperation(parafileInfo);
            operation.Work(this._context);
        }

        public void SetPrepInfo(PrepCompInfo prepInfo)
        {
            // The overload is chosen at compile time by argument type: PrepCompInfo uses
            // SetPrepInfoOperation and LinuxRepInfo uses SetPrepInfoLinuxOperation.
            Operation operation = new SetPrepInfoOperation(prepInfo);
            operation.Work(this._context);
        }

        public void SetPrepInfo(LinuxRepInfo prepInfo)
        {
            Operation operation = new SetPrepInfoLinuxOperation(prepInfo);
            operation.Work(this._context);
        }

        public string[] GetScenarioNameForBackupRestore()
        {
            Operation operation = new GetScenarioNameForBackupRestoreOperation();
            operation.Work(this._context);
            return operation.Result as string[];
        }

        public string[] GetComputerNameFromScenario(string scenarioName)
        {
            Operation operation = new GetComputerNameFromScenarioOperation(scenarioName);
            operation.Work(this._context);
            return operation.Result as string[];
        }

        public void ClearStatusInfoForComputer(string uuid, string macAddress, ClearsStastusKind statusKind)
        {
            Operation operation = new ClearStatusInfoForComputerOperation(uuid, macAddress, statusKind);
            operation.Work(this._context);
        }

        public void ClearStatusInfo(bool finishTag, bool scenarioError, bool stopTag, bool wakeOnLanError)
        {
            // Each flag is forwarded as given; this method does not require any of them to be
            // true.
            Operation operation = new ClearStatusInfoOperation(finishTag, scenarioError, stopTag, wakeOnLanError);
            operation.Work(this._context);
        }

        public BackupRestoreInfo GetBackupRestoreProgressInfo(string scenarioName, string uuid, string macAddress, int sortKey, int iRequestItems, int iBeginNum)
        {
            // Scenario name, computer identity, sort key and paging values are forwarded
            // unchanged.
            Operation operation = new GetBackupRestoreProgressInfoOperation(scenarioName, uuid, macAddress, sortKey, iRequestItems, iBeginNum);
            operation.Work(this._context);
            return operation.Result as BackupRestoreInfo;
        }

        public ComputerListInfo GetScenarioProgressInfo(int statusConditions, int sortKey, int iRequestItems, int iBeginNum, string groupName, ComputerIdentifier uuidAndMac)
        {
            Operation operation = new GetScenarioProgressInfoOperation(statusConditions, sortKey, iRequestItems, iBeginNum, groupName, uuidAndMac);
            operation.Work(this._context);
            return operation.Result as ComputerListInfo;
        }

        public void SnrExecForGrp(string GroupId, ReflectSign reflectSign)
        {
            Operation operation = new SnrExecForGrpOperation(GroupId, reflectSign);
            operation.Work(this._context);
        }

        public void SnrStopForGrp(string GroupId, ReflectSign reflectSign)
        {
            Operation operation = new SnrStopForGrpOperation(GroupId, reflectSign);
            operation.Work(this._context);
        }

        public void SnrAssignUpdateForGrp(string groupId, ReflectSign reflectSign, string scenarioName, int scenarioSchedule, string scheduleTime)
        {
            Operation operation = new SnrAssignUpdateForGrpOperation(groupId, reflectSign, scenarioName, scenarioSchedule, scheduleTime);
            operation.Work(this._context);
        }

        public ScenarioExecuteErrorDetail GetScenarioExecuteErrorDetail(string uuid, string macAddress)
        {
            Operation operation = new GetScenarioExecuteErrorDetailOperation(uuid, macAddress);
            operation.Work(this._context);
            return operation.Result as ScenarioExecuteErrorDetail;
        }

        public void PrepFileCopy(string MAC, string uuid, string adminpwd, byte[] filedata, int type)
        {
            // The MAC, uuid, password, file bytes and type code go to the operation as given, with
            // no checks here.
            Operation operation = new PrepFileCopyOperation(MAC, uuid, adminpwd, filedata, type);
            operation.Work(this._context);
        }
        #endregion

        #region DpmSetting
        /// <summary>
        /// Get and set guard parameter.
        /// </summary>
        public GuardParameter GuardParameter
        {
            get
            {
                // The getter returns the cached value under the static lock and runs no operation.
                lock (_lockObj)
                {
                    return DataManager.Data.Guard;
                }
            }
            set
            {
                // The setter does not take the lock. It runs the operation first and caches the
                // value only if Work returns without throwing, so the cache never takes a value
                // whose operation threw.
                Operation operation = new SetGuardParameteroperation(value);
                operation.Work(this._context);
                DataManager.Data.Guard = value;
            }
        }

        /// <summary>
        /// Get and set download option.
        /// </summary>
        public DownloadSettingInfo DownloadOption
        {
            get
            {
                // Unlike GuardParameter there is no cache here: every read and every write runs
                // its own operation.
                Operation operation = new GetDownloadSettingInfoOperaion();
                operation.Work(this._context);
                return operation.Result as DownloadSettingInfo;
            }
            set
            {
                Operation operation = new SetDownloadSettingInfoOperaion(value);
                operation.Work(this._context);
            }
        }

        /// <summary>
        /// Check status of connection, and record socket error if failed.
        /// </summary>
        private bool CheckConnectionStatus()
        {
            try
            {
                Operation operation = new CheckConnectionStatusOperation();
                operation.Work(this._context);
                // A null or false Result counts as a lost connection and replaces DataManager's
                // socket info with one flagged as errored.
                if (operation.Result == null || !(bool)operation.Result)
                {
                    SocketErrorOccursInfo info = new SocketErrorOccursInfo();
                    info.OccuredSockError = true;
                    DataManager.Data.SocketOccurs = info;
                }
            }
            catch (Exception e)
            {
                // An exception from the check is handled the same way and logged as a warning
                // instead of propagating.
                SocketErrorOccursInfo info = new SocketErrorOccursInfo();
                info.OccuredSockError = true;
                DataManager.Data.SocketOccurs = info;
                DpmLog.Error.Warn("Faile to check status of connection.", e);
            }
            // A successful check writes nothing, so the returned flag is whatever SocketOccurs
            // already held, which is true if an earlier check failed.
            return DataManager.Data.SocketOccurs.OccuredSockError;
        }

        /// <summary>
        /// Get and set detail setting information.
        /// </summary>
        public IDetailSetInfo DetailSet
        {
            get
            {
                // As with DownloadOption, both get and set run a new operation and nothing is
                // cached.
                Operation operation = new GetDetailSetInfoOperation();
                operation.Work(this._context);
                return operation.Result as IDetailSetInfo;
            }
            set
            {
                Operation operation = new SetDetailSetInfoOperation(value);
                operation.Work(this._context);
            }
        }

        public void SetPlaceDhcp(DHCPPlaceKind place)
        {
            // The DHCP place value is forwarded unchanged.
            Operation operation = new SetPlaceDhcpOperation(place);
            operation.Work(this._context);
        }
        #endregion

        #region License
        /// <summary>
        /// Get registered licenses.
        /// </summary>
        /// <param name="LicenseCount"></param>
        /// <param name="ComputerCount"></param>
        public LicenseInfo[] GetRegisterLicense(out int LicenseCount, out int ComputerCount)
        {
            Operation operation = new GetRegisterLicenseOperation();
            operation.Work(this._context);
            // The counts are read from the concrete operation's properties after Work, so they
            // belong to this call's result.
            LicenseCount = (operation as GetRegisterLicenseOperation).LicenseCount;
            ComputerCount = (operation as GetRegisterLicenseOperation).ComputerCount;
            return operation.Result as LicenseInfo[];
        }

        /// <summary>
        /// Delete a license key.
        /// </summary>
        /// <param name="licenseKey"></param>
        public void DeleteLicenseKey(string licenseKey)
        {
            IList<string> temp = new List<string>();
            temp.Add(licenseKey);
            // The single-key overload wraps the key in a one-element list, casts
            // NotifyErrorAction.KeepOnProcessing to OperateMode and discards the per-key results.
            Operation operation = new DeleteLicenseListOperation(temp, (OperateMode)NotifyErrorAction.KeepOnProcessing);
            operation.Work(this._context);
        }

        /// <summary>
        /// Delete license keys.
        /// </summary>
        /// <param name="licenseKeys"></param>
        /// <param name="mode"></param>
        public IList<OperateResult> DeleteLicenseKey(IList<string> licenseKeys, OperateMode mode)
        {
            // The caller's mode is passed through, and the per-key results come back as the
            // operation's Result.
            Operation operation = new DeleteLicenseListOperation(licenseKeys, mode);
            operation.Work(this._context);
            return operation.Result as IList<OperateResult>;
        }

        /// <summary>
        /// Add a license key.
        /// </summary>
        /// <param name="licenseKey"></param>
        public void AddLicenseKey(string licenseKey)
        {
            Operation operation = new AddLicenseKeyOperation(licenseKey);
            operation.Work(this._context);
        }
        #endregion

        #region ResourceTreeOperation
        /// <summary>
        /// get all the group and scenario by group
        /// </summary>
        public GroupAndScenarioNames GetAllGroupAndScenarioNames()
        {
            Operation operation = new GetAllGroupAndScenarioNamesOperation();
            operation.Work(this._context);
            // A direct cast, unlike the as-casts elsewhere: a Result of another type throws
            // InvalidCastException instead of producing null.
            return (GroupAndScenarioNames)operation.Result;
        }
        /// <summary>
        /// Get summary information of the resource tree.
        /// </summary>
        public ResourceTreeSummaryInfo GetResourceTreeSummaryInfo()
        {
            Operation operation = new GetAllGroupInfoOpeation();
            operation.Work(this._context);
            return operation.Result as ResourceTreeSummaryInfo;
        }

        /// <summary>
        /// ResourceTreeに表示されるグループの数、コンピュータの数を返す
        /// </summary>
        public SummaryCount GetResourceSummary()
        {
            Operation operation = new GetResourceSummaryOperation();
            operation.Work(this._context);

            return operation.Result as SummaryCount;
        }

        /// <summary>
        ///グループIDでグループを取得する
        /// </summary>
        /// <param name="groupId"></param>
        public IGroupInfo GetGroup(String groupId)
        {
            Operation operation = new GetGroupOperation(groupId);
            operation.Work(this._context);
            // Also a direct cast; for this interface type a null Result passes through as null,
            // while any other type throws.
            return (IGroupInfo)operation.Result;
        }

        /// <summary>
        /// グループを新規に登録する。
        /// </summary>
        /// <param name="groupInfo">グループ情報</param>
        public void AddGroupData(IGroupInfo groupInfo)
        {
            Operation operation = new AddGroupDataOperation(groupInfo);
            operation.Work(this._context);
        }

        /// <summary>
        /// グループを移動する。
        /// </summary>
        /// <param name="sourGroupPath">変更対象のグループのパス</param>
        /// <param name="destGroupPath">移動先のグループのパス</param>
        public void MoveGroup(String sourGroupPath, String destGroupPath)
        {
            Operation operation = new MoveGroupOperation(sourGroupPath, destGroupPath);
            operation.Work(this._context);
        }

        /// <summary>
        /// グループ名を変更する。
        /// </summary>
        /// <param name="groupPath">変更対象のグループのパス(グループ名を除く)</param>
        /// <param name="newGroupName">変更するグループ名</param>
        public void RenameGroup(String groupPath, String newGroupName)
        {
            Operation operation = new RenameGroupOperation(groupPath, newGroupName);
            operation.Work(this._context);
        }

        /// <summary>
        /// グループの情報を変更する。
        /// </summary>
        /// <param name="oldGroupId">変更対象のグループID</param>
        /// <param name="newGroupInfo">新しいグループ情報</param>
        /// <param name="isNetReflect">ネットワーク情報の反映区分</param>
        /// <param name="isAUTimeReflect">AU時刻の反映区分</param>
        public void UpdateGroup(String oldGroupId, IGroupInfo newGroupInfo, ReflectSign isNetReflect, ReflectSign isAUTimeReflect)
        {
            // Both reflect signs are forwarded separately, one for network settings and one for AU
            // time.
            Operation operation = new UpdateGroupOperation(oldGroupId, newGroupInfo, isNetReflect, isAUTimeReflect);
            operation.Work(this._context);
        }

        #endregion

        #region CategoryOpeation

        /// <summary>
        /// New Group Operation [Property]
        /// インストールでリソースツリーに自動作成された新規登録グループからCMPを取得する。
        /// </summary>
        /// <returns>int</returns>
        public int GetNewCMPCount()
        {
            Operation operation = new GetNewCMPCountOperation();
            operation.Work(this._context);
            // The Result is unboxed to int, so the operation must return a boxed int.
            return (int)operation.Result;
        }
        #endregion

        #region CMPOperation

        /// <summary>
        /// グループを削除する。
        /// </summary>
        /// <param name="groupId">削除対象のグループID</param>
        public void DeleteGroup(String groupId)
        {
            List<String> temp = new List<String>();
            temp.Add(groupId);
            // The single-group delete uses the same wrap: a one-element list, KeepOnProcessing
            // mode and results discarded.
            Operation operation = new DeleteGroupListOperation(temp, (OperateMode)NotifyErrorAction.KeepOnProcessing);
            operation.Work(this._context);
        }

        /// <summary>
        /// CMP管理で複数グループの削除を行う
        /// </summary>
        /// <param name="groupNameList">グループ名</param>
        /// <param name="mode">動作モード</param>
        /// <returns>OperateResult:</returns>
        public IList<OperateResult> DeleteGroup(IList<String> groupNameList,OperateMode mode)
        {
            // The list goes through an as-cast to List<String>. Any other IList implementation
            // reaches the operation as null.
            Operation operation = new DeleteGroupListOperation(groupNameList as List<String> ,mode);
            operation.Work(this._context);
            return operation.Result as IList<OperateResult>;
        }

        /// <summary>
        /// 全てのコンピュータグループ情報を取得する関数
        /// </summary>
        /// <returns>IList<IGroupInfo></returns>
        public IList<IGroupInfo> GetAllComputerGroup()
        {
            // Declared with the concrete operation type, though only Work and Result are used
            // here.
            GetAllComputerGroupOperation operation = new GetAllComputerGroupOperation();
            operation.Work(this._context);
            return operation.Result as IList<IGroupInfo>;
        }

        /// <summary>
        /// 全てのCMPグループ(=リソーステンの「全てのコンピュータ」)の情報を取得する関数
        /// </summary>
        /// <returns>IList<IGroupInfo></returns>
        public IList<IGroupInfo> GetAllCMPGroupForTree()
        {
            GetAllCMPGroupForTreeOperation operation = new GetAllCMPGroupForTreeOperation();
            operation.Work(this._context);
            return operation.Result as IList<IGroupInfo>;
        }

        /// <summary>
        /// 指定したCMPグループ配下のCMPグループ情報を取得する
        /// （指定したCMPグループ直下のCMPグループのみ）
        /// </summary>
        /// <param name="groupId">対象のグループID</param>
        /// <returns>IList<IGroupInfo></returns>
        public IList<IGroupInfo> GetDirectGrpOfCMPGrp(string groupId)
        {
            GetDirectGrpOfCMPGrpOperation operation = new GetDirectGrpOfCMPGrpOperation(groupId);
            operation.Work(this._context);
            return operation.Result as IList<IGroupInfo>;
        }

        /// <summary>
        /// 指定したCMPグループ配下の配信スケジュール情報を取得する
        /// （指定したCMPグループ直下の配信スケジュールのみ）
        /// </summary>
        /// <param name="groupId">対象のグループID</param>
        public List<String> GetSNROfCMPGrp(String groupId, Int32 numOfStartRecord, Int32 requestRecordNumber, String scenarioName, ReflectSign reflectSign, out List<String> scenarioList, out Int32 allCount)
        {
            GetSNROfCMPGrpOperation operation = new GetSNROfCMPGrpOperation(groupId, numOfStartRecord, requestRecordNumber, scenarioName, reflectSign);
            operation.Work(this._context);
            // scenarioList and allCount are taken from the operation's own properties after Work,
            // next to the returned Result list.
            scenarioList = operation.ScenarioList;
            allCount = operation.AllCount;
            return operation.Result as List<String>;
        }

        /// <summary>
        /// 指定したCMPグループ配下のコンピュータ情報を取得する
        /// （指定したCMPグループ直下のコンピュータのみ）
        /// </summary>
        /// <param name="groupId">対象のグループID</param>
        public ComputerListInfo GetDirectCMPOfCMPGrp(String groupId, Int32 numOfStartRecord, Int32 sortKey, Int32 requestRecordNumber)
        {
            // The start record, sort key and requested count are forwarded unchanged.
            Operation operation = new GetDirectCMPOfCMPGrpOperation(groupId, numOfStartRecord, sortKey, requestRecordNumber);
            operation.Work(this._context);

            return operation.Result as ComputerListInfo;

        }

        #endregion

        #region ComputerOperation

        /// <summary>
        /// コンピュータ管理で取得する
        /// 返り値はIList<IComputerInfo>
        /// </summary>
        public IList<IComputerInfo> GetAllComputers()
        {
            // Runs the same operation as GetAllComputerProperty, so both methods return the same
            // kind of list.
            Operation operation = new GetAllComputerPropertyOperation();
            operation.Work(this._context);
            return operation.Result as IList<IComputerInfo>;

        }

        /// <summary>
        /// コンピュータ情報を取得する
        /// 返り値はcomputerInfo
        /// </summary>
        public IComputerInfo GetComputer(ComputerIdentifier computer, GetPowerStatusKind getPowerSign, Boolean getAuTimeSign)
        {
            Operation operation = new GetComputerOperation(computer, getPowerSign, getAuTimeSign);
            operation.Work(this._context);
            return operation.Result as IComputerInfo;
        }

        /// <summary>
        /// 指定したスケジュールに属するコンピュータ情報一覧を取得する
        /// 引数：scenarioIdはシナリオID
        /// </summary>
        /// <returns>List<IComputerInfo></returns>
        public IList<IComputerInfo> GetComputerInfoFromScenario(string scenarioId)
        {
            Operation operation = new GetComputerInfoFromScenarioOperation(scenarioId);
            operation.Work(this._context);
            return operation.Result as IList<IComputerInfo>;
        }

        /// <summary>
        /// コンピュータ情報を登録する
        /// computerInfo:コンピュータ情報
        /// forceGreateは強制作成の場合true,もし不可作成の場合はfalse
        /// NetworkSettedはIpアドレスのフラグであります、もしIPアドレスがある場合true,もし存在しない場合はfalse
        /// </summary>
        /// <param name="computerInfos"></param>
        /// <param name="forceGreate"></param>
        /// <param name="NetworkSetted"></param>
        public IList<OperateResult> AddComputer(IList<IComputerInfo> computerInfos, Boolean forceGreate, Boolean NetworkSetted, AssignmentMode mode)
        {
            // The short overload defaults addType to AddMachineType.Normal.
            return AddComputer(computerInfos, forceGreate, NetworkSetted, mode, AddMachineType.Normal);
        }
        public IList<OperateResult> AddComputer(IList<IComputerInfo> computerInfos, Boolean forceGreate, Boolean NetworkSetted, AssignmentMode mode,AddMachineType addType)
        {
           // The per-computer outcomes come back as the operation's Result, cast to IList of
           // OperateResult.
           Operation operation = new AddComputerOperation(computerInfos, forceGreate, NetworkSetted, mode, addType);
           operation.Work(this._context);
           return operation.Result as IList<OperateResult>;
        }

        /// <summary>
        /// 指定したIDのコンピュータ情報を変更する機能
        /// computerInfo:コンピュータ情報
        /// </summary>
        /// <param name="computerInfo"></param>
        public IList<OperateResult> UpdateComputer(IComputerInfo computerInfo)
        {
            Operation operation = new UpdateComputerOperation(computerInfo);
            operation.Work(this._context);
            return operation.Result as IList<OperateResult>;
        }

        /// <summary>
        /// 指定したコンピュータIDのコンピュータ情報を1件削除する処理
        /// computer：コンピュータ識別子
        /// </summary>
        /// <param name="computer"></param>
        public void DeleteComputer(ComputerIdentifier computer, Boolean delFlag)
        {
            IList<ComputerIdentifier> temp = new List<ComputerIdentifier>();
            temp.Add(computer);
            // Single delete: a one-element list, KeepOnProcessing mode and delFlag passed through;
            // the per-item results are discarded.
            Operation operation = new DeleteComputerListOperation(temp, (OperateMode)NotifyErrorAction.KeepOnProcessing,delFlag);
            operation.Work(this._context);

        }
        /// <summary>
        /// Delete Target Specific Info
        /// </summary>
        /// <param name="computer"></param>
        public void DeleteTgtSpecInfo(ComputerIdentifier computer)
        {
            Operation operation = new DeleteTgtSpecInfoOperation(computer);
            operation.Work(this._context);

        }

        /// <summary>
        /// 指定したコンピュータIDのコンピュータ情報複数件削除する処理
        /// modeは動作モディファイアです
        /// computers：コンピュータ識別子のリストです。
        /// </summary>
        /// <param name="computers"></param>
        public IList<OperateResult> DeleteComputer(IList<ComputerIdentifier> computers, OperateMode mode, Boolean delFlag)
        {
            // The list overload returns the per-computer results and honours the caller's mode.
            Operation operation = new DeleteComputerListOperation(computers, mode, delFlag);
            operation.Work(this._context);
            return operation.Result as IList<OperateResult>;
        }

        /// <summary>
        /// 指定したコンピュータのネットワーク情報其の他等を変更する関数
        /// computerInfoはコンピュータ情報
        /// </summary>
        /// <param name="computerInfo"></param>
        public void UpDateComputerKeyinfor(IComputerInfo computerInfo)
        {
            Operation operation = new UpdateComputerKeyInfoOperation(computerInfo);
            operation.Work(this._context);
        }

        /// <summary>
        /// 全てのコンピュータ情報を取得する(照会属性限定）
        /// </summary>
        public IList<IComputerInfo> GetAllComputerProperty()
        {
            Operation operation = new GetAllComputerPropertyOperation();
            operation.Work(this._context);
            return operation.Result as IList<IComputerInfo>;
        }

        /// <summary>
        /// WOL Operation Get CMP Status Information.
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="macAddress"></param>
        /// <param name="getPowerStatus"></param>
        /// <param name="mode"></param>
        public IComputerInfo GetTargetInfo(string uuid, string macAddress, GetPowerStatusKind getPowerStatus, int mode)
        {
            // Builds a one-element search list so the single-computer lookup reuses the list
            // overload, with service status set to GetServiceStatusKind.None.
            ComputerIdentifier id = new ComputerIdentifier(uuid, macAddress);
            List<ComputerSearchInfo> idList = new List<ComputerSearchInfo>(1);
            idList.Add(new ComputerSearchInfo
            {
                ID = id ,
                GetPowerStatus = getPowerStatus
            });
            IList<IComputerInfo> result = GetTargetInfo(idList, mode, GetServiceStatusKind.None);
           
            // Example: for one uuid and MAC, a Result holding two entries returns only the first,
            // and a null or empty Result returns null.
            if (result != null && result.Count > 0)
            {
                return result[0];
            }
            return null;
        }

        /// <summary>
        /// WOL Operation Get CMP Status Information.
        /// </summary>
        /// <param name="computerSearchInfoList"></param>
        /// <param name="mode"></param>
        /// <param name="getServiceStatus"></param>
        public IList<IComputerInfo> GetTargetInfo(IList<ComputerSearchInfo> computerSearchInfoList, Int32 mode, GetServiceStatusKind getServiceStatus)
        {
            // The search list, mode and service-status kind are forwarded unchanged.
            Operation operation = new GetTargetInfoOperation(computerSearchInfoList, mode, getServiceStatus);
            operation.Work(this._context);
            return operation.Result as IList<IComputerInfo>;
        }

        #endregion

        #region ScenarioOperation

        /// <summary>
        /// 全てのスケジュール情報を取得する
        /// </summary>
        public IList<IScenarioInfo> GetAllScenarioInfos()
        {
            Operation operation = new GetAllScenarioInfosOperation();
            operation.Work(this._context);

            return operation.Result as IList<IScenarioInfo>;
        }

        /// <summary>
        /// 指定したスケジュール情報を取得する
        /// </summary>
        /// <param name="scenarioName"></param>
        public IScenarioInfo GetScenarioInfo(string scenarioName)
        {
            // Uses scenario group id "0"; the list overload below passes the same id.
            Operation operation = new GetScenarioInfoOperation(scenarioName, "0");
            operation.Work(this._context);
            return operation.Result as IScenarioInfo;
        }
        /// <summary>
        /// 指定したスケジュール情報を取得する
        /// </summary>
        /// <param name="scenarioName">指定したスケジュール情報</param>
        /// <param name="scenarioGroupId">スケジュールグループID</param>
        public IScenarioInfo GetScenarioInfo(string scenarioName, string scenarioGroupId)
        {
            Operation operation = new GetScenarioInfoOperation(scenarioName, scenarioGroupId);
            operation.Work(this._context);
            return operation.Result as IScenarioInfo;
        }

        /// <summary>
        /// 指定したスケジュールリストの情報を取得する
        /// </summary>
        /// <param name="scenarioNames"></param>
        public IList<IScenarioInfo> GetScenarioInfo(IList<string> scenarioNames)
        {
            // A null names list gives an empty result. Otherwise one operation runs per name, and
            // a lookup yielding null adds a null entry, so the output keeps the input's count and
            // order.
            List<IScenarioInfo> result = new List<IScenarioInfo>();
            if (scenarioNames != null)
            {
                foreach (string scenarioName in scenarioNames)
                {
                    result.Add(GetScenarioInfo(scenarioName, "0"));
                }
            }
            return result;
        }

        /// <summary>
        /// is used to add new scenario
        /// </summary>
        /// <param name="scenario"></param>
        public void AddScenario(IScenarioInfo scenario)
        {
            Operation operation = new AddScenarioOperation(scenario);
            operation.Work(this._context);
        }
        
        /// <summary>
        /// スケジュール情報を編集する方法
        /// </summary>
        /// <param name="scenario"></param>
        public void UpdateScenarioInfo(IScenarioInfo scenario)
        {
            Operation operation = new UpdateScenarioInfoOperation(scenario);
            operation.Work(this._context);
        }

        /// <summary>
        /// 指定したスケジュールを削除する方法
        /// </summary>
        /// <param name="scenarioName"></param>
        public void DeleteScenario(String groupId, String scenarioName)
        {
            string[] names = new string[1];
            names[0] = scenarioName;
            // The single-name delete wraps the name in a one-element array with KeepOnProcessing
            // and discards the results.
            Operation operation = new DeleteScenarioOperation(groupId, names, (OperateMode)NotifyErrorAction.KeepOnProcessing);
            operation.Work(this._context);
        }

        /// <summary>
        /// スケジュール管理で複数のスケジュールを削除する方法
        /// </summary>
        /// <param name="scenarioNames"></param>
        public IList<OperateResult> DeleteScenario(String groupName, String[] scenarioNames, OperateMode mode)
        {
            // The array overload returns per-scenario results and honours the caller's mode.
            Operation operation = new DeleteScenarioOperation(groupName, scenarioNames, mode);
            operation.Work(this._context);
            return operation.Result as IList<OperateResult>;
        }

        /// <summary>
        /// GetScenarioInfoByArch function is used to get information
        /// of archive information, which is saved in special scenario
        /// </summary>
        public IScenarioInfo GetScenarioInfoByArch()
        {
            Operation operation = new GetScenarioInfoByArchOperation();
            operation.Work(this._context);
            return operation.Result as IScenarioInfo;
        }

        /// <summary>
        /// アサイングループ対応。
        /// アサイングループ「全てのコンピュータ」直下にある、
        /// アサイングループ情報を取得する
        /// </summary>
        public IScenarioInfo GetDefaultScenarioInfo()
        {
            Operation operation = new GetDefaultScenarioInfoOperation();
            operation.Work(this._context);
            return operation.Result as IScenarioInfo;
        }

        #endregion

        #region CMPMenu
        /// <summary>
        /// 新規登録されたCMP情報を取得する。
        /// </summary>
        /// <param name="numOfStartRecord"></param>
        /// <param name="sortKey"></param>
        /// <param name="requestRecordNumber"></param>
        public IList<IComputerInfo> GetComputerFromNewGroup(Int32 numOfStartRecord, Int32 sortKey, Int32 requestRecordNumber)
        {
            Operation operation = new GetComputerFromNewGroupOperation(numOfStartRecord, sortKey, requestRecordNumber);
            operation.Work(this._context);
            return operation.Result as IList<IComputerInfo>;
        }

        /// <summary>
        /// 新規登録グループを削除する。
        /// </summary>
        public void DeleteNewComputerGroup()
        {
            Operation operation = new DeleteNewComputerGroupOperation();
            operation.Work(this._context);
        }



        #endregion

        #region ScenarioGroup
        /// <summary>
        /// スケジュールグループツリーから配下のスケジュールグループ情報を取得する
        /// </summary>
        /// <param name="groupId"></param>
        public ScenarioGroupListInfo GetDirectGroupOfScenarioGroup(String groupId)
        {
            Operation operation = new GetDirectGroupOfScenarioGroupOperation(groupId);
            operation.Work(this._context);

            return operation.Result as ScenarioGroupListInfo;
        }
        /// <summary>
        /// スケジュールグループの一覧を取得する
        /// </summary>
        public ScenarioGroupListInfo GetDirectGroupOfScenarioGroup()
        {
            // The parameterless overload queries group id "0", the same id the one-argument
            // GetScenarioInfo uses.
            Operation operation = new GetDirectGroupOfScenarioGroupOperation("0");
            operation.Work(this._context);

            return operation.Result as ScenarioGroupListInfo;
        }

        /// <summary>
        /// スケジュールグループツリーで配下にスケジュールグループを作成する
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="parentGroupId"></param>
        public void AddScenarioGroup(String groupName, String parentGroupId)
        {
            Operation operation = new AddScenarioGroupOperation(groupName, parentGroupId);
            operation.Work(this._context);
        }

        /// <summary>
        /// スケジュールグループツリーからスケジュールグループ情報を変更する
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="newName"></param>
        public void UpdateScenarioGroup(String groupId, String newName)
        {
            Operation operation = new UpdateScenarioGroupOperation(groupId, newName);
            operation.Work(this._context);
        }

        /// <summary>
        /// スケジュールグループツリーから配下にスケジュールグループを削除する
        /// </summary>
        /// <param name="groupId"></param>
        public void DeleteScenarioGroup(String groupId)
        {
            Operation operation = new DeleteScenarioGroupOperation(groupId);
            operation.Work(this._context);
        }

        /// <summary>
        /// スケジュールグループツリーから配下のスケジュール情報を取得する関数
        /// </summary>
        /// <param name="groupId"></param>
        public ScenarioListInfo GetDirectScenarioOfScenarioGroup(String groupId, Int32 num, Int32 key, Int32 count)
        {
            // num, key and count are forwarded unchanged as the start, sort key and count for the
            // listing.
            Operation operation = new GetDirectScenarioOfScenarioGroupOperation(groupId, num, key, count);
            operation.Work(this._context);

            return operation.Result as ScenarioListInfo;
        }
        #endregion

        #region Drag&Drop

        /// <summary>
        /// MoveComputer
        /// </summary>
        /// <param name="GroupId"></param>
        /// <param name="computers"></param>
        public void MoveComputer(String GroupId, IList<ComputerIdentifier> computers, Boolean delFlag)
        {
            // Without a destination path, String.Empty is passed as destGroupPath.
            Operation operation = new MoveComputerOperation(GroupId, String.Empty, computers, delFlag);
            operation.Work(this._context);
        }

        /// <summary>
        /// [Drag & Drop]MoveComputer
        /// </summary>
        /// <param name="GroupId"></param>
        /// <param name="destGroupPath"></param>
        /// <param name="computers"></param>
        public void MoveComputer(String GroupId, String destGroupPath, IList<ComputerIdentifier> computers, Boolean delFlag)
        {
            Operation operation = new MoveComputerOperation(GroupId, destGroupPath, computers, delFlag);

            operation.Work(this._context);
        }

        #endregion

        #region Group

        /// <summary>
        ///ネットワーク情報変更
        /// Set Group Network Infor
        /// </summary>
        /// <param name="groupId">Group Id</param>
        /// <param name="setForObjectOfGrp">Set Forward Object Group</param>
        /// <param name="Network">nwk information</param>
        public void SetNetInfoForGrp(String groupId, ReflectSign setForObjectOfGrp, NetworkInfo Network)
        {
            // The reflect sign and network information are forwarded as given.
            Operation operation = new SetNetInfoForGrpOperation(groupId, setForObjectOfGrp, Network);
            operation.Work(this._context);
        }

        /// <summary>
        /// Get KernelInfo list 
        /// 返り値はIList<IkernelInfo>
        /// current machine support kernel list information retrieval
        /// </summary>
        public  IList<IKernelInfo> GetKernelInfoList()
        {
            Operation operation = new GetKernelInfoListOperation();
            operation.Work(this._context);
            return operation.Result as IList<IKernelInfo>;
        }
        #endregion

        #region Computer

        /// <summary>
        /// ネットワーク情報変更
        /// </summary>
        /// <param name="CMPIdentifier">CMP識別子</param>
        /// <param name="Network">nwk</param>
        /// <param name="ip"></param>
        public void SetNetInfoForCMP(ComputerIdentifier CMPIdentifier, NetworkInfo Network, String ip)
        {
            // The ip string is passed separately from the NetworkInfo and is not checked here.
            Operation operation = new SetNetInfoForCMPOperation(CMPIdentifier, Network, ip);
            operation.Work(this._context);
        }

        /// <summary>
        /// CMPに関わったネットワーク情報及びIP設定情報を取得する
        /// </summary>
        /// <param name="CMPIdentifier">CMP識別子</param>
        /// <returns>NetworkInfo</returns>
        public NetworkInfo GetNetInfoOfCMP(ComputerIdentifier CMPIdentifier)
        {
            Operation operation = new GetNetInfoOfCMPOperation(CMPIdentifier);
            operation.Work(this._context);
            return operation.Result as NetworkInfo;
        }

        #endregion

        #region DiskViewer
        /// <summary>
        /// [Get Disk Viewer Infor]
        /// ディスクビューアを指定したUUIDかMACアドレスから情報を取得する
        /// </summary>
        /// <param name="identifier"></param>
        public IList<IDiskInfo> GetDiskViewerInfo(ComputerIdentifier identifier , int computerId)
        {
            // Both the identifier and the numeric computer id are forwarded.
            Operation operation = new GetDiskViewerInfoOperation(identifier , computerId);
            operation.Work(this._context);
            return operation.Result as IList<IDiskInfo>;
        }
        #endregion

        #region Create

        /// <summary>
        /// シナリオを指定したグループに移動する
        /// </summary>
        /// <param name="destGroupId"></param>
        /// <param name="sourGroupId"></param>
        /// <param name="scenarioNameList"></param>
        public void MoveScenario(string destGroupId, string sourGroupId, IList<string> scenarioNameList)
        {
            // The destination and source group ids come first in this method but keep their order
            // when handed to the operation.
            Operation operation = new MoveScenarioOperation(destGroupId, sourGroupId, scenarioNameList);
            operation.Work(this._context);
        }

        #endregion

        #region Clienthan change the status of the scenario is said.
        /// <summary>
        /// Check status of the scenario.
        /// </summary>
        /// <param name="scenarioName"></param>
        public void CheckScenarioStatus(String scenarioName)
        {
            Operation operation = new CheckScenarioStatusOperation(scenarioName);
            operation.Work(this._context);
        }

        /// <summary>
        /// Get execution status of scenarios of computers.
        /// </summary>
        /// <param name="computerIds"></param>
            public IList<IScenarioExecutionStatusInfo> GetScenarioStatus(IList<ComputerIdentifier> computerIds, Int32 fromPolling)
        {
            // fromPolling is forwarded as an int, exactly as received.
            Operation operation = new GetScenarioStatusOperation(computerIds, fromPolling);
            operation.Work(this._context);
            return operation.Result as IList<IScenarioExecutionStatusInfo>; 
        }

        #endregion

        #region Log
        /// <summary>
        /// DpmWebService TmpGetLog
        /// </summary>
        /// <param name="actionType">ActionType</param>
        /// <param name="sortKey">sortKey</param>
        /// <param name="iRequestItems">iRequestItems</param>
        /// <param name="iBeginNum">iBeginNum</param>
        /// <returns>LogListInfo</returns>
        public LogListInfo GetAdmServerLog(Int32 actionType, Int32 sortKey, Int32 iRequestItems, Int32 iBeginNum)
        {
            // Sort key and paging values pass through unchanged.
            Operation operation = new GetAdmServerLogOperation(actionType, sortKey, iRequestItems, iBeginNum);
            operation.Work(this._context);
            return operation.Result as LogListInfo;
        }

        ///<summary>
        /// DpmWebService TmpGetLog
        /// </summary>
        /// <param name="actionType">ActionType</param>
        /// <param name="sortKey">sortKey</param>
        /// <param name="iRequestItems">iRequestItems</param>
        /// <param name="iBeginNum">iBeginNum</param>
        /// <returns>FileLogListInfo</returns>
        public FileLogListInfo GetFileLog(Int32 actionType, Int32 sortKey, Int32 iRequestItems, Int32 iBeginNum)
        {
            Operation operation = new GetFileLogOperation(actionType, sortKey, iRequestItems, iBeginNum);
            operation.Work(this._context);
            return operation.Result as FileLogListInfo;
        }

        /// <summary>
        /// 表示ログを削除する処理
        /// </summary>
        public void DeleteAdmServerLog()
        {
            Operation operation = new DeleteAdmServerLogOperation();
            operation.Work(this._context);
        }
        #endregion

        #region FileSystem
        /// <summary>
        /// 対象DPMサーバ共有フォルダの配下にあるフォルダ名群を取得する
        /// </summary>
        /// <param name="path"></param>
        public String[] GetShareFolder(String path)
        {
            // The path string is forwarded without normalization, here and in GetShareFile and
            // CreateFolder.
            Operation operation = new GetShareFolderOperation(path);
            operation.Work(this._context);
            return operation.Result as String[];
        }

        /// <summary>
        /// 対象DPMサーバ共有フォルダの配下にあるファイル名郡を取得する
        /// </summary>
        /// <param name="path"></param>
        public String[] GetShareFile(String path)
        {
            Operation operation = new GetShareFileOperation(path);
            operation.Work(this._context);
            return operation.Result as String[];
        }

        /// <summary>
        /// 対象DPMサーバに指定のフォルダを作成する
        /// </summary>
        /// <param name="path"></param>
        public void CreateFolder(String path)
        {
            Operation operation = new CreateFolderOperation(path);
            operation.Work(this._context);
        }

        /// <summary>
        /// リソースファイルに対してフィル名の変更・削除を実施する
        /// </summary>
        /// <param name="cominfor"></param>
        public Int32 ExecFileSystem(IComputerFileInfo cominfor)
        {
            Operation operation = new ExecFileSystemOperation(cominfor);
            operation.Work(this._context);
            // The Result is unboxed to Int32, so the operation must return a boxed int.
            return (Int32)operation.Result;
        }

        public IComputerFileInfo GetFileSystem(String uuid, String mac, String curpath, Int32 num, Int32 key, Int32 count)
        {
            // The uuid, MAC, current path and paging values are forwarded unchanged.
            Operation operation = new GetFileSystemOperation(uuid, mac, curpath, num, key, count);
            operation.Work(this._context);
            return operation.Result as IComputerFileInfo;
        }
        #endregion

        #region HWInfomenu
        /// <summary>
        /// 指定したCMPのハードウエア情報を取得する
        /// </summary>
        /// <param name="uuid">UUID</param>
        /// <param name="mac">MACAddress</param>
        /// <returns>HWInfoList</returns>
        public HWInfoList GetHWInfo(String uuid, String mac)
        {
            // Uuid and MAC are forwarded as given.
            Operation operation = new GetHWInfoOperation(uuid, mac);
            operation.Work(this._context);
            return operation.Result as HWInfoList;
        }
        #endregion
    }
}
