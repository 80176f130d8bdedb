/*
 * The group of newly found computers that are not yet registered. The console shows it as a group
 * of its own and tells it apart from ordinary groups by its exact runtime type, so it adds nothing
 * to GroupInfo.
 */
namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// New computer group
    /// </summary>
    public class NewCMPGroupInfo : GroupInfo
    {
    }
}
