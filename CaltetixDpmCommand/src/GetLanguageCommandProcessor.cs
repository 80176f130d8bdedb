/*
 * Requests the language list and stores it as a LanguageType array on GetLanguageCommand. Pack
 * writes the base part, a single integer option fixed at 0, and the end serial. UnPack reads a
 * count, then that many ID and name string pairs. All of it runs under a lock on the connection so
 * the reads stay contiguous.
 */
using System;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Communication;

namespace Caltetix.Dpm.Command
{
    /// <summary>言語情報獲得処理プロトコル</summary>
    public class GetLanguageCommandProcessor : WinlinuxCommandProcessor
    {
        public GetLanguageCommandProcessor(GetLanguageCommand command)
        {
            Command = command;
        }
        /// <summary>
        /// データをパックする
        /// </summary>
        /// <param name="connect">コネクション</param>
        protected override void Pack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // The lock keeps the base part, the option and the end serial in one sequence for any
            // other code that locks the same connection. The option is always 0, as nothing from
            // the command is sent.
            lock (connect)
            {
                // プロトコルをパックする
                base.Pack(connect);

                // 言語のオプションを格納する
                connect.WriteInt(0);

                // 送信終了を示すシリアルをパックする
                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// データをアンパックする
        /// </summary>
        /// <param name="connect">コネクション</param>
        /// <returns>アンパックの結果 成功ならtrue、失敗ならfalse</returns>
        protected override bool UnPack(IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            var res = false;

            lock (connect)
            {
                // プロトコルをアンパックする
                res = base.UnPack(connect);

                // On base failure, RecLanguageInfo is left untouched and false is returned.
                if (res == true)
                {
                    // 言語情報の数を取得
                    var languagelistLength = connect.ReadPositiveInt();

                    DpmLog.Trace.Debug(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.LANGUAGECOUNT), languagelistLength));

                    // 言語情報をアンパックする
                    var languagelist = new LanguageType[languagelistLength];

                    // Each entry reads the ID before the name, in reply order. A count of 3 fills
                    // indexes 0 to 2, and a count of 0 stores an empty array rather than null.
                    for (var i = 0; i < languagelistLength; i++)
                    {
                        var language = new LanguageType();

                        // 言語IDをアンパックを行う 
                        language.LanguageID = connect.ReadString(this.Command.IsOldApi);

                        // 言語名称
                        language.LanguageName = connect.ReadString(this.Command.IsOldApi);

                        // 言語リストに格納する
                        languagelist[i] = language;
                    }

                    // アンパックしてきたものを格納させる
                    (Command as GetLanguageCommand).RecLanguageInfo = languagelist;
                }

            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return res;
        }
    }
}
