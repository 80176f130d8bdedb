/*
 * Machines seen by the checks: the DHCP servers answering on an interface, the managed clients
 * read from the database with their addresses, and the ENQ message sent to a client.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DPMEnvCheck
{
    /// <summary>
    /// DHCP probe result of one interface. A null server list means a request was sent and no
    /// server answered.
    /// </summary>
    class DhcpServerInfo
    {
        public string strIpAddress;
        public List<string> lstDhcpServerList = null;
    }

    /// <summary>
    /// One address of a client and what the ping and TCP checks found for it.
    /// </summary>
    class IPInfo
    {
        public string IPAddress;
        public bool PingStatus;
        public long ReplyTime;
        public int ConnectRetryCnt;
        public int SendRetryCnt;
        public bool NetworkStatus;

        public IPInfo(string ipAddress, bool pingStatus, long replyTime, int connectRetryCnt, int sendRetryCnt, bool networkStatus)
        {
            IPAddress = ipAddress;
            PingStatus = pingStatus;
            ReplyTime = replyTime;
            ConnectRetryCnt = connectRetryCnt;
            SendRetryCnt = sendRetryCnt;
            NetworkStatus = networkStatus;
        }
    }

    /// <summary>
    /// A managed client as the database lists it.
    /// </summary>
    class ClientInfo
    {
        public int ClientID;
        public string ComputerName;
        public string DisplayName;
        public string GroupName;
        public string MACList;
        public string IPList;
        public List<string> MACInfo = new List<string>();
        public List<IPInfo> IPInfo = new List<IPInfo>();
        public bool NetworkStatus = NetworkState.NG;
    }

    /// <summary>
    /// The enquiry a client's shutdown/reboot port receives: three 32-bit words.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct DPMClientENQ
    {
        public uint dwEventFlg;
        public uint dwCount;
        public uint dwMsgFlg;
    }
}
