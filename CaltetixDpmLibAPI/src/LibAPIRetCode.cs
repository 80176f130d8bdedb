/*
 * Result code the commands put first in a successful reply. LAE_Success is 0, the same value as
 * CmdResult.OK that the client reads as success.
 */
namespace Caltetix.Dpm.LibAPI
{
    /// <summary>
    /// Library API return codes.
    /// </summary>
    public enum LibAPIRetCode
    {
        LAE_Success = 0,
    }
}
