/*
 * The typed user profile the pages read through their Profile property (ASP.NET builds such a
 * class only for Web Site projects, so it is written here). web.config names it with
 * <profile inherits="WebConsole.Dpm.ProfileCommon, WebConsoleDpm">; its properties are stored by
 * DpmProfileProvider, which knows NoticeDialog and DisplayCounts. It is not in the global namespace:
 * the runtime builds its own global ProfileCommon deriving from the inherited class, and a second
 * global ProfileCommon would clash with it.
 */
using System.Web.Profile;

namespace WebConsole.Dpm
{
    public class ProfileCommon : ProfileBase
    {
        /// <summary>
        /// Whether the notice dialog is shown after logon.
        /// </summary>
        public virtual bool NoticeDialog
        {
            get { return (bool)GetPropertyValue("NoticeDialog"); }
            set { SetPropertyValue("NoticeDialog", value); }
        }

        /// <summary>
        /// The page sizes offered by the tables, e.g. "20, 50, 100".
        /// </summary>
        public virtual string DisplayCounts
        {
            get { return (string)GetPropertyValue("DisplayCounts"); }
            set { SetPropertyValue("DisplayCounts", value); }
        }

        /// <summary>
        /// The profile of another user.
        /// </summary>
        public virtual ProfileCommon GetProfile(string username)
        {
            return (ProfileCommon)Create(username);
        }
    }
}
