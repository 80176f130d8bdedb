namespace Caltetix.Dpm.Model
{
    /// <summary>MACアドレスの種類を定義します。</summary>
    public enum MacKind
    {
        /// <summary>全てのMACアドレスの種類を定義を含みます。</summary>
        GeneralMac,
        /// <summary>通信用を定義します。</summary>
        CommunicationMac,
        /// <summary>メインを定義します。</summary>
        PrimaryMac,
        /// <summary>Any kind (GeneralMac)</summary>
        Universal = GeneralMac,
        /// <summary>Communication (CommunicationMac)</summary>
        LAN = CommunicationMac,
        /// <summary>Communication (CommunicationMac)</summary>
        NIC = CommunicationMac,
        /// <summary>Primary</summary>
        Primary = PrimaryMac,
        /// <summary>Primary</summary>
        Prime = PrimaryMac,
        /// <summary>On-board NIC</summary>
        OnBoard = 3,
        /// <summary>USB NIC</summary>
        Usb = 4,
        /// <summary>PXE boot</summary>
        PXE = 5,
        /// <summary>Wake-on-LAN</summary>
        WakeOnLAN = 6,
        /// <summary>Logon</summary>
        Login = 7,
        /// <summary>Virtual machine</summary>
        Vm = 8
    }
}
