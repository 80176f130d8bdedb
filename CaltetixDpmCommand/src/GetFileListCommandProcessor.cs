/*
 * Fetches one page of a file listing at a path on a computer. Pack sends the UUID, MAC, the
 * current path as UTF-8, and then the requested page, page size and key. UnPack reads the total
 * file count, the number of entries on this page, and then one entry per file with its type, name,
 * size and update time. The entries are appended to RecFileListInfo on the command, which must
 * already exist with its FileInfoList.
 */
namespace Caltetix.Dpm.Command
{
    using Caltetix.Dpm.Communication;
    using Caltetix.Dpm.Model;

    /// <summary>
    /// ファイル一覧取得コマンド実行クラス
    /// </summary>
    public class GetFileListCommandProcessor : WinlinuxCommandProcessor
    {
        #region メソッド

        #region public メソッド

        /// <summary>
        /// <para>処理名      ：コンストラクタ。</para>
        /// <para>クラス名    ：GetFileListCommandProcessor。</para>
        /// <para>関数名    ：GetFileListCommandProcessor。</para>
        /// <para>引数1      ：（I）GetFileListCommand。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2009.02.05。</para>
        /// <para>更新日付    ：</para>
        /// </summary>
        public GetFileListCommandProcessor(GetFileListCommand command)
        {
            // コマンドを保持する
            this.Command = command;
        }

        #endregion

        #region ::WinlinuxCommandProcessorオーバーライド メソッド

        /// <summary>
        /// <para>処理名      ：パケット送信プロトコル作成処理。</para>
        /// <para>クラス名    ：GetFileListCommandProcessor。</para>
        /// <para>関数名    ：Pack。</para>
        /// <para>引数1      ：（I）IConnection。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2009.02.05。</para>
        /// <para>更新日付    ：</para>
        /// </summary>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // 要求数量
            int numRequestPage = ((GetFileListCommand)this.Command).SendNum;

            // 要求キー
            int requestKey = ((GetFileListCommand)this.Command).SendKey;

            // 項目データ								
            int pageSize = ((GetFileListCommand)this.Command).SendCount;

            // The lock covers the header and all six request fields so the frame goes out whole.
            lock (connect)
            {
                // After the header, the UUID and MAC are written as strings. The path is written
                // with WriteUTF8, matching the ReadUTF8 used for file names in the reply.
                base.Pack(connect);

                // UUID		
                connect.WriteString(((GetFileListCommand)this.Command).UUID, this.Command.IsOldApi);

                // MAC
                connect.WriteString(((GetFileListCommand)this.Command).MAC, this.Command.IsOldApi);


                // 管理場所（フルパス）
                connect.WriteUTF8(((GetFileListCommand)this.Command).CurPath);

                // 要求ページ数							
                connect.WriteInt(numRequestPage);

                // 項目データ								
                connect.WriteInt(pageSize);

                // 要求キー
                connect.WriteInt(requestKey);

                // フレーム終了
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// <para>処理名      ：パケット受信プロトコル解析処理。</para>
        /// <para>クラス名    ：GetFileListCommandProcessor。</para>
        /// <para>関数名    ：UnPack。</para>
        /// <para>引数1      ：（I）IConnection。</para>
        /// <para>返信値      ：void。</para>
        /// <para>作成日付    ：2009.02.05。</para>
        /// <para>更新日付    ：</para>
        /// </summary>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            bool reciveFlg = false;
            lock (connect)
            {
                reciveFlg = base.UnPack(connect);

                // countAll is the total number of matching files, not the number of entries in
                // this reply.
                int countAll = 0;
                if (reciveFlg)
                {
                    // 全ファイル数得る
                    countAll = connect.ReadInt();
                    ((GetFileListCommand)this.Command).RecFileListInfo.CountAll = countAll;

                    // 今のページファイル数得る
                    int countPage = connect.ReadInt();
                    ((GetFileListCommand)this.Command).RecFileListInfo.CountPage = countPage;

                    // ファイル数得ること
                    DpmLog.Trace.Debug(string.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.FILEOCOUNT), countAll.ToString()));

                    // The loop is bounded by countPage, not countAll. With countAll 250 and
                    // countPage 50, fifty entries are read and CountAll still reports 250. Entries
                    // are appended, so anything already in FileInfoList stays.
                    for (int i = 0; i < countPage; i++)
                    {
                        // 項目表示必要データ設定							
                        FileInfor fileinfo = new FileInfor();

                        // タイプ得る
                        fileinfo.FileType = (Model.FileType)DataAccessHelper.ReadEnum(typeof(Model.FileType), connect.ReadInt(), default(Model.FileType));

                        // ファイル名得る
                        fileinfo.Name = connect.ReadUTF8(this.Command.IsOldApi);

                        // ファイルサイズ得る
                        fileinfo.Size = connect.ReadInt64();

                        // 時間情報
                        fileinfo.UpdateTime = connect.ReadString(this.Command.IsOldApi);

                        // 送信のため、保存する
                        ((GetFileListCommand)this.Command).RecFileListInfo.FileInfoList.Add(fileinfo);
                    }
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            // True when the header was accepted and the page entries were read.
            return reciveFlg;
        }
        #endregion
        #endregion
    }
}
