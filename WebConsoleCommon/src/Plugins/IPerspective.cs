/*
 * Contracts for a switchable console layout that has a name, a title, icons and named views. Its
 * Init, Show, Hide and Destroy calls move it through the PerspectiveStatus states.
 */
using System.Collections.Generic;

namespace WebConsole.Common.Plugins
{
    public interface IPerspective
    {
        string Name { get; set; }
        string Title { get; set;}
        IDictionary<string, string> Icon { get; }
        IDictionary<string, IView> Views { get; }

        PerspectiveStatus Status { get; }

        void Init();
        void Show();
        void Hide();
        void Destroy();
    }

    public enum PerspectiveStatus
    {
        New,    //新建
        Init,   //初始化
        Show,   //显示
        Hide,   //隐藏
        Destroy, //销毁
        Error,  // Init failed; callers run Init again

        // Names the views and the console use for the states above: NONE (DefaultView,
        // DefaultTreePerspective), NotInitialized/empty and apiFailed (the console).
        NONE = New,
        NotInitialized = New,
        empty = New,
        apiFailed = Error
    }
}
