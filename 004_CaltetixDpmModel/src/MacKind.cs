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
        PrimaryMac
    }
}
