/*
 * Retrieves one computer's disks and their partitions. Pack checks the ComputerIdentifier, then
 * writes the MAC address, UUID and computer ID. UnPack reads a disk count. For each disk it reads
 * the number, a type code, size, status, attribute, location and a nested partition list, and each
 * partition also takes its disk's number and type. The disks are collected into RcvDiskInfoList on
 * the command.
 */
namespace Caltetix.Dpm.Command
{
    using System.Collections.Generic;
    using Caltetix.Dpm.Communication;
    using Caltetix.Dpm.Model;

    /// <summary>
    /// ディスク情報のコマンド実行クラス 
    /// </summary>
    internal class GetDiskViewerInfoCommandProcessor : WinlinuxCommandProcessor
    {
        #region メソッド

        #region public メソッド

        /// <summary>
        ///  <para>処理名      ：コンストラクタ処理。</para>
        ///  <para>クラス名    ：GetDiskViewerInfoCommandProcessor。</para>
        ///  <para>バージョン  ：6.0.0.0。</para>
        ///  <para>作成日付    ：2007.08.23。</para>
        ///  <para>更新日付    ：</para>
        /// </summary>
        public GetDiskViewerInfoCommandProcessor(GetDiskViewerInfoCommand command)
        {
            // コマンドを保持する
            this.Command = command;
        }

        #endregion

        #region ::WinlinuxCommandProcessorオーバーライド メソッド

        /// <summary>
        ///  <para>処理名      ：パケット送信プロトコル作成処理。</para>
        ///  <para>クラス名    ：GetDiskViewerInfoCommandProcessor。</para>
        ///  <para>関数名      ：Pack。</para>
        ///  <para>引数1       ：（I）IConnection。</para>
        ///  <para>返信値      ：void。</para>
        ///  <para>作成日付    ：2007.08.28。</para>
        ///  <para>更新日付    ：</para>
        /// </summary>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // コンピュータの情報を取得する
            ComputerIdentifier computerInfo = ((GetDiskViewerInfoCommand)this.Command).SendIdentifier;

            // 引数のチェック
            if (computerInfo == null)
            {
                // 引数に渡ってきた コンピュータの情報 が NULLの場合
                this.CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
            }

            // A null UUID or a null MAC address raises the UUIDORMAC_NULL warning.
            if (computerInfo.UUID == null || computerInfo.MACAddress == null)
            {
                // 引数に渡ってきた コンピュータの情報 の中の MACアドレス、UUID が NULLの場合 
                this.CheckParamWarnLog(ResourceMessages.UUIDORMAC_NULL);
            }

            // The BOTHUUIDANDMAC_EMPTY warning is raised only when both values are empty strings.
            // A single empty value passes, so one identifier is enough.
            if (computerInfo.UUID.Equals(string.Empty) && computerInfo.MACAddress.Equals(string.Empty))
            {
                // 引数に渡ってきた コンピュータの情報 の中の MACアドレス、UUID　が Emptry の場合 
                this.CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
            }

