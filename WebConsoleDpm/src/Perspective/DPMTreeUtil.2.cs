/*
 * Resolves the Spring-configured ITreeNodeResource for a tree node and builds SSCTreeNode
 * instances from stored TreeNodeItem records. The resource's object name has the form
 * "<view>_<kind>". For a TreeNodeItem the kind is the item's type; for other objects it is the
 * object itself if it is a string, otherwise its runtime type name. Both lookups read the context
 * stored as "AppContext" in application state, so they need a current HTTP context.
 */
using System;
using System.Collections.Generic;
using WebConsole.Common.Serialize;
using WebConsole.Common.Util;
using Caltetix.Dpm.Model;
using WebConsole.Dpm.Business;
using log4net;
using Caltetix.Dpm;
using System.Web;
using Spring.Context;
using Caltetix.Dpm.Remoting.CommonService;

namespace WebConsole.Dpm.Perspective
{
    public class DPMTreeUtil
    {
        /// <summary>
        /// Static logger shared by every call; pageName prefixes the lookup error messages.
        /// </summary>
        private static ILog logger = DpmLog.WebConsole;
        static readonly string pageName = typeof(DPMTreeUtil).Name;
        /// <summary>
        /// Dispatches on the object's kind. A TreeNodeItem is resolved by its type field; anything
        /// else by its string value or its class name. Either path may return null.
        /// </summary>
        public static ITreeNodeResource GetTreeResource(object viewType, object obj)
        {
            ITreeNodeResource retObj = null;

            TreeNodeItem treeNodeItem = obj as TreeNodeItem;
            if (treeNodeItem != null) //通过数据库记录建立树时的方法
            {
                retObj = GetTreeResourceOfTreeNodeItem(viewType, treeNodeItem);
            }
            else //直接使用对象建立树时的方法
            {
                retObj = GetTreeResourceOfObject(viewType, obj);
            }

            return retObj;
        }

        private static ITreeNodeResource GetTreeResourceOfObject(object viewType, object obj)
        {
            ITreeNodeResource retObj = null;
            // 取得Spring对象
            HttpApplicationState a = HttpContext.Current.Application;
            IApplicationContext ctx = a["AppContext"] as IApplicationContext;
            // obj must be non-null. A string, such as a TreeNodeName constant, is used as the key
            // itself, so obj "Root" with the view type string "Monitor" gives "Monitor_Root".
            string key = obj as string;
            if (key == null)
            {
                key = obj.GetType().Name;
            }
            if (viewType is string)
            {
                key = (string)viewType + "_" + key;
            }
            else
            {
                // Non-string view types, such as enum values, are converted to text by
                // CommonUtility.
                key = CommonUtility.ConvertEnumTypeToString(viewType) + "_" + key;
            }
            retObj = ctx.GetObject(key) as ITreeNodeResource;

            // 若是找不到的話
            if (retObj == null)
            {
                // The missing definition is only logged; the caller receives null and must handle
                // it.
                string msg = "No object named '"
                    + key + "' is defined : Cannot find definition for object [" + key + "]";

                logger.Error(msg);
            }

            return retObj;
        }

        private static ITreeNodeResource GetTreeResourceOfTreeNodeItem(object viewType, TreeNodeItem treeNodeItem)
        {
            // 取得Spring对象
            HttpApplicationState a = HttpContext.Current.Application;
            IApplicationContext ctx = a["AppContext"] as IApplicationContext;

            // 获取对象名，获取 Spring中的对象
            try
            {
                // Any failure, whether in building the name or in the context lookup, is logged
                // and turned into a null result.
                string configKey = GetConfigSectionName(viewType, treeNodeItem);
                return ctx.GetObject(configKey) as ITreeNodeResource;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("{0} :: GetTreeResourceOfTreeNodeItem error.", pageName), ex);
                return null;
            }
        }

        /// <summary>
        /// 根据viewType 和treeNodeItem 生成配置对象名
        /// </summary>
        private static string GetConfigSectionName(object viewType, TreeNodeItem treeNodeItem)
        {
            // treeNodeItem is not checked here; the exception a null item would cause is caught by
            // the caller's try block.
            return CommonUtility.ConvertEnumTypeToString(viewType) + "_" + CommonUtility.ConvertEnumTypeToString(treeNodeItem.type);
        }

        /// <summary>
        /// 根据数据库的树节点建立SSCTreeNode
        /// </summary>
        public static SSCTreeNode CreateTreeNodeByTreeNodeItem(object viewType, TreeNodeItem treeNodeItem)
        {
            // Returns null when no resource is configured for this view and item type, so callers
            // must expect a missing node.
            ITreeNodeResource nodeResource = GetTreeResourceOfTreeNodeItem(viewType, treeNodeItem);

            if (nodeResource == null)
            {
                return null;
            }

            SSCTreeNode retNode = new SSCTreeNode();

            retNode.id = treeNodeItem.id;
            retNode.nameText = treeNodeItem.name;
            retNode.itemCount = treeNodeItem.itemCount;//台数
            retNode.Value = treeNodeItem;

            // The icon is set only when the resource defines a "Normal" entry; other icon keys are
            // ignored here.
            if (nodeResource.TreeIcons.ContainsKey("Normal"))
                retNode.icon = nodeResource.TreeIcons["Normal"];
            //for drag and drop
            if (!string.IsNullOrEmpty(treeNodeItem.treeNodeType))
            {
                retNode.treeNodeType = treeNodeItem.treeNodeType;
            }
            if (treeNodeItem.dropTarget != null && treeNodeItem.dropTarget.Length > 0)
            {
                retNode.dropTarget = treeNodeItem.dropTarget;
            }

            // for call back javascript function when dropped on this node.
            if (treeNodeItem.dropTargetAction != null && treeNodeItem.dropTargetAction.Length > 0)
            {
                List<string> tmp = new List<string>();
                foreach (string cb in treeNodeItem.dropTargetAction)
                {
                    if (!string.IsNullOrEmpty(cb))
                    {
                        // Each quote is backslash-escaped, so it's becomes it\'s and "a" becomes
                        // \"a\". Null or empty callbacks are dropped, so the result can be shorter
                        // than the input.
                        tmp.Add(cb.Replace("'", "\\'").Replace("\"", "\\\""));
                    }
                }
                retNode.dropTargetAction = tmp.ToArray();
            }

            if (!string.IsNullOrEmpty(treeNodeItem.extensionData))
            {
                // extensionData gets the same quote escaping as the action names.
                retNode.extensionData = treeNodeItem.extensionData.Replace("'", "\\'").Replace("\"", "\\\"");
            }


            return retNode;
        }

    }
}
