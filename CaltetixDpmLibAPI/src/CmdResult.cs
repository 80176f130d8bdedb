/*
 * Result codes reported to the client. ProcessRequest sets SessionTimeOut (1) when a session has
 * expired.
 */
namespace Caltetix.Dpm.LibAPI
{
    #region Command results

    /// <summary>
    /// Result codes returned to the client.
    /// </summary>
    public enum CmdResult
    {
        OK = 0,
        SessionTimeOut = 1,
        Err2 = -2,
        CheckTrialNomalType = 3,
        Err110 = 110,
        Err113 = 113,
    }
    #endregion
}
