/*
 * Returns image names for a requested image kind and package kind. Recv reads two ints into
 * fields. Exec queries the session's package API with them and keeps both the returned image list
 * and an extra name list filled by reference. Send copies imageList into a separate list and appends
 * the extra names there before counting, then writes the result code followed by name, creation time
 * and backup type for every entry.
 */
using System;
using System.Collections.Generic;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    class LACGetImageNameList : LibAPICmd
    {
        /// <summary>
        /// Both defaults are overwritten by Recv, whose fallbacks for unrecognised input are these
        /// same values.
        /// </summary>
        ImageKind sendImageType = ImageKind.Backup;
        PackageKind sendPackageType = PackageKind.AbsoluteOS;
        IList<IImageInfo> imageList;
        private int _webResult;
        /// <summary>
        /// Filled by reference in Exec; Send turns each name into an entry that carries only a
        /// name.
        /// </summary>
        List<string> imageNamelist = new List<string> ();

        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {

            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.ENTER ) );

            int imageType = 0;
            lock (ConnTunnel)
            {
                //認証イメージファイルタイプ
                this.sendImageType = (ImageKind)DataAccessHelper.ReadEnum(typeof(ImageKind), ConnTunnel.ReadInt(), ImageKind.Backup);
                imageType = 0;

                //認証イメージファイルタイプ
                imageType = ConnTunnel.ReadInt();
                // Only 1, 2, 3, 5 and 6 select a specific package kind, so 6 selects
                // AbsoluteWin64; any other value, including 0 or 4, becomes AbsoluteOS.
                switch (imageType)
                {
                    case 1:
                        this.sendPackageType = PackageKind.AbsoluteOS;
                        break;
                    case 6:
                        this.sendPackageType = PackageKind.AbsoluteWin64;
                        break;
                    case 2:
                        this.sendPackageType = PackageKind.AbsoluteOS64;
                        break;
                    case 3:
                        this.sendPackageType = PackageKind.AbsoluteWin;
                        break;
                    case 5:
                        this.sendPackageType = PackageKind.AbsoluteWIMOS;
                        break;
                    default:
                        this.sendPackageType = PackageKind.AbsoluteOS;
                        break;
                }
            }

            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE ) );
        }

        public override void Exec()
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // イメージ情報取得
            imageList = DpmAPIManager.GetAPI(SessionID).Package.GetImageList(this.sendImageType, "_ALLOS_", this.sendPackageType, "", "", "", out imageNamelist);
            _webResult = (int)LibAPIRetCode.LAE_Success;

            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE));
        }

        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);

                List<IImageInfo> sendmsgList = new List<IImageInfo>();
                foreach (IImageInfo info in imageList)
                {
                    IImageInfo info2 = new ImageInfo();
                    info2.Name = info.Name;

                    if (info.ImageType == ImageKind.Backup)
                    {
                        info2.CreateDateTime = info.CreateDateTime;
                        info2.BackupImageType = info.BackupImageType;
                    }
                    sendmsgList.Add(info2);
                }

                // Each extra name becomes an ImageInfo with only Name set and is appended to
                // sendmsgList, so its creation time and backup type are sent as whatever ImageInfo
                // holds by default.
                for (int i = 0; i < imageNamelist.Count; i++)
                {
                    IImageInfo info2 = new ImageInfo();
                    info2.Name = imageNamelist[i];
                    sendmsgList.Add(info2);
                }

                //認証イメージファイル数
                ConnTunnel.WriteInt(sendmsgList.Count);
                //認証イメージファイル名の一覧
                for (int i = 0; i < sendmsgList.Count; i++)
                {
                    // Three fields go out per entry: name, creation time string and backup image
                    // type as an int. For example, 2 images plus 1 extra name give a count of 3
                    // followed by nine fields.
                    ConnTunnel.WriteUTF8(sendmsgList[i].Name);
                    ConnTunnel.WriteUTF8(sendmsgList[i].CreateDateTime);
                    ConnTunnel.WriteInt(sendmsgList[i].BackupImageType);
                }
            }
            DpmLog.LibAPI.Debug( ResourceMessages.GetMessageFromResource( ResourceMessages.LEAVE));
        }
    }
}
