/*
 * Error codes the commands raise while reading a request. LibApiRead_0002 is a NIC count below
 * zero; it is 7902 ("Data was lost."), the code LibAPIConnTunnel gives the other unreadable
 * lengths and counts.
 */
namespace Caltetix.Dpm.LibAPI
{
    /// <summary>
    /// Error codes of request reading.
    /// </summary>
    public static class OperationExceptionCode
    {
        public const int LibApiRead_0002 = 7902;
    }
}
