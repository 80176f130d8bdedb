/*
 * Builds the list of child objects for a tree node. It looks up a resource object for the view
 * type and parent, and asks that resource which child node types it has. For each type it creates
 * a Spring.NET object from the application-wide context and passes the parent to that object's
 * node director. Results from all types are joined in the order the types are listed. Entries that
 * ObjectFilter.IsFiltered flags are then dropped. GetResourceByType reads HttpContext.Current and
 * the "AppContext" application entry, so it works only during a request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WebConsole.Common.Plugins;
using System.Web;
using Caltetix.Dpm;
using Caltetix.Dpm.Model;
using Spring.Context;
using Spring.Objects.Factory;

using WebConsole.Common.Util;
using WebConsole.Common.Serialize;
using WebConsole.Dpm.Util;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// DPM-Custom
    /// TreeNodeの情報を提供するクラスです。
    /// </summary>
    public class DPMTreeNodeDirector : DefaultTreeNodeDirector
    {
        /// <summary>
        /// 指定したノードの子ノードの情報を返します。
        /// </summary>
        /// <param name="viewType">ビュー種別</param>
        /// <param name="parent">親ノードのオブジェクト</param>
        /// <returns>指定したノードの子ノードの情報を格納したコレクション</returns>
        public override System.Collections.IList GetChidren(object viewType, object parent)
        {
            // 返却値
            var children = new List<object>();

            // 子ノードの種類一覧格納用変数
            IList<string> childTypes = new List<string>();
            // 対象リソース種別のオブジェクト取得
            ITreeNodeResource objResource = DPMTreeUtil.GetTreeResource(viewType, parent);
            // When no resource matches the view type and parent, the empty list is returned, never
            // null.
            if(objResource != null){
                // 子ノードの種類取得
                childTypes = objResource.ChildNodeTypes;
                // 終端ノード判定
                if (childTypes == null)
                {
                    // A null ChildNodeTypes marks a leaf. An empty list instead runs the loops
                    // below and also yields an empty result.
                    return children;
                }

                // 子ノード情報の取得
                var childInfos = new List<object>();
                // Children are gathered type by type, so every object of the first listed type
                // comes before those of the next.
                foreach (var childType in childTypes)
                {
                    // 子ノードのオブジェクトを取得
                    IList childObjectList = GetResourceByType(childType, parent);
                    foreach (var childInfo in childObjectList)
                    {
                        childInfos.Add(childInfo);
                    }
                }

                // フィルタリング
                foreach (var childInfo in childInfos)
                {
                    // Filtering runs after all types are collected, so each child is tested
                    // exactly once.
                    if (ObjectFilter.IsFiltered(childInfo) == false)
                    {
                        children.Add(childInfo);
                    }
                }
            }
            return children;
        }

        /// <summary>
        /// 指定したリソース種別の子ノードオブジェクト一覧を取得します。
        /// </summary>
        /// <param name="type">リソース種別</param>
        /// <param name="parent">リソース</param>
        /// <returns>子ノードオブジェクト一覧</returns>
        private System.Collections.IList GetResourceByType(string type, object parent)
        {
            HttpApplicationState state = System.Web.HttpContext.Current.Application;

            // spring.netの機能を使って、リソース種別のクラスのインスタンスを生成します。
            IApplicationContext context = state["AppContext"] as IApplicationContext;
            // The type string is the Spring object name, and the created object must implement
            // ITreeNodeResource to supply a NodeDirector.
            ITreeNodeResource res = context.GetObject(type) as ITreeNodeResource;
            // ノードディレクター取得
            ITreeNodeDirector director = res.NodeDirector;

            // 子ノードオブジェクト一覧取得
            var childInfos = director.GetChidren(parent);
            // A null from the director becomes an empty list, so the caller's foreach never sees
            // null.
            if (childInfos != null)
            {
                return childInfos;
            }
            else
            {
                return new List<object>();
            }
        }
    }
}
