/*
 * Defines the product type codes and logon states used by the console.
 */
namespace Caltetix.Dpm
{
    /// <summary>
    /// Each nonzero value is a distinct power of two from 0x20 to 0x1000; None is zero.
    /// </summary>
    public enum ProductTypeValue
    {
        None = 0,
        SSC_VPCC_VR = 0x20,
        ENTERPRISE = 0x40,
        ENTERPRISE_DRAVIRIA = 0x80,
        SSC_VPCC_VH = 0x100,
        SSC_DALRAREL = 0x200,
        ENTERPRISE_LE = 0x400,
        ENTERPRISE_TRIAL = 0x800,
        SSCNEC_VPCC_VR_TRIAL = 0x1000
    }
    #region  登陆状态名称
    // 登陆状态
    public enum LogOnStatus
    {
        ForbidLogOn = 0,// 禁止登陆
        AllowLogOn = 1, // 允许登陆 
        AlreadyLogOn = 2,// 本机已登录  
        // Names the web console uses for the same states.
        Failed = ForbidLogOn,
        FailedPassword = ForbidLogOn,
        Success = AllowLogOn,
        IsLogOned = AllowLogOn,
        DuplicateLogon = AlreadyLogOn,
        UserLogOned = AlreadyLogOn
    }
    #endregion
}
