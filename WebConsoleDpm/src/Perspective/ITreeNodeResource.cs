/*
 * Defines what a tree-node plugin supplies: a director and a node maker, both settable, plus
 * settable URLs for the node's detail page and its action script. It also exposes an icon map
 * keyed by string and a list of child node type names. The icon map and the child type list have
 * only getters, so callers cannot replace the collections themselves.
 */
using System.Collections.Generic;
using WebConsole.Common.Plugins;

namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// ツリーノードの作成プラグインのインターフェイス
    /// </summary>
    public interface ITreeNodeResource
    {
        /// <summary>
        /// ツリー作成プラグインデリゲータ
        /// </summary>
        ITreeNodeDirector NodeDirector { get; set; }

        /// <summary>
        /// ノードメーカー
        /// </summary>
        ITreeNodeMaker NodeMaker { get; set; }

        /// <summary>
        /// ノードの詳細ページのURL
        /// </summary>
        string DetailUrl { get; set; }

        /// <summary>
        /// ノードの詳細ページのアクションスクリプト
        /// </summary>
        string DetailActionUrl { get; set; }

        /// <summary>
        /// ツリーノードのアイコン
        /// </summary>
        IDictionary<string, string> TreeIcons
        {
            get;
        }

        /// <summary>
        /// ツリーノードの情報のリスト
        /// </summary>
        IList<string> ChildNodeTypes
        {
            get;
        }
    }
}
