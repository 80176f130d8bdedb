/*
 * Answers a request for one scenario's full settings, looked up by name. Recv reads the name from
 * the tunnel. Exec asks the session's management API for the scenario and raises an internal
 * operation error when nothing comes back. Send then streams the scenario's fields in a fixed
 * order. The methods share state only through the instance fields, so Send depends on Exec having
 * stored a scenario. The other end must read the fields in exactly the order written here, so
 * adding, removing or reordering a write changes the wire format.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    /// <summary>
    /// Carries the request state from Recv through Exec to Send for a single scenario lookup.
    /// </summary>
    public class LACGetSnrData : LibAPICmd
    {
        /// <summary>
        /// Scenario name as read from the request; Exec passes it unchanged to the lookup.
        /// </summary>
        private String _scenarioName;
        /// <summary>
        /// Result code written first in the reply; Exec sets it to 0 only when the lookup returns a
        /// scenario.
        /// </summary>
        private int _webResult;
        /// <summary>
        /// Scenario found by Exec; Send takes every reply field after the result code from it.
        /// </summary>
        private Caltetix.Dpm.Model.IScenarioInfo _scenarioInfo;
        
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            
               // The tunnel object is locked while reading, so this read is not interleaved with
               // other code that locks the same tunnel.
               lock (ConnTunnel)
               {
                    //シチュエーション名
                    _scenarioName = ConnTunnel.ReadUTF8();
               }
               // Logged after the lock is released, so logging does not hold the tunnel.
               DpmLog.LibAPI.InfoFormat(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.SCENARIONAME), _scenarioName);
            
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }
        
        public override void Exec()
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            // The API object is chosen by this command's SessionID, and the scenario is looked up
            // by name only.
            _scenarioInfo = DpmAPIManager.GetAPI(SessionID).Resource.GetScenarioInfo(_scenarioName);
            // A null result never gets a success code, because the else branch leaves Exec by
            // throwing.
            if (_scenarioInfo != null)
            {
                _webResult = (int)LibAPIRetCode.LAE_Success;
            }
            else
            {
                // The error object built from code 7890 supplies both the logged code and the
                // message. The same exception is then thrown to the caller, so the LEAVE trace
                // below is skipped on this path.
                InternalOperationException opex = new InternalOperationException(DpmWebErrorCode.ERR_COMMON);
                DpmLog.LibAPI.Error(Convert.ToString(opex.Error.ErrorCode) + Caltetix.Dpm.Model.ResourceMessages.SPLITCOLON + opex.Error.Message);
                throw opex;
            }

              
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }
        
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.ENTER));
            
               // All writes happen under one lock, so the whole reply goes out as one unbroken
               // sequence on the tunnel.
               lock (ConnTunnel)
               {
                   // サーバの処理結果
                   ConnTunnel.WriteInt(_webResult);
                   ConnTunnel.WriteUTF8(_scenarioInfo.ScenarioName);                        //シチュエーション名
                   ConnTunnel.WriteUTF8(_scenarioInfo.ScenarioGroupName);                   //グループ名
                   ConnTunnel.WriteUTF8(_scenarioInfo.GroupPath);                           //完全的グループパス
                   ConnTunnel.WriteUTF8(_scenarioInfo.UpdateTime);                          //シチュエーションの更新時間
                   ConnTunnel.WriteInt(_scenarioInfo.ScenarioTagInfo);                      //初期のシチュエーション

                   // The full image list and the selected images go out as two separate lists, and
                   // the receiver tells them apart only by position.
                   ConnTunnel.WriteList(_scenarioInfo.HwInfo.ImageFileName);                //イメージファイル一覧（チェックの有無にかかわらず、ディスク上に存在するイメージファイルの一覧が取れる）
                   ConnTunnel.WriteList(_scenarioInfo.HwInfo.ImageFileSelect);              //シチュエーションのイメージファイル一覧

                   // The OS list is sent as a count followed by name and kind pairs. With two
                   // entries the stream holds 2, name1, kind1, name2, kind2, and then the selected
                   // OS name.
                   ConnTunnel.WriteInt(_scenarioInfo.OsInfo.OSKind.Count);                  //OS一覧
                   foreach (Caltetix.Dpm.Model.OsKind osKind in _scenarioInfo.OsInfo.OSKind)
                   {
                        ConnTunnel.WriteUTF8(osKind.OSName);                                //OS名 
                        ConnTunnel.WriteUTF8(osKind.OSKind);                                //OS種別
                   }
                   ConnTunnel.WriteUTF8(_scenarioInfo.OsInfo.OSSelect);                     //OS名

                   ConnTunnel.WriteBoolean(_scenarioInfo.OsInfo.SetParameterFile);          //パラメータファイルの設定チェックあり／なし
                   ConnTunnel.WriteList(_scenarioInfo.OsInfo.FileName);                     //OSパラメータファイル一覧（ボックスの中に存在しているファイル全部。空白以外）
                   ConnTunnel.WriteUTF8(_scenarioInfo.OsInfo.FileNameSelect);               //「設定するパラメータファイル」ファイルの名前
                   ConnTunnel.WriteList(_scenarioInfo.OsInfo.OEMDriver);                    //OEMドライバ一覧
                   ConnTunnel.WriteUTF8(_scenarioInfo.OsInfo.OEMDriverSelect);              //「設定するOEMドライバ」
                   ConnTunnel.WriteList(_scenarioInfo.OsInfo.SystemUpdate);                 //システムアップデート一覧
                   ConnTunnel.WriteUTF8(_scenarioInfo.OsInfo.SystemUpdateSelect);           //「設定するシステムアップデート」

                   ConnTunnel.WriteList(_scenarioInfo.HotfixInfo.Hotfix);                   //Hotfix.cfg 一個のみですがリストになる
                   // Parameter lists use WriteLargeList while file lists use WriteList, so the
                   // receiver must use the matching read at each position.
                   ConnTunnel.WriteLargeList(_scenarioInfo.HotfixInfo.HotfixDefaultPara);   //デフォルトパラメータ
                   ConnTunnel.WriteList(_scenarioInfo.HotfixInfo.HotfixSelect);             //Hotfixにチェックをつける
                   ConnTunnel.WriteLargeList(_scenarioInfo.HotfixInfo.HotfixSelectPara);    //現在設定しておくパラメータ
                   ConnTunnel.WriteBoolean(_scenarioInfo.HotfixInfo.UpdateAtOnce);          //今すぐ更新を実行するのチェックの有無
                   // Mode and the two option values carry no label in the stream; they follow
                   // UpdateAtOnce directly.
                   ConnTunnel.WriteInt(_scenarioInfo.HotfixInfo.Mode);
                   ConnTunnel.WriteInt(_scenarioInfo.HotfixInfo.Hotfixoption.TargetMaxNum);
                   ConnTunnel.WriteInt(_scenarioInfo.HotfixInfo.Hotfixoption.WaitMaxTime);
    	
                   // The application block mirrors the hotfix block field for field, so the two
                   // must stay in step with the receiver's reads.
                   ConnTunnel.WriteList(_scenarioInfo.ApInfo.ApplicationName);              //適用ファイル名のリスト（以下ApplicationはApと略する）
                   ConnTunnel.WriteLargeList(_scenarioInfo.ApInfo.ApplicationDeFaultPara);  //デフォルトパラメータ
                   ConnTunnel.WriteList(_scenarioInfo.ApInfo.ApplicationSelect);            //現在選択しているAp.cfg
                   ConnTunnel.WriteLargeList(_scenarioInfo.ApInfo.ApplicationSelectPara);   //現在設定しておくパラメータ
                   ConnTunnel.WriteBoolean(_scenarioInfo.ApInfo.UpdateAtOnce);              //今すぐ更新を実行するのチェックの有無
                   ConnTunnel.WriteInt(_scenarioInfo.ApInfo.Mode);
                   ConnTunnel.WriteInt(_scenarioInfo.ApInfo.ApplicationOption.TargetMaxNum);
                   ConnTunnel.WriteInt(_scenarioInfo.ApInfo.ApplicationOption.WaitMaxTime);
                
                
                   ConnTunnel.WriteBoolean(_scenarioInfo.BackupInfo.SelectBackupRestore);   //リストア指定：True(おかしい)
                   // Enum values are cast to int for the wire, so the receiver sees the underlying
                   // number; renumbering the enum changes what is sent.
                   ConnTunnel.WriteInt((int)_scenarioInfo.BackupInfo.SelectBackup);         //バックアップかリストアかどちら指定
                   ConnTunnel.WriteUTF8(_scenarioInfo.BackupInfo.ImageFileName);            //生成するイメージファイル名
                   ConnTunnel.WriteList(_scenarioInfo.BackupInfo.BackupDiskInfo);           //バックアップする論理ディスク一覧
                   ConnTunnel.WriteList(_scenarioInfo.BackupInfo.RestoreDiskInfoFrom);      //リストアする論理ディスク一覧From
                   ConnTunnel.WriteList(_scenarioInfo.BackupInfo.RestoreDiskInfoTo);        //リストアする論理ディスク一覧To
                   ConnTunnel.WriteInt(_scenarioInfo.BackupInfo.TargetMaxNumber);           //実行台数
                   ConnTunnel.WriteInt(_scenarioInfo.BackupInfo.WaitMaxTime);               //最大待ち時間
                   ConnTunnel.WriteInt(_scenarioInfo.BackupInfo.StoresBackupFileNumber);    //保持する世代数
                   ConnTunnel.WriteInt((int)_scenarioInfo.BackupInfo.VerifyLevel);          //検証指定
                   ConnTunnel.WriteInt(_scenarioInfo.BackupInfo.ImageType);                 //自動クライアント時の差分型
                   ConnTunnel.WriteInt(_scenarioInfo.BackupInfo.Mode);

                   ConnTunnel.WriteBoolean(_scenarioInfo.ExecutionInfo.Reboot);             //再起動
                   ConnTunnel.WriteBoolean(_scenarioInfo.ExecutionInfo.Shutdown);           //電源断
                   ConnTunnel.WriteInt(_scenarioInfo.ExecutionInfo.RetryCount);             //再試行回数

                   ConnTunnel.WriteUTF8(_scenarioInfo.ExecutionInfo.DetailOption.UpAppAddress);                 //アップロード用アプリケーションアドレス
                   ConnTunnel.WriteUTF8(_scenarioInfo.ExecutionInfo.DetailOption.BackResIPAddress);
                   // TTL and the transfer-rate value are sent as ints; the rate flag and its value
                   // travel as separate fields, so the value is sent even when the flag is false.
                   ConnTunnel.WriteInt(_scenarioInfo.ExecutionInfo.DetailOption.TTL);                           //パケット転送制御
                   ConnTunnel.WriteBoolean(_scenarioInfo.ExecutionInfo.DetailOption.MaxTransRate);              //最大転送速度（チェック有無）
                   ConnTunnel.WriteInt(_scenarioInfo.ExecutionInfo.DetailOption.MaxTransRateValue);             //最大転送速度（数値）
                   ConnTunnel.WriteBoolean(_scenarioInfo.ExecutionInfo.DetailOption.CompressionData);           //バーチャルディスクの圧縮
                   ConnTunnel.WriteBoolean(_scenarioInfo.ExecutionInfo.DetailOption.HidePartition);             //暗号化されている領域を表示しない
                   // The backup comment is written last, after the execution detail options, even
                   // though it comes from BackupInfo; moving it would shift every read after the
                   // options on the receiving side.
                   ConnTunnel.WriteUTF8(_scenarioInfo.BackupInfo.Comment);                                      // コメント

               }
            DpmLog.LibAPI.Debug(Caltetix.Dpm.Model.ResourceMessages.GetMessageFromResource(Caltetix.Dpm.Model.ResourceMessages.LEAVE));
        }
    }
}
