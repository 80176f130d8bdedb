/*
 * Asks for the images that match a filter and returns two lists: full image records and a separate
 * list of image names. Pack sends image type, OS id, package type, start and end time and computer
 * name after the base protocol part, under a lock on the connection. When base.UnPack succeeds,
 * UnPack reads a count and that many image records, then a second count and that many names. It
 * stores them in RecImages and RecImageNameList. When base.UnPack fails, neither property is
 * touched.
 */
using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using System;
using System.Collections.Generic;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// 取得イメージ一覧コマンドプロセッサ
    /// </summary>
    public class GetImageListCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="command">ConnectWinlinuxコマンド</param>
        public GetImageListCommandProcessor(GetImageListCommand command)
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

            // The wire order is fixed: image type as the enum's integer value, OS id, package type
            // as an integer, start time, end time, computer name, then the end marker. Adding or
            // reordering a field here must match what the reader on the other end expects. The
            // time values are sent as strings, not as integers.
            lock (connect)
            {
                //Winlinux汎用コマンドプロトコル通信
                base.Pack(connect);

                //イメージ種別を送信
                connect.WriteInt((int)((GetImageListCommand)Command).SendImageType);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.IMAGETYPE), ((GetImageListCommand)Command).SendImageType.ToString()));

                //OSIDを送信
                connect.WriteString(((GetImageListCommand)Command).SendOSID, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.OSID), ((GetImageListCommand)Command).SendOSID));


                //パッケージ種別を送信
                connect.WriteInt(((GetImageListCommand)Command).SendPackageType);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.PACKAGETYPE), ((GetImageListCommand)Command).SendPackageType.ToString()));

                //検索開始日時を送信
                connect.WriteString(((GetImageListCommand)Command).SendStartTime, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.STARTTIME), ((GetImageListCommand)Command).SendStartTime.ToString()));

                //検索終了日時を送信
                connect.WriteString(((GetImageListCommand)Command).SendEndTime, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.ENDTIME), ((GetImageListCommand)Command).SendEndTime.ToString()));

                //コンピュータを送信
                connect.WriteString(((GetImageListCommand)Command).SendComputerName, this.Command.IsOldApi);
                DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.COMPUTERNAME), ((GetImageListCommand)Command).SendComputerName));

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

                // Both counts come from ReadPositiveInt, and each loop reads exactly as many
                // entries as its count. A count of 0 gives an empty list, and the next read starts
                // right after the count.
                if (result)
                {
                    //取得件数を受信
                    int size = connect.ReadPositiveInt();
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.IMAGECOUNT), size));

                    List<IImageInfo> imageList = new List<IImageInfo>();
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEBEGIN));
                    // Each iteration reads one complete record. A short read would shift every
                    // later field, including the second count.
                    for (int i = 0; i < size; i++)
                    {
                        // Each record has five fields in this order: name, description, a type
                        // integer mapped to ImageKind by DataAccessHelper.ReadEnum, creation time
                        // as a string, and a backup type integer.
                        IImageInfo imageObject = new ImageInfo();

                        {
                            //イメージ名を受信
                            imageObject.Name = connect.ReadString(this.Command.IsOldApi);
                            DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.IMAGENAME), imageObject.Name));

                            //説明を受信
                            imageObject.Description = connect.ReadString(this.Command.IsOldApi);

                            //種別を受信
                            imageObject.ImageType = (ImageKind)DataAccessHelper.ReadEnum(typeof(ImageKind), connect.ReadInt());
                            DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.IMAGETYPE), imageObject.ImageType));

                            //作成日時を受信
                            imageObject.CreateDateTime = connect.ReadString(this.Command.IsOldApi);

                            // バックアップの種別を受信
                            imageObject.BackupImageType = connect.ReadInt();
                        }
                        imageList.Add(imageObject);
                    }
                    // size is reused for the second count because the first count is no longer
                    // needed once its loop ends. For example, a reply with 2 records followed by 3
                    // names gives RecImages 2 entries and RecImageNameList 3.
                    size = 0;
                    size = connect.ReadPositiveInt();
                    DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.IMAGECOUNT), size));

                    List<string> stringList = new List<string>();
                    // The name list reads bare strings, not five-field records, so its entries
                    // carry only the name.
                    for (int i = 0; i < size; i++)
                    {
                        //イメージ名を受信
                        var image = connect.ReadString(this.Command.IsOldApi);
                        stringList.Add(image);
                        DpmLog.Trace.Info(string.Format(ResourceMessages.GetMessageFromResource(
                                ResourceMessages.IMAGENAME), image));
                    }
                    ((GetImageListCommand)Command).RecImageNameList = stringList;
                    // Both lists are built locally. RecImageNameList is assigned just above and
                    // RecImages here, only after every field has been read, so an exception thrown
                    // during reading leaves both unchanged.
                    DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.RECEIVEEND));
                    ((GetImageListCommand)Command).RecImages = imageList;
                }
            }
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }
    }
}
