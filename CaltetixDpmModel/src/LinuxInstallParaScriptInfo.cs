/*
 * Holds the post-install script settings of an unattended Linux installation: the no-chroot flag,
 * the interpreter, and the script as a list of strings. The constructor gives every field a
 * non-null default, and the properties store values without any check.
 */
using System.Collections.Generic;


namespace Caltetix.Dpm.Model
{  
    /// <summary>
    /// Linuxインストールパラメータ スクリプト情報class
    /// </summary>
    public class LinuxInstallParaScriptInfo
    {

        /// <summary>
        /// 引数: インストール後のイメージへのchrootなし
        /// </summary>
        private bool noChroot;

        /// <summary>
        /// インタープリタ
        /// </summary>
        private string interpreter;

        /// <summary>
        /// インストール後に実行するスクリプト
        /// </summary>
        private List<string> lstScript;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LinuxInstallParaScriptInfo()
        {
            this.noChroot = false;
            this.interpreter = string.Empty;
            // The list starts empty rather than null, so callers can add lines at once. The getter
            // returns this same list, so changes made through it change this object.
            this.lstScript = new List<string>();
        }


        #region Publicプロパティ

        /// <summary>
        /// Gets or Sets 引数:インストール後のイメージへのchrootなし
        /// </summary>
        public bool NoChroot
        {
            get { return noChroot; }
            set { noChroot = value; }
        }

        /// <summary>
        /// Gets or Sets インタープリタ
        /// </summary>
        public string Interpreter
        {
            get { return interpreter; }
            set { interpreter = value; }
        }

        /// <summary>
        /// Gets or Sets インストール後に実行するスクリプト
        /// </summary>
        public List<string> LstScript
        {
            get { return lstScript; }
            // The setter replaces the list reference exactly as given, null included.
            set { lstScript = value; }
        }

        #endregion  //Publicプロパティ
    }
}
