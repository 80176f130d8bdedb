/*
 * Sends a managed computer's UUID and MAC address as a network-information request and turns the
 * reply into a NetworkInfo stored back on the command. Pack writes the base header, then the two
 * identifier strings and an end marker. UnPack reads the base reply and, only when that succeeds,
 * reads a boolean and two strings. Both methods lock the connection for the whole exchange, so one
 * message's header and body stay together on it.
 */
using System;

using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm.Command
{
    /// <summary>
    /// ネットワーク情報取得要求コマンド実行クラス
    /// WINGUIの情報取得要求コマンドが送信</summary>
    public class GetNetInfoOfCMPCommandProcessor : WinlinuxCommandProcessor
    {
        /// <summary>
        /// コンストラクタ</summary>
        /// <param name="getNetworkInfo">ネットワーク情報取得要求コマンド</param>
        public GetNetInfoOfCMPCommandProcessor(GetNetInfoOfCMPCommand getNetworkInfo)
        {
            // Pack and UnPack cast Command back to GetNetInfoOfCMPCommand, so this command is the
            // one whose identifier is sent and whose RecNetworkInfo is filled.
            Command = getNetworkInfo;
        }

        #region WinlinuxCommandProcessor メンバ
        /// <summary>
        /// send the Message.</summary>
        /// <param name="connect">connection</param>
        protected override void Pack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            ComputerIdentifier sendIdentifier = (Command as GetNetInfoOfCMPCommand).SendCMPidentifier;
            //if it is null
            if (sendIdentifier == null)
            {
                CheckParamWarnLog(ResourceMessages.COMPUTERIDENTIFIER_NULL);
            }
            //UUID and MAC are both empty
            if (sendIdentifier.UUID.Equals(String.Empty) && sendIdentifier.MACAddress.Equals(String.Empty))
            {
                CheckParamWarnLog(ResourceMessages.BOTHUUIDANDMAC_EMPTY);
            }

            lock (connect)
            {
                // The base header is written first, then UUID and MAC in that order, each with
                // Command.IsOldApi choosing the string form, then the end marker; the writes are
                // positional, so this order is the request layout.
                base.Pack(connect);

                //send UUID
                connect.WriteString(sendIdentifier.UUID, Command.IsOldApi);
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.UUID), sendIdentifier.UUID));

                //send MAC
                connect.WriteString(sendIdentifier.MACAddress, Command.IsOldApi);
                DpmLog.Trace.Info(String.Format(ResourceMessages.GetMessageFromResource(ResourceMessages.MAC), sendIdentifier.MACAddress));

                connect.WriteSerialEnd();
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }

        /// <summary>
        /// receive response message from server</summary>
        /// <param name="connect">connection</param>
        protected override Boolean UnPack(Caltetix.Dpm.Communication.IConnection connect)
        {
            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));

            // Stays false when the base reply check fails, and then no body fields are read and
            // RecNetworkInfo is not assigned.
            Boolean result = false;

            lock (connect)
            {
                result = base.UnPack(connect);

                if (result)
                {
                    // if WWAN is available
                    Boolean isAvailable = connect.ReadBoolean();
                    // SSID
                    String ssid = connect.ReadString(this.Command.IsOldApi);
                    // CMP server IP Address
                    String cmpIPAddress = connect.ReadString(this.Command.IsOldApi);

                    // The three values are read in wire order (availability, network name, server
                    // address) and passed to NetworkInfo in that same order.
                    NetworkInfo recNetWorkInfo = new NetworkInfo(isAvailable, ssid, cmpIPAddress);
                    // セットする
                    (Command as GetNetInfoOfCMPCommand).RecNetworkInfo = recNetWorkInfo;
                }
            }

            DpmLog.Trace.Info(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return result;
        }
        #endregion
    }
}
