/*
 * Implements a named perspective with a title, an icon dictionary and a set of views, driven by
 * the same status cycle as the views. Init, Show, Hide and Destroy each forward the call to every
 * view and then set the perspective's own status. Each is accepted only from the matching earlier
 * status, so a perspective must be initialised before it can be shown.
 */
using System.Collections.Generic;

namespace WebConsole.Common.Plugins
{
    /// <summary>
    /// 这个基类是控制器的基类,主要是用于WebForm上的一个基本操作
    /// </summary>
    public class DefaultTreePerspective : IPerspective
    {
        private string name;
        private string title;
        /// <summary>
        /// Starts empty and has only a getter, so callers fill it through the dictionary returned
        /// by Icon rather than replacing it.
        /// </summary>
        private Dictionary<string,string> icon = new Dictionary<string,string>();

        //用于存放视图的容器
        private Dictionary<string, IView> views = new Dictionary<string, IView>();
        private PerspectiveStatus status;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public virtual string Title
        {
            get { return title; }
            set { title = value; }
        }

        public IDictionary<string, string> Icon
        {
            get { return icon; }
        }

        public IDictionary<string, IView> Views
        {
            get { return views; }
        }

        public PerspectiveStatus Status
        {
            get { return status; }
        }
        
       
        /// <summary>
        /// Accepted only from NONE or Destroy. The views are initialised first, so each view
        /// advances its own status before the perspective records Init.
        /// </summary>
        public virtual void Init()
        {

            if ((status == PerspectiveStatus.NONE ||
               status == PerspectiveStatus.Destroy))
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

            if (status == PerspectiveStatus.Init ||
               status == PerspectiveStatus.Hide)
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

            // Acts only on a shown perspective; a second Hide in a row has no effect.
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

        /// <summary>
        /// Unlike DefaultView, no data store is cleared here; only the views are destroyed before
        /// the status changes.
        /// </summary>
        public virtual void Destroy()
        {

            if (status == PerspectiveStatus.NONE ||
                status == PerspectiveStatus.Destroy)
            {
                return;
            }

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
