/*
 * Carries the options for attaching a computer: a default gateway, a subnet mask, a flag to update
 * network information and a flag to lift the ban on DIB collection. The constructor starts both
 * strings empty and both flags false. Unlike the NetworkInfo constructor, nothing here clears the
 * gateway and mask when Network is false or either string is empty; each setter stores its value
 * on its own.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// アタッチ情報
    /// </summary>
    [System.Serializable]
    public class ComputerAttachInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ComputerAttachInfo()
        {
            this.defaultGateway = "";
            this.subnetMask = "";
            this.forceCreate = false;
            this.network = false;
        }

        private string defaultGateway;
        private bool forceCreate;
        private bool network;
        private string subnetMask;

        /// <summary>
        /// デフォルトゲートウェイ
        /// </summary>
        public string DefaultGateway
        {
            get { return this.defaultGateway; }
            set { this.defaultGateway = value; }
        }

        /// <summary>
        /// DIB取得の禁止を解除
        /// </summary>
        public bool ForceCreate
        {
            get { return this.forceCreate; }
            set { this.forceCreate = value; }
        }

        /// <summary>
        /// ネットワーク情報を更新
        /// </summary>
        public bool Network
        {
            get { return this.network; }
            set { this.network = value; }
        }

        /// <summary>
        /// サブネットマスク
        /// </summary>
        public string SubnetMask
        {
            get { return this.subnetMask; }
            set { this.subnetMask = value; }
        }
    }
}
