/*
 * Declares the auto-update API: paged reading and deleting of result logs, per-computer log
 * details, reading and writing auto-update time settings, applying a time setting to a group, and
 * two settable values, the update option and the maximum number of stored results.
 */
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    /// <summary>
    /// AutoUpdate
    /// </summary>
    public interface IAutoUpdate
    {
        /// <summary>
        /// Get Auto Update Log Infomation
        /// </summary>
        /// <returns>AULog Infomation</returns>
        AutoUpdateLogListInfo GetAULogInfo(AutoUpdateLogRequestKind requestType,int perGage,int beginNum);

        /// <summary>
        /// Deletes the auto-update result log; it takes no filter, so nothing in the signature
        /// limits what is removed.
        /// </summary>
        void DeleteAUResultLog();
        /// <summary>
        /// Set Machine Auto Update Log Detail Infomation
        /// </summary>
        /// <param name="strMac">MAC</param>
        /// <param name="iIndex">index</param>
        AutoUpdateDetailInfo GetAULogDetail(string strMac, int iIndex);
        
        /// <summary>
        /// Set Week's and Time's Auto Update TimeInfomation
        /// </summary>
        /// <param name="auTimeSetting">Auto Update TimeInfomation</param>
        void SetAUTime(AutoUpdateTimeSetting auTimeSetting);

        /// <summary>
        /// Set The Computer's Auto Update TimeInfomationt for Group
        /// </summary>
        /// <param name="GroupId">GroupId</param>
        /// <param name="auTimeSetting">Auto Update TimeInfomation</param>
        void AUTimeSetForGrp(string GroupId,ReflectSign reflectSign, AutoUpdateTimeSetting auTimeSetting);

        /// <summary>
        /// get Week's and Time's Auto Update TimeInfomation
        /// </summary>
        /// <param name="CMPIdentitier">Computer's Uuid and Mac</param>
        AutoUpdateTimeSetting GetAUTime(ComputerIdentifier CMPIdentitier);

        /// <summary>
        /// 現在の更新オプション
        /// </summary>
        AutoUpdateOption AUOption { get;set;}

        /// <summary>
        /// 複数のAU実行結果を保存できる最大数
        /// </summary>
        int AUResultMaxNum { get;set;}
    }
}
