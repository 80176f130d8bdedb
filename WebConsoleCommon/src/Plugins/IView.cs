/*
 * Contract for one console view: a page URL, an action URL, nested child views by name, and an
 * indexer for page properties. It shares the perspective's PerspectiveStatus lifecycle states.
 */
using System.Collections.Generic;
using System.Resources;
using System.Collections;

namespace WebConsole.Common.Plugins
{
    public interface IView
    {
        string Url { get;set; }
        string ActionUrl { get;set; }
        IDictionary<string, IView> Views { get; }

        /// <summary>
        /// 类包含命名属性的索引器，该属性表示实现了IView的类表示的一个页面属性，包括页面表单中的 一些信息
        /// </summary>
        object this[object key] { get;set; }
        PerspectiveStatus Status { get; }

        void Init();
        void Show();
        void Hide();
        void Destroy();
    }
}
