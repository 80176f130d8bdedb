/*
 * Updates a computer's MAC or UUID. Recv reads the key to update, the new value, a MacKind and a
 * ComputerOpType from the tunnel, and SetValue turns them into a fresh IComputerInfo whose
 * MachineInfo holds one current and one new MAC entry plus UUID fields. Which fields get filled
 * depends on the operation type and on whether each string is 17 or 36 characters long. Exec sends
 * the built object to Resource.UpDateComputerKeyinfor and records success, and Send writes that
 * code back.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.LibAPI
{
    /// <summary>
    /// 機器情報更新時のコンポーネント
    /// </summary>
    internal class LACUpdateComputerInfo : LibAPICmd
    {
        private int _webResult;
        private IComputerInfo _computerInfo;

        /// <summary>
        /// 通信トンネルから引数を取得する
        /// </summary>
        /// <param name="ConnTunnel"></param>
        public override void Recv(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            #region parameter
            string key = string.Empty;
            string newValue = string.Empty;
            MacKind newMactype = 0;
            ComputerOpType opType = ComputerOpType.DPC;
            #endregion

            lock (ConnTunnel)
            {
                _computerInfo = (IComputerInfo)ResourceFactory.CreateObject(typeof(IComputerInfo));

                //更新key
                key = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.UPDATEKEY), key);
                //新しいkey
                newValue = ConnTunnel.ReadUTF8();
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.NEWKEY), newValue);
                //新しいkeyのタイプ
                newMactype = (MacKind)DataAccessHelper.ReadEnum(typeof(MacKind), ConnTunnel.ReadInt());
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.NEWMACTYPE), newMactype.ToString());
                //オペレーションタイプ
                opType = (ComputerOpType)DataAccessHelper.ReadEnum(typeof(ComputerOpType), ConnTunnel.ReadInt());
                DpmLog.LibAPI.InfoFormat(ResourceMessages.GetMessageFromResource(ResourceMessages.OPTYPE), opType.ToString());
            }

            // This runs after the lock is released, since it only fills in the object already
            // created and reads nothing more from the tunnel.
            SetValue(key, newValue, newMactype, opType, _computerInfo);
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 引数を基に、パラメータチェックを行い、処理を実行する
        /// </summary>
        public override void Exec()
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            // 機器情報更新を実行
            DpmAPIManager.GetAPI(this.SessionID).Resource.UpDateComputerKeyinfor(this._computerInfo);
            _webResult = (int)LibAPIRetCode.LAE_Success;
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// 返い値を通信チャンネルに設定する
        /// </summary>
        /// <param name="ConnTunnel"></param>
        public override void Send(LibAPIConnTunnel ConnTunnel)
        {
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            lock (ConnTunnel)
            {
                ConnTunnel.WriteInt(_webResult);
            }
            DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

         /// <summary>
        /// 機器情報更新用に送信情報を作成する
        /// </summary>
        /// <param name="updateKey">更新key</param>
        /// <param name="newValue">新しいkey</param>
        /// <param name="mactype">新しいkeyのタイプ</param>
        /// <param name="optype">オペレーションタイプ</param>
        /// <param name="computerInfo">更新のIComputerInfoオブジェクト</param>
         private void SetValue(string updateKey, string newValue, MacKind mactype, ComputerOpType optype, IComputerInfo computerInfo)
         {
             DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

             // Only these two lengths steer the branches below. A length of 17 sends a string into
             // MAC fields, while the DPC branch also needs a value 36 long to fill the new UUID.
             int keyLength = updateKey.Length;
             int newValueLength = newValue.Length;

             // Each array always gets exactly one new entry, so the index-0 writes below cannot go
             // out of range, and entries no branch fills stay as empty MacAddressInfo objects.
             computerInfo.MachineInfo.NEWMACAddress = new MacAddressInfo[1];
             computerInfo.MachineInfo.MACAddress = new MacAddressInfo[1];

             MacAddressInfo tmpnewmacAddressInfo = new MacAddressInfo();
             MacAddressInfo tmpmacAddressInfo = new MacAddressInfo();
             computerInfo.MachineInfo.NEWMACAddress[0] = tmpnewmacAddressInfo;
             computerInfo.MachineInfo.MACAddress[0] = tmpmacAddressInfo;
             computerInfo.MachineInfo.UpdateKey = updateKey;

             //オペレーションタイプ＿通常編集の場合全部保持しているMAC/UUIDで作成する
             if (optype == ComputerOpType.NORMAL)
             {
                 // Normal edit: with key and value both 17 long, the value becomes the new MAC
                 // with its type. A 17-long key with any other value length makes the value the
                 // new UUID; otherwise a 17-long value becomes the new MAC. The current MAC and
                 // UUID stay unset here and only UpdateKey names the target; if neither length is
                 // 17, nothing more is filled.
                 if (keyLength == 17 && newValueLength == 17)
                 {
                     computerInfo.MachineInfo.NEWMACAddress[0].MacValue = newValue;
                     computerInfo.MachineInfo.NEWMACAddress[0].MacType = mactype;

                 }
                 else if (keyLength == 17)
                 {
                     computerInfo.MachineInfo.NEWUUID = newValue;
                 }
                 else if (newValueLength == 17)
                 {
                     computerInfo.MachineInfo.NEWMACAddress[0].MacValue = newValue;
                     computerInfo.MachineInfo.NEWMACAddress[0].MacType = mactype;
                 }
             }
             //オペレーションタイプ＿DPC機器情報全部更新の場合、全部保持しているMAC/UUIDで作成する
             else if (optype == ComputerOpType.DPC)
             {
                 // DPC update: a 17-long key and value fill the current and new MAC values, with
                 // MacType not set in this branch. A key of any other length with a 36-long value
                 // fills the current and new UUID. For example, key length 36 with value length 17
                 // matches neither case, so only UpdateKey is set.
                 if (keyLength == 17 && newValueLength == 17)
                 {
                     computerInfo.MachineInfo.MACAddress[0].MacValue = updateKey;
                     computerInfo.MachineInfo.NEWMACAddress[0].MacValue = newValue;
                 }
                else if (keyLength != 17 && newValueLength == 36)
                 {
                     computerInfo.MachineInfo.UUID = updateKey;
                     computerInfo.MachineInfo.NEWUUID = newValue;
                 }
             }
             //オペレーションタイプ＿未詳の場合、更新対象のUUID/MAC情報だけ保持して
             else
             {
                 // Any other operation type records just the target: a 17-long key as the current
                 // MAC, any other key as the current UUID. The new value and MacKind are not used.
                 if (keyLength == 17)
                 {
                     computerInfo.MachineInfo.MACAddress[0].MacValue = updateKey;
                 }
                 else
                 {
                     computerInfo.MachineInfo.UUID = updateKey;
                 }
             }
             DpmLog.LibAPI.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
         }

    }
}
