using System;

namespace Caltetix.Dpm.Model
{
    ///<summary>
    /// Linux Type を定義します。
    ///</summary>
    
       public enum LinuxOSType
        {
            ///<summary>RHEL6</summary>
            RHEL6 = 0,
            ///<summary>RHEL7</summary>
            RHEL7 = 1,
            ///<summary>Red Hat x86_64</summary>
            redhat_x86_64 = 2
        }
}
