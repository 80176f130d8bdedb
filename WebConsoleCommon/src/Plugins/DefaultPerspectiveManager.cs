/*
 * Keeps perspectives by name, resolves a name to one of them, and switches the current
 * perspective. ChangePerspective looks the name up through GetPerspective, makes the result
 * current, and then stores the manager itself in the ASP.NET session. Later requests can then
 * reach the same instance and its current choice.
 */
using System.Collections.Generic;



namespace WebConsole.Common.Plugins
{   
    /// <summary>
    /// 默认的视图管理。
    /// </summary>
    public class DefaultPerspectiveManager : IPerspectiveManager
    {
        /// <summary>
        /// 缓冲区
        /// key: 视图的名称
        /// value 视图对象
        /// </summary>
        private Dictionary<string, IPerspective> perspectives = new Dictionary<string, IPerspective>();


        public IDictionary<string, IPerspective> Perspectives
        {
            get { return perspectives; }
        }

        /// <summary>
        /// 默认的视图的名称
        /// </summary>
        private string defaultPerspectiveName;

        public string DefaultPerspectiveName
        {
            get { return defaultPerspectiveName; }
            set { defaultPerspectiveName = value; }
        }

        /// <summary>
        /// 当前的视图，不要直接设置
        /// </summary>
        private IPerspective currentPerspective;

        public IPerspective CurrentPerspective
        {
            get { return currentPerspective; }
            set { currentPerspective = value; }
        }

        /// <summary>
        /// Returns null for a null or empty name, or for a name that is not registered, instead of
        /// throwing as the dictionary indexer would.
        /// </summary>
        public IPerspective GetPerspective(string name)
        {
            IPerspective perspective = null;
            if (!string.IsNullOrEmpty(name) && perspectives.ContainsKey(name))
            {
                perspective = perspectives[name];
            }
            return perspective;
        }

        /// <summary>
        /// 切换当前视图，并把管理器保存到Session中
        /// </summary>
        /// <param name="name"></param>
        public void ChangePerspective(string name)
        {
            // An unknown name yields null, so the current perspective is cleared rather than kept.
            // No Init, Show or Hide is called on either perspective here. The method needs a
            // request with session state, because it uses HttpContext.Current and its Session
            // directly.
            IPerspective persp = GetPerspective(name);
            CurrentPerspective = persp;
            System.Web.HttpContext.Current.Session["PerspectiveManager"] = this;
        }
     

    }
}
