/*
 * Serializes an image-creation job into an outgoing message for the update server, using one of
 * three layouts chosen by the command's create type. Pack reads CreateType and hands off to one
 * send method. Each send method locks the connection, lets the base processor write its common
 * part, writes a type marker, then every field in a fixed order, and finally the serial end
 * marker. Lists are sent as a count followed by that many entries. UnPack reads only what the base
 * processor reads, under the same connection lock.
 */
using System;
using System.Linq;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 参考先:FR_03_10_03_基本設計書_DPMサーバ_コマンド
    /// </summary>
    public class CreateImageCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// Stores the command in the inherited Command property; every later step casts it back to
        /// CreateImageCommand, so only that type is expected here.
        /// </summary>
        public CreateImageCommandProcessor(CreateImageCommand createImageCommand)
        {
            this.Command = createImageCommand;
        }


        /// <summary>
        /// 送信処理(DPMサーバ -> AUサーバ)
        /// </summary>
        /// <param name="connect">コネクション</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            //①	作成イメージ種別のチェック
            switch ((this.Command as CreateImageCommand).CreateType)
            {
                // Only these three create types produce output. Any other value falls through the
                // switch, and Pack writes nothing beyond the trace lines, not even the base part,
                // because base.Pack is called only inside the send methods.
                case CreateType.Package://②の処理
                    SendPackageData(connect);
                    break;
                case CreateType.LinuxOS://③の処理
                    SendLinuxOSData(connect);
                    break;
                case CreateType.LinuxInstallPara://④の処理
                    SendLinuxInstallParaData(connect);
                    break;
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 受信処理(DPMサーバ <- AUサーバ) 
        /// </summary>
        /// <param name="connect">コネクション</param>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Starts false, but it is always overwritten by the base result inside the lock.
            bool unpacked = false;
            // Locking on the connection object keeps this read exclusive against other code that
            // locks the same object, such as the send methods here. Monitor locks are re-entrant,
            // so a lock taken on the same object inside base.UnPack on this thread would not
            // block.
            lock (connect)
            {
                // No create-specific reply fields are read, so the result is exactly what the base
                // processor reports.
                unpacked = base.UnPack(connect);
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

            return unpacked;
        }

        /// <summary>
        /// パッケージイメージ設定データ送信
        /// </summary>
        /// <param name="connect"></param>
        private void SendPackageData(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // Data must be a CreatePackageImageInfo. The as cast yields null for any other type,
            // and the first field access below then throws NullReferenceException.
            CreatePackageImageInfo info = (this.Command as CreateImageCommand).Data as CreatePackageImageInfo;
            // The lock spans everything from the base part to the end marker, so no other writer
            // that locks this connection can interleave bytes into the message.
            lock (connect)
            {
                // The base processor's common part must come first. The marker and fields after it
                // are read by position, so this order and the order of every write below form the
                // wire layout.
                base.Pack(connect);

                // Marker 0 identifies the package layout. It pairs with CreateType.Package in the
                // dispatch, just as markers 1 and 2 pair with the two Linux layouts.
                connect.WriteInt(0);

                //パッケージID
                connect.WriteString(info.PackageID, this.Command.IsOldApi);
                // Each write is followed by a debug trace of the same value, so the trace shows
                // the fields in the order they were sent.
                DpmLog.Trace.DebugFormat("PackageID={0}", info.PackageID);

                //パッケージ種別
                connect.WriteInt((int)info.PkgType);
                // The write just above sends PkgType as its underlying int, so the numeric values
                // of that enum, and of the other enums cast the same way below, are part of the
                // wire format.
                DpmLog.Trace.DebugFormat("PkgType={0}", info.PkgType.ToString());

                //パッケージ説明
                connect.WriteString(info.PkgDesc, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("PkgDesc={0}", info.PkgDesc.ToString());

                //リリース日
                connect.WriteString(info.ReleaseDate, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("ReleaseDate={0}", info.ReleaseDate.ToString());

                //緊急度
                connect.WriteInt((int)info.UrgencyLevel);
                DpmLog.Trace.DebugFormat("UrgencyLevel={0}", info.UrgencyLevel.ToString());

                //MS番号
                connect.WriteString(info.MSNumber, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("MSNumber={0}", info.MSNumber.ToString());

                //メジャーバージョン
                connect.WriteString(info.MajorVersion, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("MajorVersion={0}", info.MajorVersion.ToString());

                //マイナーバージョン
                connect.WriteString(info.MinorVersion, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("MinorVersion={0}", info.MinorVersion.ToString());

                //フォルダパス リストの中身が存在しない場合は件数を0で連携する
                connect.WriteInt(info.FolderList.Count);
                // This is a count-prefixed list. For example, two folders send the int 2 followed
                // by two strings, and an empty list sends just 0. The count is taken from Count,
                // so it always matches the number of strings written.
                for (int i = 0; i < info.FolderList.Count; i++)
                {
                    connect.WriteString(info.FolderList[i], this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("FolderList[" + i + "]={0}", info.FolderList[i].ToString());
                }

                //実行ファイル
                connect.WriteString(info.ExecFile, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("ExecFile={0}", info.ExecFile.ToString());

                //インストールパラメータ
                connect.WriteString(info.InstallParam, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("InstallParam={0}", info.InstallParam.ToString());

                //インストール完了後OS起動の有無
                connect.WriteBoolean(info.BootAfterInstall);
                DpmLog.Trace.DebugFormat("BootAfterInstall={0}", info.BootAfterInstall.ToString());

                //単独インストールの対象
                connect.WriteBoolean(info.InstallAlone);
                DpmLog.Trace.DebugFormat("InstallAlone={0}", info.InstallAlone.ToString());

                //ファイルリスト リストの中身が存在しない場合は件数を0で連携する
                connect.WriteInt(info.PkgFilelist.Count);
                // Each file entry is three values in a row: the path string, the version string
                // and the change type as an int. Three entries therefore send the count 3 followed
                // by nine values.
                for (int i = 0; i < info.PkgFilelist.Count; i++)
                {
                    connect.WriteString(info.PkgFilelist[i].FilePath, this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("FilePath[" + i + "]={0}", info.PkgFilelist[i].FilePath.ToString());
                    connect.WriteString(info.PkgFilelist[i].FileVersion, this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("FileVersion[" + i + "]={0}", info.PkgFilelist[i].FileVersion.ToString());
                    connect.WriteInt((int)info.PkgFilelist[i].ChangeType);
                    DpmLog.Trace.DebugFormat("ChangeType[" + i + "]={0}", info.PkgFilelist[i].ChangeType.ToString());
                }

                //レジストリリスト リストの中身が存在しない場合は件数を0で連携する
                connect.WriteInt(info.PkgReglist.Count);
                // Each registry entry is five values: key name, value name and value data as
                // strings, then registry type and change type as ints. Two entries send the count
                // 2 followed by ten values.
                for (int i = 0; i < info.PkgReglist.Count; i++)
                {
                    connect.WriteString(info.PkgReglist[i].KeyName, this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("KeyName[" + i + "]={0}", info.PkgReglist[i].KeyName.ToString());

                    connect.WriteString(info.PkgReglist[i].Name, this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("Name[" + i + "]={0}", info.PkgReglist[i].Name.ToString());

                    connect.WriteString(info.PkgReglist[i].ValueData, this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("ValueData[" + i + "]={0}", info.PkgReglist[i].ValueData.ToString());

                    connect.WriteInt((int)info.PkgReglist[i].RegType);
                    DpmLog.Trace.DebugFormat("RegType[" + i + "]={0}", info.PkgReglist[i].RegType.ToString());

                    connect.WriteInt((int)info.PkgReglist[i].ChangeType);
                    DpmLog.Trace.DebugFormat("ChangeType[" + i + "]={0}", info.PkgReglist[i].ChangeType.ToString());
                }


                // The serial end marker closes the message. Writing it inside the lock means the
                // message is complete before another locking writer can use the connection.
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Sends the Linux OS image layout with four fields after the marker. Data must be a
        /// CreateLinuxOSInfo, otherwise the cast gives null and the field reads throw.
        /// </summary>
        private void SendLinuxOSData(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            CreateLinuxOSInfo info = (this.Command as CreateImageCommand).Data as CreateLinuxOSInfo;
            lock (connect)
            {
                base.Pack(connect);

                // Marker 1 tells the receiver that the OS-image fields follow instead of the
                // package fields.
                connect.WriteInt(1);

                //OS表示名
                connect.WriteString(info.OSName, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("OSName={0}", info.OSName.ToString());

                // OSインストール方法
                connect.WriteInt((int)info.InstallOS);
                DpmLog.Trace.DebugFormat("InstallOS={0}", info.InstallOS.ToString());

                // 初期RAMディスクのディレクトリ
                connect.WriteString(info.InitrdDir, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("InitrdDir={0}", info.InitrdDir.ToString());

                // ISOファイルのパス
                connect.WriteString(info.ISOFullPath, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("ISOFullPath={0}", info.ISOFullPath.ToString());


                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// Sends the install-parameter layout: the name and server address, then nine groups (base,
        /// boot loader, disk, network, authentication, firewall, X Window, package list, scripts)
        /// in that fixed order. Data must be a CreateLinuxInstallParaInfo, and each group object it
        /// holds must be non-null, because every field is read without a check.
        /// </summary>
        private void SendLinuxInstallParaData(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            CreateLinuxInstallParaInfo info = (this.Command as CreateImageCommand).Data as CreateLinuxInstallParaInfo;
            lock (connect)
            {
                base.Pack(connect);

                // Marker 2 selects this layout on the receiving side; it pairs with
                // CreateType.LinuxInstallPara in the dispatch.
                connect.WriteInt(2);

                //インストールパラメータ名
                connect.WriteString(info.InstallParamName, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("InstallParamName={0}", info.InstallParamName.ToString());

                // DPMサーバIPアドレス
                connect.WriteString(info.DPMServerIP, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("DPMServerIP={0}", info.DPMServerIP.ToString());

                // ■１基本情報
                connect.WriteInt((int)info.BaseInfo.InstallOS);
                DpmLog.Trace.DebugFormat("InstallOS={0}", info.BaseInfo.InstallOS.ToString());

                connect.WriteBoolean(info.BaseInfo.UEFIMode);
                DpmLog.Trace.DebugFormat("UEFIMode={0}", info.BaseInfo.UEFIMode.ToString());

                connect.WriteString(info.BaseInfo.Keyboard, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("Keyboard={0}", info.BaseInfo.Keyboard.ToString());

                connect.WriteString(info.BaseInfo.Timezone, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("Timezone={0}", info.BaseInfo.Timezone.ToString());

                connect.WriteString(info.BaseInfo.NFSServer, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("NFSServer={0}", info.BaseInfo.NFSServer.ToString());

                connect.WriteString(info.BaseInfo.Device, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("Device={0}", info.BaseInfo.Device.ToString());

                connect.WriteString(info.BaseInfo.BootDirectory, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("BootDirectory={0}", info.BaseInfo.BootDirectory.ToString());

                // ■２ブートローダー情報
                connect.WriteBoolean(info.BootLoaderInfo.NewInstallBootLoader);
                DpmLog.Trace.DebugFormat("NewInstallBootLoader={0}", info.BootLoaderInfo.NewInstallBootLoader.ToString());

                connect.WriteString(info.BootLoaderInfo.GRUBPassword, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("GRUBPassword={0}", "********");

                // Location is already an int and goes out unchanged, as NetworkType and Desktop do
                // later. InstallOS and PartitionSetting, by contrast, are cast from their enums.
                connect.WriteInt(info.BootLoaderInfo.Location);
                DpmLog.Trace.DebugFormat("Location={0}", info.BootLoaderInfo.Location.ToString());

                connect.WriteString(info.BootLoaderInfo.KernelParam, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("KernelParam={0}", info.BootLoaderInfo.KernelParam.ToString());

                // ■３ディスク情報
                connect.WriteBoolean(info.DiskInfo.ClearMasterBootRecord);
                DpmLog.Trace.DebugFormat("ClearMasterBootRecord={0}", info.DiskInfo.ClearMasterBootRecord.ToString());

                connect.WriteInt((int)info.DiskInfo.PartitionSetting);
                DpmLog.Trace.DebugFormat("PartitionSetting={0}", info.DiskInfo.PartitionSetting.ToString());

                connect.WriteBoolean(info.DiskInfo.InitDiskLabel);
                DpmLog.Trace.DebugFormat("InitDiskLabel={0}", info.DiskInfo.InitDiskLabel.ToString());

                connect.WriteBoolean(info.DiskInfo.AutoSetPartition);
                DpmLog.Trace.DebugFormat("AutoSetPartition={0}", info.DiskInfo.AutoSetPartition.ToString());

                // Each partition entry carries eleven values in a fixed order, mixing strings,
                // ints and booleans. Two partitions send the count 2 followed by twenty-two
                // values, and the receiver depends on that exact sequence.
                connect.WriteInt(info.DiskInfo.PartitionList.Count);
                for (int i = 0; i < info.DiskInfo.PartitionList.Count; i++)
                {
                    connect.WriteString(info.DiskInfo.PartitionList[i].MountPoint, this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("MountPoint[" + i + "]={0}", info.DiskInfo.PartitionList[i].MountPoint.ToString());

                    connect.WriteString(info.DiskInfo.PartitionList[i].FileSystemType, this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("FileSystemType[" + i + "]={0}", info.DiskInfo.PartitionList[i].FileSystemType.ToString());

                    connect.WriteInt(info.DiskInfo.PartitionList[i].Size);
                    DpmLog.Trace.DebugFormat("Size[" + i + "]={0}", info.DiskInfo.PartitionList[i].Size.ToString());

                    connect.WriteInt((int)info.DiskInfo.PartitionList[i].AddSizeOption);
                    DpmLog.Trace.DebugFormat("AddSizeOption[" + i + "]={0}", info.DiskInfo.PartitionList[i].AddSizeOption.ToString());

                    connect.WriteInt(info.DiskInfo.PartitionList[i].AddMaxSize);
                    DpmLog.Trace.DebugFormat("AddMaxSize[" + i + "]={0}", info.DiskInfo.PartitionList[i].AddMaxSize.ToString());

                    connect.WriteBoolean(info.DiskInfo.PartitionList[i].UseSwapSize);
                    DpmLog.Trace.DebugFormat("UseSwapSize[" + i + "]={0}", info.DiskInfo.PartitionList[i].UseSwapSize.ToString());

                    connect.WriteBoolean(info.DiskInfo.PartitionList[i].IsPrimary);
                    DpmLog.Trace.DebugFormat("IsPrimary[" + i + "]={0}", info.DiskInfo.PartitionList[i].IsPrimary.ToString());

                    connect.WriteInt((int)info.DiskInfo.PartitionList[i].PartitionLocation);
                    DpmLog.Trace.DebugFormat("PartitionLocation[" + i + "]={0}", info.DiskInfo.PartitionList[i].PartitionLocation.ToString());

                    connect.WriteString(info.DiskInfo.PartitionList[i].Drive, this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("Drive[" + i + "]={0}", info.DiskInfo.PartitionList[i].Drive.ToString());

                    connect.WriteString(info.DiskInfo.PartitionList[i].Partition, this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("Partition[" + i + "]={0}", info.DiskInfo.PartitionList[i].Partition.ToString());

                    connect.WriteBoolean(info.DiskInfo.PartitionList[i].Format);
                    DpmLog.Trace.DebugFormat("Format[" + i + "]={0}", info.DiskInfo.PartitionList[i].Format.ToString());
                }

                // ■４ネットワーク情報
                connect.WriteString(info.NetWorkInfo.HostName, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("HostName={0}", info.NetWorkInfo.HostName.ToString());

                connect.WriteInt(info.NetWorkInfo.NetworkType);
                DpmLog.Trace.DebugFormat("NetworkType={0}", info.NetWorkInfo.NetworkType.ToString());

                connect.WriteString(info.NetWorkInfo.IpAddress, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("IpAddress={0}", info.NetWorkInfo.IpAddress.ToString());

                connect.WriteString(info.NetWorkInfo.NetMask, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("NetMask={0}", info.NetWorkInfo.NetMask.ToString());

                connect.WriteString(info.NetWorkInfo.Gateway, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("Gateway={0}", info.NetWorkInfo.Gateway.ToString());

                connect.WriteString(info.NetWorkInfo.NameServer, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("NameServer={0}", info.NetWorkInfo.NameServer.ToString());

                // ■５認証情報
                connect.WriteBoolean(info.AuthorizationInfo.UseShadowPassword);
                DpmLog.Trace.DebugFormat("UseShadowPassword={0}", info.AuthorizationInfo.UseShadowPassword.ToString());

                connect.WriteBoolean(info.AuthorizationInfo.UseMD5);
                DpmLog.Trace.DebugFormat("UseMD5={0}", info.AuthorizationInfo.UseMD5.ToString());

                connect.WriteString(info.AuthorizationInfo.NisDomain, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("NisDomain={0}", info.AuthorizationInfo.NisDomain.ToString());

                connect.WriteString(info.AuthorizationInfo.NisServer, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("NisServer={0}", info.AuthorizationInfo.NisServer.ToString());

                connect.WriteString(info.AuthorizationInfo.LdapServer, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("LdapServer={0}", info.AuthorizationInfo.LdapServer.ToString());

                connect.WriteString(info.AuthorizationInfo.LdapBaseDN, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("LdapBaseDN={0}", info.AuthorizationInfo.LdapBaseDN.ToString());

                connect.WriteString(info.AuthorizationInfo.Krb5Realm, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("Krb5Realm={0}", info.AuthorizationInfo.Krb5Realm.ToString());

                connect.WriteString(info.AuthorizationInfo.Krb5KDC, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("Krb5KDC={0}", info.AuthorizationInfo.Krb5KDC.ToString());

                connect.WriteString(info.AuthorizationInfo.Krb5AdminServer, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("Krb5AdminServer={0}", info.AuthorizationInfo.Krb5AdminServer.ToString());

                connect.WriteString(info.AuthorizationInfo.HesiodLHS, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("HesiodLHS={0}", info.AuthorizationInfo.HesiodLHS.ToString());

                connect.WriteString(info.AuthorizationInfo.HesiodRHS, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("HesiodRHS={0}", info.AuthorizationInfo.HesiodRHS.ToString());

                // ■６ファイアウォール構成
                connect.WriteBoolean(info.FirewallInfo.EnableFirewall);
                DpmLog.Trace.DebugFormat("EnableFirewall={0}", info.FirewallInfo.EnableFirewall.ToString());

                connect.WriteString(info.FirewallInfo.Incoming, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("Incoming={0}", info.FirewallInfo.Incoming.ToString());

                connect.WriteString(info.FirewallInfo.Port, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("Port={0}", info.FirewallInfo.Port.ToString());

                // ■７XWindow構成
                connect.WriteBoolean(info.XWindowInfo.SetXWindow);
                DpmLog.Trace.DebugFormat("SetXWindow={0}", info.XWindowInfo.SetXWindow.ToString());

                connect.WriteInt(info.XWindowInfo.Desktop);
                DpmLog.Trace.DebugFormat("Desktop={0}", info.XWindowInfo.Desktop.ToString());

                connect.WriteBoolean(info.XWindowInfo.StartXWindow);
                DpmLog.Trace.DebugFormat("StartXWindow={0}", info.XWindowInfo.StartXWindow.ToString());

                // ■８パッケージ構成
                connect.WriteInt(info.PackageList.Count);
                // The package list is plain strings behind a count, like the folder list in the
                // package layout.
                for (int i = 0; i < info.PackageList.Count; i++)
                {
                    connect.WriteString(info.PackageList[i], this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("PackageList[" + i + "]={0}", info.PackageList[i].ToString());
                }

                // ■９スクリプト情報
                connect.WriteBoolean(info.ScriptInfo.NoChroot);
                DpmLog.Trace.DebugFormat("NoChroot={0}", info.ScriptInfo.NoChroot.ToString());

                connect.WriteString(info.ScriptInfo.Interpreter, this.Command.IsOldApi);
                DpmLog.Trace.DebugFormat("Interpreter={0}", info.ScriptInfo.Interpreter.ToString());

                // Script lines follow NoChroot and Interpreter as a counted list; an empty list
                // sends only 0.
                connect.WriteInt(info.ScriptInfo.LstScript.Count);
                for (int i = 0; i < info.ScriptInfo.LstScript.Count; i++)
                {
                    connect.WriteString(info.ScriptInfo.LstScript[i], this.Command.IsOldApi);
                    DpmLog.Trace.DebugFormat("ScriptInfo[" + i + "]={0}", info.ScriptInfo.LstScript[i].ToString());
                }


                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
