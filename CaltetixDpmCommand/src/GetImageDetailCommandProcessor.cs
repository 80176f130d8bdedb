/*
 * Fetches the details of one named image, either a package image or a backup image. Pack sends the
 * image name, the image type and whether disk information is wanted. When base.UnPack succeeds,
 * UnPack creates an IImageInfo and chooses the reading routine from the image type the command
 * sent, not from anything in the reply. PackageInfoRecvProtocol fills PackageImage and
 * BackupInfoRecvProtocol fills BackupImage, each reading its own fixed sequence of fields. The
 * filled object is stored in RecImage.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 取得イメージ詳細情報取得コマンドプロセッサ
    /// </summary>
    public class GetImageDetailCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="command">ConnectWinlinuxコマンド</param>
        public GetImageDetailCommandProcessor(GetImageDetailCommand command)
        {
            this.Command = command;
        }

        /// <summary>
        /// 汎用コマンドプロトコル通信の処理。
        /// </summary>
        /// <param name="connect"><see cref="IConnection"/></param>
        /// <exception cref="ArgumentException"><paramref name="connect"/>にnull値を指定した場合。</exception>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The order on the wire is: base part, image name string, image type integer,
            // disk-information flag as a boolean, then the end marker.
            lock (connect)
            {
                //Winlinux汎用コマンドプロトコル通信
                base.Pack(connect);

                //取得イメージ名を送信
                connect.WriteString(((GetImageDetailCommand)Command).SendImageName, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.IMAGENAME), ((GetImageDetailCommand)Command).SendImageName));

                //イメージ種別を送信
                connect.WriteInt((int)((GetImageDetailCommand)Command).SendImageType);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.IMAGETYPE), ((GetImageDetailCommand)Command).SendImageType.ToString()));

                // ディスク情報の要求有無を送信
                connect.WriteBoolean(((GetImageDetailCommand)Command).SendForDiskInfo);

                //送受信終了プロトコルデータの送信
                connect.WriteSerialEnd();
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// The method unpacks DPMS response.
        /// </summary>
        /// <param name="connect"><see cref="IConnection"/></param>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool result = false;
            lock (connect)
            {
                //Winlinux汎用コマンドプロトコル処理
                result = base.UnPack(connect);

                if (result)
                {
                    IImageInfo imagedetail = (IImageInfo)ResourceFactory.CreateObject(
                        typeof(IImageInfo));
                    // The reply layout depends on the type the request asked for, so this switch
                    // must agree with the layout the other end sends for each type.
                    switch (((GetImageDetailCommand)Command).SendImageType)
                    {
                        //パッケージイメージ
                        case ImageKind.Package:
                            PackageInfoRecvProtocol(imagedetail, connect, this.Command.IsOldApi);
                            break;
                        //バックアップイメージ
                        case ImageKind.Backup:
                            BackupInfoRecvProtocol(imagedetail, connect, this.Command.IsOldApi);
                            break;
                        // For any other type, nothing beyond the base reply is read: a warning is
                        // logged and RecImage is still set to the new, unfilled object.
                        default:
                            DpmLog.Trace.Warn(ResourceMessages.GetMessageFromResource(ResourceMessages.TYPE_NOTSUPPORT));
                            break;
                    }
                    ((GetImageDetailCommand)Command).RecImage = imagedetail;
                }
            }                     
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }

        /// <summary>
        /// パッケージイメージ情報受信プロトコル
        /// </summary>
        /// <param name="image"></param>
        /// <param name="connect"></param>
        private void PackageInfoRecvProtocol(IImageInfo image, IConnection connect, bool isoldapi)
        {
            // Reads the package layout in a fixed order: name, description, package type, display
            // name, display version, Q number, major and minor version, creation time, a counted
            // list of OS and language pairs, and then two SP strings. Name, description and
            // creation time are set on the IImageInfo and also copied into the PackageImageInfo.
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            PackageImageInfo packageInfo = new PackageImageInfo();

            //イメージ名を受信
            image.Name = connect.ReadString(isoldapi);

            //説明を受信
            image.Description = connect.ReadString(isoldapi);

            //パッケージ名
            packageInfo.PackageName = image.Name;
            //パッケージの説明
            packageInfo.PackageDescription = image.Description;

            //パッケージ種別を受信
            packageInfo.PackageType = (PackageKind)DataAccessHelper.ReadEnum(typeof(PackageKind), connect.ReadInt());
            //パッケージの表示上のバージョンを受信
            packageInfo.DisplayName = connect.ReadString(isoldapi);
            //パッケージのバージョン番号（文字列）を受信
            packageInfo.DisplayVersion = connect.ReadString(isoldapi);
            //パッケージ（Q番号）を受信
            packageInfo.QNumber = connect.ReadString(isoldapi);
            //パッケージのメジャーバージョンを受信
            packageInfo.MajorVersion = connect.ReadString(isoldapi);
            //パッケージのマイナーバージョンを受信
            packageInfo.MinorVersion = connect.ReadString(isoldapi);
            //作成日時を受信
            image.CreateDateTime = connect.ReadString(isoldapi);
            //作成日時
            packageInfo.PackageCreateDateTime =  image.CreateDateTime;

            //OS言語数を受信
            packageInfo.OSLanguages = new List<OsLanguage>();
            // The count is followed by that many pairs of strings, OS id first and then language
            // id. A count of 2 reads four strings, and a count of 0 leaves OSLanguages empty.
            int size = connect.ReadPositiveInt();
            for (int i = 0; i < size; i++)
            {
                OsLanguage osLang = new OsLanguage();
                //オペレーティング システムを受信
                osLang.OSID = connect.ReadString(isoldapi);
                //ロケールを受信
                osLang.LanguageID = connect.ReadString(isoldapi);
                packageInfo.OSLanguages.Add(osLang);
            }

            //適用対象SPを受信
            packageInfo.BaseOnSp = connect.ReadString(isoldapi);

            //取り込みSPを受信
            packageInfo.FixInSP = connect.ReadString(isoldapi);

            //PackageImageInfoの設定
            image.PackageImage = packageInfo;

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));

        }

        /// <summary>
        /// バックアップイメージ情報受信プロトコル
        /// </summary>
        /// <param name="image"></param>
        /// <param name="connect"></param>
        private void BackupInfoRecvProtocol(IImageInfo image, IConnection connect, bool isoldapi)
        {
            // Reads the backup layout as one long fixed sequence: server and machine details,
            // three counted lists (packages, update modules, applications), a disk information
            // string, then image file details, disk selection, comment, backup time, size and
            // type. Unlike the package layout, the image name comes late in the sequence and the
            // description is taken from the comment field. Every field must be consumed in order,
            // even ones that are not kept, or all later reads fall out of step.
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // CreateDateTime is built from two strings read in turn, date and then time, joined by
            // one space: date text D and time text T become "D T". The bit-count string after the
            // OS name is read but not stored, which keeps the following reads aligned.
            BackupImageInfo backupImageInfo = new BackupImageInfo();

            //サーバのバージョンを受信
            backupImageInfo.ServerVersion = connect.ReadString(isoldapi);
            //サーバのIPアドレスを受信
            backupImageInfo.ServerIP = connect.ReadString(isoldapi);
            //作成日を受信
            image.CreateDateTime = connect.ReadString(isoldapi);
            //作成時間を受信
            image.CreateDateTime = image.CreateDateTime + " "
                                 + connect.ReadString(isoldapi);
            //コンピュータ名を受信
            backupImageInfo.ComputerName = connect.ReadString(isoldapi);
            //UUIDを受信
            backupImageInfo.UUID = connect.ReadString(isoldapi);
            //MACアドレスを受信
            backupImageInfo.MACAddress = connect.ReadString(isoldapi);
            //取得マシンのIPアドレスを受信
            backupImageInfo.IPAddress = connect.ReadString(isoldapi);
            //OS名を受信
            backupImageInfo.OSName = connect.ReadString(isoldapi);
            //ビット数を受信
            connect.ReadString(isoldapi);
            //ロケールを受信
            backupImageInfo.LanguageID = connect.ReadString(isoldapi);
            //イメージのSPを受信
            backupImageInfo.SP = connect.ReadString(isoldapi);

            //パッケージ情報
            {
                //パッケージ情報数を受信
                backupImageInfo.PackageList = new List<PackageImageInfo>();
                // Each package entry has four fields: name, description, a package type integer
                // mapped by ReadEnum, and creation time. It has none of the version or language
                // fields of the standalone package layout.
                int size = connect.ReadPositiveInt();
                for (int i = 0; i < size; i++)
                {
                    var package = new PackageImageInfo();
                    //パッケージ名
                    package.PackageName = connect.ReadString(isoldapi);
                    //パッケージの説明
                    package.PackageDescription = connect.ReadString(isoldapi);
                    //パッケージ種別を受信
                    package.PackageType = (PackageKind)DataAccessHelper.ReadEnum(typeof(PackageKind), connect.ReadInt());
                    //作成日時を受信
                    package.PackageCreateDateTime = connect.ReadString(isoldapi);
                    backupImageInfo.PackageList.Add(package);
                }

            }
            //更新モジュール(QNO)情報
            {
                //更新モジュール(QNO)情報数を受信
                backupImageInfo.HotfixList = new List<string>();
                // The update module list is a count followed by that many strings read with
                // ReadUTF8 rather than ReadString.
                int size = connect.ReadPositiveInt();
                for (int i = 0; i < size; i++)
                {
                    //更新モジュール(QNO)を受信
                    var qno = connect.ReadUTF8(isoldapi);
                    backupImageInfo.HotfixList.Add(qno);
                }
            }

            //ユーザーアプリケーション情報
            {
                //ユーザーアプリケーション情報数を受信
                backupImageInfo.AppList = new List<string>();
                // This list has the same count-then-strings shape as the module list. A count of 0
                // leaves AppList empty and moves straight on to the disk information string.
                int size = connect.ReadPositiveInt();
                for (int i = 0; i < size; i++)
                {
                    //ユーザーアプリケーションを受信
                    var app = connect.ReadUTF8(isoldapi);
                    backupImageInfo.AppList.Add(app);
                }
            }

            //ディスク情報を受信
            backupImageInfo.DiskInfo = connect.ReadString(isoldapi);

            //イメージ名(ファイル名)を受信
            image.Name = connect.ReadString(isoldapi);
            //イメージがあるフォルダのパスを受信
            backupImageInfo.ImageFilePath = connect.ReadString(isoldapi);
            //圧縮するかどうかを受信
            backupImageInfo.CompressFlag = connect.ReadBoolean();
            //検証モードを受信
            backupImageInfo.VerifyLevel = (VerifyKind)DataAccessHelper.ReadEnum(
                                            typeof(VerifyKind), connect.ReadInt());
            // This second disk string, separate from DiskInfo, which is kept whole, holds entries
            // separated by tab characters. Splitting "a\tb" adds "a" and "b" to BackupDiskInfo,
            // and an empty string adds a single empty entry.
            var diskInfo = connect.ReadString(isoldapi);
            backupImageInfo.BackupDiskInfo.AddRange(diskInfo.Split('\t').ToList());
            //隠し領域を除外するかどうかを受信
            backupImageInfo.IgnoreHideDiskFlag = connect.ReadBoolean();
            //コメントを受信
            image.Description = connect.ReadString(isoldapi);
            //バックアップ日時を受信
            backupImageInfo.BackupTime = connect.ReadString(isoldapi);
            //イメージサイズを受信
            backupImageInfo.ImageFileSize = connect.ReadString(isoldapi);
            //イメージ種別を受信
            backupImageInfo.ImageType = connect.ReadInt();

            //BackupImageInfoの設定
            image.BackupImage = backupImageInfo;

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
