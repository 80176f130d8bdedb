/*
 * Holds the firewall settings of an unattended Linux installation as a mutable object. A new
 * instance starts with the firewall enabled and both port fields empty. Callers then read or
 * overwrite each value through plain properties that store it without any check.
 */
namespace Caltetix.Dpm.Model
{  
    /// <summary>
    /// Linuxインストールパラメータ ファイアウォール情報class
    /// </summary>
    public class LinuxInstallParaFirewallInfo
    {
        /// <summary>
        /// 制御情報
        /// </summary>
        private bool enableFirewall;

        /// <summary>
        /// ポート設定 送受信方法
        /// </summary>
        private string incoming;

        /// <summary>
        /// ポート設定 使用するポート番号
        /// </summary>
        private string port;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LinuxInstallParaFirewallInfo()
        {
            // A new instance has the firewall turned on until a caller sets EnableFirewall to
            // false.
            this.enableFirewall = true;
            // The port fields start empty rather than null, so they can be read before any value
            // is assigned.
            this.incoming = string.Empty;
            this.port = string.Empty;
        }
    
        #region Publicプロパティ
        /// <summary>
        /// Gets or Sets 制御情報
        /// </summary>
        public bool EnableFirewall
        {
            get { return enableFirewall; }
            set { enableFirewall = value; }
        }

        /// <summary>
        /// Gets or Sets ポート設定 送受信方法
        /// </summary>
        public string Incoming
        {
            get { return incoming; }
            set { incoming = value; }
        }

        /// <summary>
        /// Gets or Sets ポート設定 使用するポート番号
        /// </summary>
        public string Port
        {
            get { return port; }
            set { port = value; }
        }
        #endregion  //Publicプロパティ

    }
}
