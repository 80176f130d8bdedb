/*
 * Implements a view that holds child views and a key-value store, and moves through a status
 * cycle: Init, then Show and Hide in turn, then Destroy, after which Init may start again. Each
 * step first passes the call to every child view and then records its own new status. A call made
 * from the wrong status does nothing, so repeated or out-of-order calls are ignored without error.
 */
using System.Collections;
using System.Collections.Generic;

namespace WebConsole.Common.Plugins
{
    /// <summary>
    /// 默认视图实现类
    /// </summary>
    public class DefaultView : IView
    {
        /// <summary>
        /// 界面的URL
        /// </summary>
        private string url;

        /// <summary>
        /// WEB层的URL
        /// </summary>
        private string actionUrl;

        /// <summary>
        /// Current step of the life cycle; only Init, Show, Hide and Destroy change it.
        /// </summary>
        private PerspectiveStatus status;

        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        public string ActionUrl
        {
            get { return actionUrl; }
            set { actionUrl = value; }
        }

        /// <summary>
        /// 子视图的缓冲区
        /// </summary>
        private Dictionary<string, IView> views = new Dictionary<string, IView>();

        /// <summary>
        /// 属性的存储器
        /// </summary>
        Hashtable viewData = new Hashtable();

        public IDictionary<string, IView> Views
        {
            get { return views; }
        }

        /// <summary>
        /// Keys that are null or whose ToString is empty are rejected: reading such a key gives
        /// null and writing it is dropped silently. Reading a missing key also gives null, so a
        /// stored null and an absent key look the same to callers.
        /// </summary>
        public object this[object key]
        {
            get
            {
                if (key != null && key.ToString() != string.Empty)
                {
                    if (viewData.ContainsKey(key))
                    {
                        return viewData[key];
                    }
                }
                return null;
            }
            set
            {
                if (key != null && key.ToString() != string.Empty)
                {
                    // Adds a new key or replaces the value of an existing one, so the last write
                    // wins.
                    if (!viewData.ContainsKey(key))
                    {
                        viewData.Add(key, value);
                    }
                    else
                    {
                        viewData[key] = value;
                    }
                }
            }
        }

        public PerspectiveStatus Status
        {
            get { return status; }
        }



        /// <summary>
        /// Accepted only from NONE or Destroy. For example, a second Init right after the first
        /// leaves both the children and the status untouched.
        /// </summary>
        public virtual void Init()
        {
            if ((status == PerspectiveStatus.NONE || status == PerspectiveStatus.Destroy))
            {
                if (Views.Values != null && Views.Values.Count > 0)
                {
                    foreach (IView view in Views.Values)
                    {
                        view.Init();
                    }
                }
                status = PerspectiveStatus.Init;
            }
        }

        public virtual void Show()
        {
            // Accepted only after Init or Hide, so a view must be initialised before it is first
            // shown.
            if (status == PerspectiveStatus.Init || status == PerspectiveStatus.Hide)
            {
                if (Views.Values != null && Views.Values.Count > 0)
                {
                    foreach (IView view in Views.Values)
                    {
                        view.Show();
                    }
                }
                status = PerspectiveStatus.Show;
            }
        }

        public virtual void Hide()
        {
            // Acts only on a shown view; hiding twice in a row makes the second call a no-op.
            if (status == PerspectiveStatus.Show)
            {
                if (Views.Values != null && Views.Values.Count > 0)
                {
                    foreach (IView view in Views.Values)
                    {
                        view.Hide();
                    }
                }
                status = PerspectiveStatus.Hide;
            }
        }

        public virtual void Destroy()
        {
            if (status == PerspectiveStatus.NONE ||
               status == PerspectiveStatus.Destroy)
            {
                return;
            }

            // The stored data is cleared before the children are destroyed. A value set earlier,
            // such as a tree model, is therefore gone and must be rebuilt by the next Init.
            viewData.Clear();
            if (Views.Values != null && Views.Values.Count > 0)
            {
                foreach (IView view in Views.Values)
                {
                    view.Destroy();
                }
            }

            status = PerspectiveStatus.Destroy;
        }
    }



}
