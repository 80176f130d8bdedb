/*
 * The file locations DpmAPIManager.Configure takes from the web application (Global sets all four
 * from appSettings through Server.MapPath): the log4net configuration, the manager settings file,
 * the user DB file that AuthManager keeps the accounts in, and the product manifest that
 * ProductManager reads.
 */
namespace Caltetix.Dpm
{
    /// <summary>
    /// リポジトリ情報
    /// </summary>
    public class DpmRepository
    {
        /// <summary>
        /// log4net設定ファイルのパス
        /// </summary>
        public string LogFilePath { get; set; }

        /// <summary>
        /// マネージャ設定ファイルのパス
        /// </summary>
        public string ManagerDbFilePath { get; set; }

        /// <summary>
        /// ユーザDBファイルのパス
        /// </summary>
        public string UserDbFilePath { get; set; }

        /// <summary>
        /// 製品マニフェストファイルのパス
        /// </summary>
        public string ManifestFilePath { get; set; }
    }
}
