/*
 * Receives one image-creation request from a console connection, forwards it to the web API, and
 * answers with a single integer result. The command number given at construction decides which of
 * three record layouts Recv reads: package data with file and registry lists, a short Linux OS
 * record, or a long Linux install-parameter record. Each receive helper builds its model object
 * field by field in wire order, logs every value, and stores the object in the shared data field.
 * Recv then records the matching create type. Exec passes that type and data to the web API and
 * sets the result to zero, and Send writes the result back, so the three calls must run in the
 * order Recv, Exec, Send on the same instance.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    /// <summary>
    /// PackageマスタのイメージファイルをDPMサーバへ転送する。
    /// （新規登録・編集画面の「ファイル名」、「実体参照」、「実体登録」）
    /// </summary>
    public class LACCreateImage : LibAPICmd
    {

        #region 内部定義

        #region コマンド定数定義

        /// <summary>
        /// パッケージ作成情報設定 要求コマンドコード
        /// </summary>
        private const int CreatePackageImageData = 45;
        /// <summary>
        /// Linux OS作成情報設定 要求コマンドコード
        /// </summary>
        private const int CreateLinuxOSImageData = 46;
        /// <summary>
        /// Linux インストールパラメータ作成情報設定 要求コマンドコード
        /// </summary>
        private const int CreateLinuxInstallParaImageData = 47;
        #endregion

        #endregion 内部定義

        #region 内部変数

        /// <summary>
        ///  パッケージ作成情報設定
        /// </summary>
        private Caltetix.Dpm.Model.CreatePackageImageInfo packageInfo = null;
        /// <summary>
        /// Linux OS作成情報設定
        /// </summary>
        private Caltetix.Dpm.Model.CreateLinuxOSInfo linuxOSInfo = null;
        /// <summary>
        /// Linux インストールパラメータ作成情報設定
        /// </summary>
        private Caltetix.Dpm.Model.CreateLinuxInstallParaInfo linuxInstallParainfo = null;
        /// <summary>
        /// 作成種別
        /// </summary>
        private Caltetix.Dpm.Model.CreateType type;
        /// <summary>
        /// 作成情報
        /// </summary>
        private Object data = null;
        /// <summary>
        /// 処理結果
        /// </summary>
        private int _webResult;
        /// <summary>
        /// コマンド
        /// </summary>
        private int _cmdNo;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cmdNo">コマンド</param>
        public LACCreateImage(int cmdNo)
        {
            // The command number is fixed for the life of the instance. Recv compares it against
            // the three request codes 45, 46 and 47, and any other value makes Recv throw before a
            // single field is read from the connection.
            _cmdNo = cmdNo;
        }

        #endregion

        #region パブリック メソッド
        /// <summary>
        /// 要求電文受信
        /// </summary>
        /// <param name="ConnTunnel">LibAPI通信管理クラスのインスタンス</param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Locking on the connection object keeps the whole record read in one piece against
            // any other code that locks the same tunnel. Another reader therefore cannot take
            // bytes from the middle of this request and shift every later field.
            lock (ConnTunnel)
            {
                // Each case calls its reader first and sets the create type only after the reader
                // returns. If a read throws, type keeps its earlier value, and data may still hold
                // the object from an earlier request.
                switch (_cmdNo)
                {
                    case CreatePackageImageData:
                        RecvPackageImageData(ConnTunnel);
                        type = Caltetix.Dpm.Model.CreateType.PACKAGE;
                        break;
                    case CreateLinuxOSImageData:
                        RecvLinuxOSImageData(ConnTunnel);
                        type = Caltetix.Dpm.Model.CreateType.LINUX_OS;
                        break;
                    case CreateLinuxInstallParaImageData:
                        RecvLinuxInstallParaImageData(ConnTunnel);
                        type = Caltetix.Dpm.Model.CreateType.LINUX_INSTALLPARAM;
                        break;
                    default:
                        // An unknown command number ends here with an exception and leaves type
                        // and data untouched, so data stays null if Exec is called afterwards on a
                        // fresh instance.
                        throw new InternalOperationException(DpmWebErrorCode.ERR_INVALIDCOMMAND);
                }
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 処理実行
        /// </summary>
        public override void Exec()
        {
            // Exec does no reading or writing on the connection. It depends entirely on the type
            // and data fields that Recv filled in, and it looks up the API object by the session
            // ID of this command.
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Webインターフェースへ処理を委譲する
            DpmAPIManager.GetAPI(SessionID).Package.CreatImageData(this.type,this.data);
            // The result is set to zero only after the web API call returns normally. If that call
            // throws, this line is skipped and the exception leaves Exec, so zero is the only
            // value Exec ever stores in the result.
            _webResult = (int)LibAPIRetCode.LAE_Success;

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// DPM Console（FC）へデータ送信
        /// </summary>
        /// <param name="ConnTunnel">LibAPI通信管理クラスのインスタンス</param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Send writes exactly one integer and nothing else, so the console side reads a single
            // result value per request whichever of the three layouts was received.
            lock (ConnTunnel)
            {
                // The value is whatever Exec last stored. The field starts at zero and Exec only
                // assigns zero, so the reply is zero whenever Send runs.
                ConnTunnel.WriteInt(_webResult);
            }

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
        
        #endregion

        #region プライベート メソッド
        /// <summary>
        /// パッケージ作成情報設定
        /// </summary>
        /// <param name="ConnTunnel">LibAPI通信管理クラスのインスタンス</param>
        private void RecvPackageImageData(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // A new model object is made for every call, so values from an earlier request on the
            // same instance never carry into this one. Every read below must stay in the order the
            // console writes them: the stream carries no field names, so one moved line shifts all
            // later values.
            packageInfo = new Caltetix.Dpm.Model.CreatePackageImageInfo();
            //パッケージID
            packageInfo.PackageID = ConnTunnel.ReadUTF8();
            // Trace logging follows every read, so a trace log lists the received fields in wire
            // order and shows where reading stopped if a later read fails.
            DpmLog.Trace.DebugFormat("PackageID={0}", packageInfo.PackageID);
            //パッケージイメージ情報: パッケージ種別
            packageInfo.PkgType = (Caltetix.Dpm.Model.PackageCreateKind)DataAccessHelper.ReadEnum(typeof(Caltetix.Dpm.Model.PackageCreateKind), ConnTunnel.ReadInt(), Caltetix.Dpm.Model.PackageCreateKind.EXEC_FILE);
            DpmLog.Trace.DebugFormat("PkgType={0}", packageInfo.PkgType.ToString());
            //パッケージイメージ情報: 重要度
            packageInfo.UrgencyLevel = (Caltetix.Dpm.Model.PackageLevel)DataAccessHelper.ReadEnum(typeof(Caltetix.Dpm.Model.PackageLevel), ConnTunnel.ReadInt(), Caltetix.Dpm.Model.PackageLevel.LOW);
            DpmLog.Trace.DebugFormat("UrgencyLevel={0}", packageInfo.UrgencyLevel.ToString());
            //パッケージイメージ情報: MS番号
            packageInfo.MSNumber = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("MSNumber={0}", packageInfo.MSNumber.ToString());
            //パッケージイメージ情報: 版数（メジャー）
            packageInfo.MajorVersion = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("MajorVersion={0}", packageInfo.MajorVersion.ToString());
            //パッケージイメージ情報: 版数（マイナー）
            packageInfo.MinorVersion = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("MinorVersion={0}", packageInfo.MinorVersion.ToString());
            //パッケージイメージ情報: パッケージ説明
            packageInfo.PkgDesc = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("PkgDesc={0}", packageInfo.PkgDesc.ToString());
            //パッケージイメージ情報: 版リリース日
            packageInfo.ReleaseDate = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("ReleaseDate={0}", packageInfo.ReleaseDate.ToString());
            //パッケージイメージ情報: フォルダリスト
            packageInfo.FolderList.AddRange(ConnTunnel.ReadStringArray());
            for (int i = 0; i < packageInfo.FolderList.Count; i++)
            {
                // The index is concatenated into the format string itself, so for i = 2 the format
                // becomes FolderList[2]={0} and only the value goes through the placeholder.
                DpmLog.Trace.DebugFormat("FolderList["+i+"]={0}",packageInfo.FolderList[i].ToString());
            }
            //パッケージイメージ情報: 実行ファイル
            packageInfo.ExecFile = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("ExecFile={0}", packageInfo.ExecFile.ToString());
            //パッケージイメージ情報: インストールパラメータ
            packageInfo.InstallParam = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("InstallParam={0}", packageInfo.InstallParam.ToString());
            //パッケージイメージ情報: インストール後再起動
            packageInfo.BootAfterInstall = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("BootAfterInstall={0}", packageInfo.BootAfterInstall.ToString());
            //パッケージイメージ情報: 単独インストール
            packageInfo.InstallAlone = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("InstallAlone={0}", packageInfo.InstallAlone.ToString());
            //ファイル情報
            int fileCount = ConnTunnel.ReadInt();
            for (int i = 0; i < fileCount; i++)
            {
                PkgFileInfo info = new PkgFileInfo();
                info.FilePath = ConnTunnel.ReadUTF8();
                DpmLog.Trace.DebugFormat("FilePath[" + i + "]={0}", info.FilePath.ToString());
                info.FileVersion = ConnTunnel.ReadUTF8();
                DpmLog.Trace.DebugFormat("FileVersion[" + i + "]={0}", info.FileVersion.ToString());
                info.ChangeType = (ChangeType)DataAccessHelper.ReadEnum(typeof(ChangeType), ConnTunnel.ReadInt(), Caltetix.Dpm.Model.ChangeType.NONE);
                DpmLog.Trace.DebugFormat("ChangeType[" + i + "]={0}", info.ChangeType.ToString());
                packageInfo.PkgFilelist.Add(info);
            }
            //レジストリ情報
            fileCount = ConnTunnel.ReadInt();
            for (int i = 0; i < fileCount; i++)
            {
                PkgRegInfo info = new PkgRegInfo();
                info.KeyName = ConnTunnel.ReadUTF8();
                DpmLog.Trace.DebugFormat("KeyName[" + i + "]={0}", info.KeyName.ToString());
                info.Name = ConnTunnel.ReadUTF8();
                DpmLog.Trace.DebugFormat("Name[" + i + "]={0}", info.Name.ToString());
                // Registry type and change type are each sent as a plain integer and mapped
                // through the enum helper, each with its own enum value as the last argument.
                info.RegType = (REGTYPE)DataAccessHelper.ReadEnum(typeof(REGTYPE), ConnTunnel.ReadInt(), Caltetix.Dpm.Model.REGTYPE.REG_DWORD);
                DpmLog.Trace.DebugFormat("RegType[" + i + "]={0}", info.RegType.ToString());
                info.ChangeType = (ChangeType)DataAccessHelper.ReadEnum(typeof(ChangeType), ConnTunnel.ReadInt(), Caltetix.Dpm.Model.ChangeType.NONE);
                DpmLog.Trace.DebugFormat("ChangeType[" + i + "]={0}", info.ChangeType.ToString());
                info.ValueData = ConnTunnel.ReadUTF8();
                DpmLog.Trace.DebugFormat("ValueData[" + i + "]={0}", info.ValueData.ToString());
                packageInfo.PkgReglist.Add(info);
            }

            // The finished object is published to data only now, so data still holds its previous
            // value, or null, if any read above throws.
            this.data = packageInfo;

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Linux OS作成情報設定
        /// </summary>
        /// <param name="ConnTunnel">LibAPI通信管理クラスのインスタンス</param>
        private void RecvLinuxOSImageData(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The Linux OS record is short and flat: a string, one enum, then two more strings,
            // with no count-prefixed lists.
            linuxOSInfo = new Caltetix.Dpm.Model.CreateLinuxOSInfo();
            //添付ファイルタブ: OSNAME
            linuxOSInfo.OSName = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("OSName={0}", linuxOSInfo.OSName);
            //添付ファイルタブ: OSTYPE
            linuxOSInfo.InstallOS = (Caltetix.Dpm.Model.LinuxOSType)DataAccessHelper.ReadEnum(typeof(Caltetix.Dpm.Model.LinuxOSType), ConnTunnel.ReadInt(), Caltetix.Dpm.Model.LinuxOSType.redhat_x86_64);
            DpmLog.Trace.DebugFormat("InstallOS={0}", linuxOSInfo.InstallOS.ToString());
            //添付ファイルタブ: initrdモジュール用ディレクトリ名
            linuxOSInfo.InitrdDir = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("InitrdDir={0}", linuxOSInfo.InitrdDir.ToString());
            //添付ファイルタブ: OSイメージCDのISOファイル
            linuxOSInfo.ISOFullPath = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("ISOFullPath={0}", linuxOSInfo.ISOFullPath.ToString());

            // Storing into data is the last step, so Exec sees this object only after all four
            // fields were read.
            this.data = linuxOSInfo;

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Linux インストールパラメータ作成情報設定
        /// </summary>
        /// <param name="ConnTunnel">LibAPI通信管理クラスのインスタンス</param>
        private void RecvLinuxInstallParaImageData(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The install-parameter record is the longest layout. It has header strings, then
            // grouped sections for base settings, boot loader, disk with a partition list,
            // network, authentication, firewall, X Window, a software list and script settings,
            // all read back to back with no separators.
            linuxInstallParainfo = new Caltetix.Dpm.Model.CreateLinuxInstallParaInfo();
            //添付ファイルタブ: パラメータファイル名
            linuxInstallParainfo.InstallParamName = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("InstallParamName={0}", linuxInstallParainfo.InstallParamName.ToString());
            //添付ファイルタブ: DPMサーバのIPアドレスサーバ
            linuxInstallParainfo.DPMServerIP = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("DPMServerIP={0}", linuxInstallParainfo.DPMServerIP.ToString());


            //反映タブ1: 共通情報: OS種別
            linuxInstallParainfo.BaseInfo.InstallOS = (Caltetix.Dpm.Model.LinuxOSType)DataAccessHelper.ReadEnum(typeof(Caltetix.Dpm.Model.LinuxOSType), ConnTunnel.ReadInt(), Caltetix.Dpm.Model.LinuxOSType.redhat_x86_64);
            DpmLog.Trace.DebugFormat("InstallOS={0}", linuxInstallParainfo.BaseInfo.InstallOS.ToString());
            //反映タブ1: 共通情報: UEFIモード
            linuxInstallParainfo.BaseInfo.UEFIMode = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("UEFIMode={0}", linuxInstallParainfo.BaseInfo.UEFIMode.ToString());
            //反映タブ1: 共通情報: キーボード
            linuxInstallParainfo.BaseInfo.Keyboard = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("Keyboard={0}", linuxInstallParainfo.BaseInfo.Keyboard.ToString());
            //反映タブ1: 共通情報: タイムゾーン
            linuxInstallParainfo.BaseInfo.Timezone = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("Timezone={0}", linuxInstallParainfo.BaseInfo.Timezone.ToString());
            //反映タブ1: 共通情報: ディスク
            linuxInstallParainfo.BaseInfo.Device = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("Device={0}", linuxInstallParainfo.BaseInfo.Device.ToString());
            //反映タブ1: 共通情報: NFSサーバ名
            linuxInstallParainfo.BaseInfo.NFSServer = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("NFSServer={0}", linuxInstallParainfo.BaseInfo.NFSServer.ToString());
            //反映タブ1: 共通情報: NFSサーバ上のブートディレクトリ
            linuxInstallParainfo.BaseInfo.BootDirectory = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("BootDirectory={0}", linuxInstallParainfo.BaseInfo.BootDirectory.ToString());

            //反映タブ1: ブートローダ情報: 新規インストールで新規インストール
            linuxInstallParainfo.BootLoaderInfo.NewInstallBootLoader = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("NewInstallBootLoader={0}", linuxInstallParainfo.BootLoaderInfo.NewInstallBootLoader.ToString());
            //反映タブ1: ブートローダ情報: GRUBパスワード
            linuxInstallParainfo.BootLoaderInfo.GRUBPassword = ConnTunnel.ReadUTF8();
            // The password is read like any other string, but only a fixed mask is written to the
            // trace log, so its value never appears in the log output.
            DpmLog.Trace.DebugFormat("GRUBPassword={0}", "********");
            //反映タブ1: ブートローダ情報: ブートレコード
            linuxInstallParainfo.BootLoaderInfo.Location = ConnTunnel.ReadInt();
            DpmLog.Trace.DebugFormat("Location={0}", linuxInstallParainfo.BootLoaderInfo.Location.ToString());
            //反映タブ1: ブートローダ情報: カーネルパラメータ
            linuxInstallParainfo.BootLoaderInfo.KernelParam = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("KernelParam={0}", linuxInstallParainfo.BootLoaderInfo.KernelParam.ToString());

            //反映タブ1: ディスク情報: マスターブートレコードをクリア
            linuxInstallParainfo.DiskInfo.ClearMasterBootRecord = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("ClearMasterBootRecord={0}", linuxInstallParainfo.DiskInfo.ClearMasterBootRecord.ToString());
            //反映タブ1: ディスク情報: 初期化するパーティション
            linuxInstallParainfo.DiskInfo.PartitionSetting = (Caltetix.Dpm.Model.PartitionSetting)DataAccessHelper.ReadEnum(typeof(Caltetix.Dpm.Model.PartitionSetting), ConnTunnel.ReadInt(), Caltetix.Dpm.Model.PartitionSetting.SerectDelArea);
            DpmLog.Trace.DebugFormat("PartitionSetting={0}", linuxInstallParainfo.DiskInfo.PartitionSetting.ToString());
            //反映タブ1: ディスク情報: 未パーティション領域にディスクラベルを作成
            linuxInstallParainfo.DiskInfo.InitDiskLabel = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("InitDiskLabel={0}", linuxInstallParainfo.DiskInfo.InitDiskLabel.ToString());
            //反映タブ1: ディスク情報: 可能な範囲内で自動的に設定する
            linuxInstallParainfo.DiskInfo.AutoSetPartition = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("AutoSetPartition={0}", linuxInstallParainfo.DiskInfo.AutoSetPartition.ToString());
            //反映タブ1: 作成パーティション
            int count = ConnTunnel.ReadInt();
            for (int i = 0; i < count; i++)
            {
                CreatePartitionInfo info = new CreatePartitionInfo();
                info.MountPoint = ConnTunnel.ReadUTF8();
                DpmLog.Trace.DebugFormat("MountPoint[" + i + "]={0}", info.MountPoint.ToString());
                info.FileSystemType = ConnTunnel.ReadUTF8();
                DpmLog.Trace.DebugFormat("FileSystemType[" + i + "]={0}", info.FileSystemType.ToString());
                info.Size = ConnTunnel.ReadInt();
                DpmLog.Trace.DebugFormat("Size[" + i + "]={0}", info.Size.ToString());
                // The add-size option and the partition location are the only enum fields in a
                // partition record. Both go through the enum helper, while size and maximum size
                // stay plain integers.
                info.AddSizeOption = (Caltetix.Dpm.Model.AddSize)DataAccessHelper.ReadEnum(typeof(Caltetix.Dpm.Model.AddSize), ConnTunnel.ReadInt(), Caltetix.Dpm.Model.AddSize.NOT_ADD);
                DpmLog.Trace.DebugFormat("AddSizeOption[" + i + "]={0}", info.AddSizeOption.ToString());
                info.AddMaxSize = ConnTunnel.ReadInt();
                DpmLog.Trace.DebugFormat("AddMaxSize[" + i + "]={0}", info.AddMaxSize.ToString());
                info.UseSwapSize = ConnTunnel.ReadBoolean();
                DpmLog.Trace.DebugFormat("UseSwapSize[" + i + "]={0}", info.UseSwapSize.ToString());
                info.IsPrimary = ConnTunnel.ReadBoolean();
                DpmLog.Trace.DebugFormat("IsPrimary[" + i + "]={0}", info.IsPrimary.ToString());
                info.PartitionLocation = (Caltetix.Dpm.Model.PartitionLocation)DataAccessHelper.ReadEnum(typeof(Caltetix.Dpm.Model.PartitionLocation), ConnTunnel.ReadInt(), Caltetix.Dpm.Model.PartitionLocation.OPTION_BACK);
                DpmLog.Trace.DebugFormat("PartitionLocation[" + i + "]={0}", info.PartitionLocation.ToString());
                info.Drive = ConnTunnel.ReadUTF8();
                DpmLog.Trace.DebugFormat("Drive[" + i + "]={0}", info.Drive.ToString());
                info.Partition = ConnTunnel.ReadUTF8();
                DpmLog.Trace.DebugFormat("Partition[" + i + "]={0}", info.Partition.ToString());
                info.Format = ConnTunnel.ReadBoolean();
                DpmLog.Trace.DebugFormat("Format[" + i + "]={0}", info.Format.ToString());
                // Each partition is added in arrival order, so the list order matches the order
                // the console sent.
                linuxInstallParainfo.DiskInfo.PartitionList.Add(info);
            }

            //反映タブ2: ネットワーク情報: ホスト名
            linuxInstallParainfo.NetWorkInfo.HostName = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("HostName={0}", linuxInstallParainfo.NetWorkInfo.HostName.ToString());
            //反映タブ2: ネットワーク情報: ネットワークタイプ
            linuxInstallParainfo.NetWorkInfo.NetworkType = ConnTunnel.ReadInt();
            DpmLog.Trace.DebugFormat("NetworkType={0}", linuxInstallParainfo.NetWorkInfo.NetworkType.ToString());
            //反映タブ2: ネットワーク情報: IPアドレス
            linuxInstallParainfo.NetWorkInfo.IpAddress = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("IpAddress={0}", linuxInstallParainfo.NetWorkInfo.IpAddress.ToString());
            //反映タブ2: ネットワーク情報: ネットマスク
            linuxInstallParainfo.NetWorkInfo.NetMask = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("NetMask={0}", linuxInstallParainfo.NetWorkInfo.NetMask.ToString());
            //反映タブ2: ネットワーク情報: ゲートウエイ
            linuxInstallParainfo.NetWorkInfo.Gateway = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("Gateway={0}", linuxInstallParainfo.NetWorkInfo.Gateway.ToString());
            //反映タブ2: ネットワーク情報: ネームサーバ
            linuxInstallParainfo.NetWorkInfo.NameServer = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("NameServer={0}", linuxInstallParainfo.NetWorkInfo.NameServer.ToString());

            //反映タブ2: 認証情報: シャドーパスワードを使用する
            linuxInstallParainfo.AuthorizationInfo.UseShadowPassword = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("UseShadowPassword={0}", linuxInstallParainfo.AuthorizationInfo.UseShadowPassword.ToString());
            //反映タブ2: 認証情報: MD5暗号を使用する
            linuxInstallParainfo.AuthorizationInfo.UseMD5 = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("UseMD5={0}", linuxInstallParainfo.AuthorizationInfo.UseMD5.ToString());
            //反映タブ2: 認証情報: NISドメイン
            linuxInstallParainfo.AuthorizationInfo.NisDomain = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("NisDomain={0}", linuxInstallParainfo.AuthorizationInfo.NisDomain.ToString());
            //反映タブ2: 認証情報: NISサーバ
            linuxInstallParainfo.AuthorizationInfo.NisServer = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("NisServer={0}", linuxInstallParainfo.AuthorizationInfo.NisServer.ToString());
            //反映タブ2: 認証情報: LDAPサーバ
            linuxInstallParainfo.AuthorizationInfo.LdapServer = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("LdapServer={0}", linuxInstallParainfo.AuthorizationInfo.LdapServer.ToString());
            //反映タブ2: 認証情報: LDAPベースDN
            linuxInstallParainfo.AuthorizationInfo.LdapBaseDN = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("LdapBaseDN={0}", linuxInstallParainfo.AuthorizationInfo.LdapBaseDN.ToString());
            //反映タブ2: 認証情報: Kerberosレルム
            linuxInstallParainfo.AuthorizationInfo.Krb5Realm = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("Krb5Realm={0}", linuxInstallParainfo.AuthorizationInfo.Krb5Realm.ToString());
            //反映タブ2: 認証情報: Kerberosサーバ
            linuxInstallParainfo.AuthorizationInfo.Krb5KDC = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("Krb5KDC={0}", linuxInstallParainfo.AuthorizationInfo.Krb5KDC.ToString());
            //反映タブ2: 認証情報: Kerberos管理ドメイン
            linuxInstallParainfo.AuthorizationInfo.Krb5AdminServer = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("Krb5AdminServer={0}", linuxInstallParainfo.AuthorizationInfo.Krb5AdminServer.ToString());
            //反映タブ2: 認証情報: Hesiod LHS
            linuxInstallParainfo.AuthorizationInfo.HesiodLHS = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("HesiodLHS={0}", linuxInstallParainfo.AuthorizationInfo.HesiodLHS.ToString());
            //反映タブ2: 認証情報: Hesiod RHS
            linuxInstallParainfo.AuthorizationInfo.HesiodRHS = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("HesiodRHS={0}", linuxInstallParainfo.AuthorizationInfo.HesiodRHS.ToString());

            //反映タブ2: ネットワーク情報: ファイヤウォールを有効にする
            linuxInstallParainfo.FirewallInfo.EnableFirewall = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("EnableFirewall={0}", linuxInstallParainfo.FirewallInfo.EnableFirewall.ToString());
            //反映タブ2: ネットワーク情報: 着信接続設定
            linuxInstallParainfo.FirewallInfo.Incoming = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("Incoming={0}", linuxInstallParainfo.FirewallInfo.Incoming.ToString());
            //反映タブ2: ネットワーク情報: ポート
            linuxInstallParainfo.FirewallInfo.Port = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("Port={0}", linuxInstallParainfo.FirewallInfo.Port.ToString());

            //反映タブ2: XWindows情報: X-Windows環境を使用する
            linuxInstallParainfo.XWindowInfo.SetXWindow = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("SetXWindow={0}", linuxInstallParainfo.XWindowInfo.SetXWindow.ToString());
            //反映タブ2: XWindows情報: ユーザ定義のデフォルトデスクトップ
            linuxInstallParainfo.XWindowInfo.Desktop = ConnTunnel.ReadInt();
            DpmLog.Trace.DebugFormat("Desktop={0}", linuxInstallParainfo.XWindowInfo.Desktop.ToString());
            //反映タブ2: XWindows情報: サーバ起動時に起動する
            linuxInstallParainfo.XWindowInfo.StartXWindow = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("StartXWindow={0}", linuxInstallParainfo.XWindowInfo.StartXWindow.ToString());

            //反映タブ3: ソフトウェア情報
            linuxInstallParainfo.PackageList.AddRange(ConnTunnel.ReadStringArray());
            for (int i = 0; i < linuxInstallParainfo.PackageList.Count; i++)
            {
                DpmLog.Trace.DebugFormat("PackageList[" + i + "]={0}", linuxInstallParainfo.PackageList[i].ToString());
            }

            //反映タブ4: 追加スクリプト情報: インストール後、chrootしない
            linuxInstallParainfo.ScriptInfo.NoChroot = ConnTunnel.ReadBoolean();
            DpmLog.Trace.DebugFormat("NoChroot={0}", linuxInstallParainfo.ScriptInfo.NoChroot.ToString());
            //反映タブ4: 追加スクリプト情報: スクリプトインタプリタ
            linuxInstallParainfo.ScriptInfo.Interpreter = ConnTunnel.ReadUTF8();
            DpmLog.Trace.DebugFormat("Interpreter={0}", linuxInstallParainfo.ScriptInfo.Interpreter.ToString());
            //反映タブ4: 追加スクリプト情報: スクリプト
            linuxInstallParainfo.ScriptInfo.LstScript.AddRange(ConnTunnel.ReadStringArray());
            for (int i = 0; i < linuxInstallParainfo.ScriptInfo.LstScript.Count; i++)
            {
                DpmLog.Trace.DebugFormat("LstScript[" + i + "]={0}", linuxInstallParainfo.ScriptInfo.LstScript[i].ToString());
            }

            // The finished install-parameter object becomes the data that Exec passes to the web
            // API, together with the LINUX_INSTALLPARAM type that Recv sets after this method
            // returns.
            this.data = linuxInstallParainfo;

            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
        #endregion
    }
}