            lock (connect)
            {
                // The wire order after the header is MAC address, UUID and then the integer
                // computer ID.
                base.Pack(connect);

                // PC MACアドレス
                connect.WriteString(computerInfo.MACAddress, this.Command.IsOldApi);

                // PC UUID
                connect.WriteString(computerInfo.UUID, this.Command.IsOldApi);

                // PC ID取得
                connect.WriteInt(((GetDiskViewerInfoCommand)this.Command).SendComputerId);

                // フレーム終了
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        ///  <para>処理名      ：パケット受信プロトコル解析処理。</para>
        ///  <para>クラス名    ：GetDiskViewerInfoCommandProcessor。</para>
        ///  <para>関数名      ：UnPack。</para>
        ///  <para>引数1       ：（I）IConnection。</para>
        ///  <para>返信値      ：bool reciveFlg:情報を取得できる場合、Ｔｒｕｅ;情報を取得できない場合、Ｆａｌｓｅ。</para>
        ///  <para>作成日付    ：2007.08.28。</para>
        ///  <para>更新日付    ：</para>
        /// </summary>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            bool reciveFlg = false;

            // The disk count stays zero when the base class rejects the reply.
            int diskCount = 0;
            lock (connect)
            {
                reciveFlg = base.UnPack(connect);

                diskCount = 0;
                // The disk list is replaced only inside this branch, so a rejected reply leaves
                // RcvDiskInfoList unchanged.
                if (reciveFlg)
                {
                    // フレーム情報の解析を行う
                    diskCount = connect.ReadPositiveInt();

                    // ディスク情報リスト初期化
                    ((GetDiskViewerInfoCommand)this.Command).RcvDiskInfoList = new List<Model.IDiskInfo>();

                    // Each disk's partitions are read inside its own iteration, so disk N's
                    // partitions are consumed before disk N+1's number.
                    for (int iDisk = 0; iDisk < diskCount; iDisk++)
                    {
                        // ディスク情報インタフェースを生成する
                        IDiskInfo recInfo = (IDiskInfo)ResourceFactory.CreateObject(typeof(IDiskInfo));

                        // ディスク番号を取得する
                        recInfo.DiskNumber = connect.ReadInt();

                        // ディスク種別情報
                        int diskType = connect.ReadInt();
                        // The type code maps as 1 to SASRAID, 2 to FC, 3 to IDE and 4 to FCRAID
                        // (BASIC, DYNAMIC, GPT, XFSJOURNAL); any other code, such as 0 or 5, to SCSI (UNKNOWN).
                        if (diskType == 1)
                        {
                            recInfo.DiskType = DiskType.SASRAID;
                        }
                        else if (diskType == 2)
                        {
                            recInfo.DiskType = DiskType.FC;
                        }
                        else if (diskType == 3)
                        {
                            recInfo.DiskType = DiskType.IDE;
                        }
                        else if (diskType == 4)
                        {
                            recInfo.DiskType = DiskType.FCRAID;
                        }
                        else
                        {
                            recInfo.DiskType = DiskType.SCSI;
                        }
                        // The size arrives as a string and is stored as received, with no numeric
                        // parsing.
                        recInfo.DiskSize = connect.ReadString(this.Command.IsOldApi);

                        // ディスクの状態を取得する
                        recInfo.DiskStatus = connect.ReadBoolean();

                        // ディスクの属性を取得する
                        recInfo.DiskAttribute = connect.ReadString(this.Command.IsOldApi);

                        // ディスクの位置を取得する
                        recInfo.DiskLocation = connect.ReadString(this.Command.IsOldApi);

                        // パーティション数を取得する
                        int partCount = 0;
                        // This count controls how many partition blocks are read before the next
                        // disk begins.
                        partCount = connect.ReadPositiveInt();

                        // パーティション情報リスト初期化
                        recInfo.PartInfoList = new List<Model.IPartitionInfo>();
                        // Each partition block holds a number, a type code, three strings and a
                        // boolean. The disk number and type are copied in from the enclosing disk
                        // rather than read.
                        for (int iPart = 0; iPart < partCount; iPart++)
                        {
                            // パーティション情報インタフェースを生成する
                            IPartitionInfo partInfo = (IPartitionInfo)ResourceFactory.CreateObject(typeof(IPartitionInfo));

                            // パーティション番号を取得する
                            partInfo.PartNum = connect.ReadInt();

                            // ディスク番号
                            partInfo.DiskNum = recInfo.DiskNumber;

                            // ディスクタイプ
                            partInfo.DiskType = recInfo.DiskType;

                            // パーティション種別情報
                            int partType = connect.ReadInt();
                            // Only a code equal to (int)PartType.CUT maps to CUT. Every other code
                            // becomes OTHER, so the raw value is not kept.
                            if (partType == (int)PartType.CUT)
                            {
                                // 切り出し
                                partInfo.PartType = PartType.CUT;
                            }
                            else
                            {
                                // その他
                                partInfo.PartType = PartType.OTHER;
                            }

                            // パーティションのサイズを取得する
                            partInfo.PartSize = connect.ReadString(this.Command.IsOldApi);

                            // 　パーティションの使用量を取得する
                            partInfo.PartStatus = connect.ReadString(this.Command.IsOldApi);

                            // パーティションのファイルシステムを取得する
                            partInfo.PartFileSystem = connect.ReadString(this.Command.IsOldApi);

                            // 隠しパーティションのフラグ
                            partInfo.HideFlag = connect.ReadBoolean();

                            // パーティションリストにパーティション情報を追加する
                            recInfo.PartInfoList.Add(partInfo);
                        }

                        // ディスク情報リストにディスク情報を追加
                        ((GetDiskViewerInfoCommand)this.Command).RcvDiskInfoList.Add(recInfo);
                    }
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // True when the header was accepted and every disk and partition was read.
            return reciveFlg;
        }
        #endregion
        #endregion
    }
}
