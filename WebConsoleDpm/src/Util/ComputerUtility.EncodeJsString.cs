using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web.UI;
using WebConsole.Dpm;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using System.Security;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using System.Web;
using log4net;

namespace WebConsole.Dpm.Util
{
	// Partial part: holds only what the built copy (Util/ComputerUtility.cs) lacks; the members both had
	// stand there once.
	public partial class ComputerUtility
	{
		private static string EncodeJsString(string value)
		{
			return HttpUtility.JavaScriptStringEncode(value).Replace("%", "\\u0025");
		}
	}
}
