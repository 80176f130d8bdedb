/*
 * Turns a stored ${name} title key into text from the global "Messages" resources for the current
 * culture.
 */
using System.Globalization;
using System.Resources;
using System.Text.RegularExpressions;
using System.Web;
using WebConsole.Common.Plugins;
using WebConsole.Dpm.Resources;

namespace WebConsole.Dpm.Perspective
{
    public class DPMTreePerspective : DefaultTreePerspective
    {
        private string titleKey;

        public override string Title
        {
            get
            {
                string title = string.Empty;

                // A key not shaped exactly as ${name} yields an empty title.
                if (Regex.IsMatch(titleKey, "^\\${1}\\{{1}[a-zA-Z_0-9]*\\}{1}$"))
                {
                    // "${Title}" has length 8, so Substring(2, 5) strips the wrapper to "Title".
                    string key = titleKey.Substring(2, titleKey.Length - 3);

                    title = HttpContext.GetGlobalResourceObject("Messages", key, CultureInfo.CurrentCulture) as string;
                }

                return title;
            }
            set
            {
                titleKey = value;
            }
        }
    }
}
