/*
 * Holds the X Window settings of an unattended Linux installation: whether the X server is set up,
 * the desktop as a bare integer, and whether X is started. The constructor sets the defaults, and
 * the properties store values without any check.
 */
namespace Caltetix.Dpm.Model
{  
    /// <summary>
    /// Linuxインストールパラメータ XWindowinfo class
    /// </summary>
    public class LinuxInstallParaXWindowInfo
    {

        /// <summary>
        /// Xサーバー設定情報
        /// </summary>
        private bool setXWindow;

        /// <summary>
        /// デスクトップ指定
        /// </summary>
        private int desktop;

        /// <summary>
        /// 引数:X Window Systemの起動
        /// </summary>
        private bool startXWindow;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LinuxInstallParaXWindowInfo()
        {
            // The defaults leave the X server not set up with desktop 0, while StartXWindow starts
            // as true. Nothing here keeps these flags consistent with each other.
            this.setXWindow = false;
            this.desktop = 0;
            this.startXWindow = true;
        }

        #region Publicプロパティ
        /// <summary>
        /// Gets or Sets Xサーバー設定情報
        /// </summary>
        public  bool  SetXWindow
        {
            get { return setXWindow; }
            set { setXWindow = value; }
        }/// <summary>
        /// Gets or Sets デスクトップ指定
        /// </summary>
        public  int  Desktop
        {
            get { return desktop; }
            // Any integer is accepted, because no range is checked here.
            set { desktop = value; }
        }

        /// <summary>
        /// Gets or Sets 引数:X Window Systemの起動
        /// </summary>
        public bool StartXWindow
        {
            get { return startXWindow; }
            set { startXWindow = value; }
        }

        #endregion  //Publicプロパティ

    }
}
