/*
 * Supplies the title and the children of a navigation tree. DPMTreePerspective resolves a "${Key}"
 * title through the global Messages resources. DPMTreeNodeDirector gathers a parent's children
 * from the node director of each configured child type, taken from the Spring context held in
 * application state, then drops the items the object filter rejects. DPMObjectFilter rejects
 * nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WebConsole.Common.Plugins;
using System.Text.RegularExpressions;
using System.Web;
using System.Resources;
using System.Web.Hosting;
using System.Globalization;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// 通知树的功能
    /// </summary>
    public class DPMTreePerspective : DefaultTreePerspective
    {
        /// <summary>
        /// Raw value as set, expected in the form ${Key}; the getter resolves it on every read.
        /// </summary>
        private string titleKey;

        public override string Title
        {
            get
            {
                string title = string.Empty;

                // Only a whole-string match of ${, letters, digits or underscores, then } is
                // resolved; anything else yields an empty title. E.g. "${TreeTitle}" has length
                // 12, so Substring(2, 9) gives "TreeTitle".
                if (Regex.IsMatch(titleKey, @"^\${1}\{{1}[a-zA-Z_0-9]*\}{1}$"))
                {
                    string titleKeyValue = titleKey.Substring(2, titleKey.Length - 3);
                    // Looked up in the current culture; a non-string resource becomes null through
                    // the as cast.
                    title = HttpContext.GetGlobalResourceObject("Messages", titleKeyValue, CultureInfo.CurrentCulture) as string;
                }

                return title;
            }
            set
            {
                titleKey = value;
            }
        }               
    }

    /// <summary>
    /// 通知树的数据
    /// </summary>
    public class DPMTreeNodeDirector : DefaultTreeNodeDirector
    {
        /// <summary>
        /// Returns an empty list when there is no tree resource or no child types. Otherwise it
        /// appends the children of each type in type order and then filters them.
        /// </summary>
        public override System.Collections.IList GetChidren(object viewType, object parent)
        {
            List<object> childrenList = new List<object>();
            IList<string> childrenType = new List<string>();
            ITreeNodeResource tree = DPMTreeUtil.GetTreeResource(viewType, parent);
            if (tree != null)
            {
                childrenType = tree.ChildNodeTypes;
                if (childrenType == null)
                {
                    return childrenList;
                }

                List<object> resourceList = new List<object>();
                foreach (string type in childrenType)
                {
                    IList list = GetResourceByType(type, parent);
                    foreach (object resource in list)
                    {
                        resourceList.Add(resource);
                    }

                }
                foreach (object resource in resourceList)
                {
                    if (!ObjectFilter.IsFiltered(resource))
                    {
                        childrenList.Add(resource);
                    }
                }
            }               
            
            return childrenList;
        }

        /// <summary>
        /// Resolves the type name as an object in the Spring context stored under AppContext and
        /// delegates to its node director. A null result becomes an empty list so the caller can
        /// always iterate.
        /// </summary>
        private IList GetResourceByType(string type, object parent)
        {
            HttpApplicationState applicationState = HttpContext.Current.Application;
            Spring.Context.IApplicationContext applicationContext = applicationState["AppContext"] as Spring.Context.IApplicationContext;
            ITreeNodeResource resource = applicationContext.GetObject(type) as ITreeNodeResource;

            ITreeNodeDirector director = resource.NodeDirector;
            IList list = director.GetChidren(parent);

            if (list != null)
                return list;

            return new List<object>();
        }
    }

    /// <summary>
    /// 通知树的数据
    /// </summary>
    public class DPMObjectFilter : IObjectFilter
    {
        public bool IsFiltered(object obj)
        {
            // No object is ever filtered, so every child is kept.
            return false;
        }               
    }     

   


}
