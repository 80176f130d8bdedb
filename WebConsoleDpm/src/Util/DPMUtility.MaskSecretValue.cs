using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

using log4net;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;

using Resources;

using WebConsole.Common.Plugins;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using WebConsole.Dpm.Business;
using WebConsole.Dpm.Perspective;

namespace WebConsole.Dpm.Util
{
    /// <summary>
    /// DPMView功能集合
    /// </summary>
    // Partial part: holds only what the built copy (Util/DPMUtility.cs) lacks; the members both had
    // stand there once.
    public partial class DPMUtility : CommonUtility
    {
        /// <summary>
        /// 隐藏密码类参数的值
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="value">参数值</param>
        /// <returns>可记录的值</returns>
        private static string MaskSecretValue(string name, string value)
        {
            // Any parameter whose name contains "pass" in any letter case is masked, for example
            // "Password" or "passphrase".
            if (name != null && name.IndexOf("pass", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return "******";
            }
            return value;
        }
    }
}
