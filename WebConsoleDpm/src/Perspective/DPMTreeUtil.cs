/*
 * Finds the Spring-configured tree node resource for a tree entry and builds an SSCTreeNode from
 * it. GetTreeResource is the entry point. A TreeNodeItem is looked up by a name built from the
 * view type and the item's type. Any other object is looked up by the view type and the object's
 * own string or class name. Both lookups take the Spring application context from the ASP.NET
 * application state under the key "AppContext", so it must be stored there before any call.
 * CreateTreeNodeByTreeNodeItem then copies the item's fields into a node, takes the icon from the
 * resource and escapes quotes in the script-bound fields.
 */
using System;
using System.Collections.Generic;

using Spring.Context;
using Spring.Objects.Factory;

using WebConsole.Common.Serialize;
using WebConsole.Common.Plugins;

using WebConsole.Dpm.Business;
using WebConsole.Common.Util;


namespace WebConsole.Dpm.Perspective
{
    /// <summary>
    /// Contains SSC Tree Util
    /// </summary>
    public class DPMTreeUtil
    {
        /// <summary>
        /// Shared log4net logger; lookup failures are written here and turned into null results
        /// instead of being thrown.
        /// </summary>
        private static log4net.ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        /// <summary>
        /// Class name, used as a prefix in error log messages.
        /// </summary>
        private static readonly string pageName = typeof(DPMTreeUtil).Name;

        /// <summary>
        /// Get tree node resource
        /// </summary>
        /// <param name="viewType">Type of all tree node resources</param>
        /// <param name="obj">TreeNodeItem | Target Object</param>
        /// <returns></returns>
        public static ITreeNodeResource GetTreeResource(object viewType, object obj)
        {
            ITreeNodeResource treeNodeResource = null;
            // Dispatches on the runtime type: a TreeNodeItem takes the lookup that catches and
            // logs exceptions, anything else takes the object lookup, whose exceptions are not
            // caught here.
            TreeNodeItem treeNodeItem = obj as TreeNodeItem;
            if (treeNodeItem != null)
            {
                treeNodeResource = GetTreeResourceOfTreeNodeItem(viewType, treeNodeItem);
            }
            else
            {
                treeNodeResource = GetTreeResourceOfObject(viewType, obj);
            }
            return treeNodeResource;
        }

        /// <summary>
        /// Get tree node resource of user define object
        /// </summary>
        /// <param name="viewType">Type of tree node resource</param>
        /// <param name="obj">Target Object</param>
        /// <returns></returns>
        private static ITreeNodeResource GetTreeResourceOfObject(object viewType, object obj)
        {
            ITreeNodeResource treeNodeResource = null;

            // get object factory
            System.Web.HttpApplicationState currentApplication = System.Web.HttpContext.Current.Application;
            IApplicationContext appContext = currentApplication["AppContext"] as IApplicationContext;
            IObjectFactory of = appContext as IObjectFactory;

            // A string argument is itself the object name; any other object contributes its
            // runtime class name, e.g. an instance of class Foo gives "Foo". obj must not be null,
            // since GetType is called on it.
            string objName = obj as string;
            if (objName == null)
            {
                objName = obj.GetType().Name;
            }
            // viewType can be string or enum
            if (viewType is string)
            {
                objName = viewType + "_" + objName;
            }
            else
            {
                objName = CommonUtility.ConvertEnumTypeToString(viewType) + "_" + objName;
            }
            // get tree node resource object
            treeNodeResource = of.GetObject(objName) as ITreeNodeResource;

            // Null here means the lookup gave nothing usable as ITreeNodeResource. It is only
            // logged, so callers must handle a null result.
            if (treeNodeResource == null)
            {
                // can't find the object
                String msg = "No object named '" + objName + "' is defined : Cannot find definition for object [" + objName + "]";
                logger.Error(msg);
            }

            return treeNodeResource;
        }

        /// <summary>
        /// Get tree node resource of user define TreeNodeItem object
        /// </summary>
        /// <param name="viewType">Type of tree node resource</param>
        /// <param name="treeNodeItem">TreeNodeItem</param>
        /// <returns></returns>
        private static ITreeNodeResource GetTreeResourceOfTreeNodeItem(object viewType, TreeNodeItem treeNodeItem)
        {
            // get object factory
            System.Web.HttpApplicationState currentApplication = System.Web.HttpContext.Current.Application;
            IApplicationContext appContext = currentApplication["AppContext"] as IApplicationContext;

            // Any exception from building the name or from the lookup is logged with the class
            // name and becomes null, so both public paths can yield null for a missing resource.
            try
            {
                string configSectionName = GetConfigSectionName(viewType, treeNodeItem);
                return appContext.GetObject(configSectionName) as ITreeNodeResource;
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("{0} :: GetTreeResourceOfTreeNodeItem error.", pageName), ex);
                return null;
            }
        }

        /// <summary>
        /// Get tree node resource object's name
        /// </summary>
        /// <param name="viewType">Type of tree node resource</param>
        /// <param name="treeNodeItem">TreeNodeItem</param>
        /// <returns></returns>
        private static string GetConfigSectionName(object viewType, TreeNodeItem treeNodeItem)
        {
            // treeNodeItem.type is converted the same way as viewType, and the two parts are
            // joined with an underscore, as in the object path.
            return CommonUtility.ConvertEnumTypeToString(viewType) + "_" +
                CommonUtility.ConvertEnumTypeToString(treeNodeItem.type);
        }

        /// <summary>
        /// Create SSC Tree Node By TreeNodeItem
        /// </summary>
        /// <param name="viewType">Type of tree node resource</param>
        /// <param name="treeNodeItem">TreeNodeItem</param>
        /// <returns></returns>
        public static SSCTreeNode CreateTreeNodeByTreeNodeItem(object viewType, TreeNodeItem treeNodeItem)
        {
            ITreeNodeResource cr = GetTreeResourceOfTreeNodeItem(viewType, treeNodeItem);
            // Without a resource no node is produced; DPMTreeNodeMaker passes this null on to its
            // own caller.
            if (cr == null)
            {
                return null;
            }
            SSCTreeNode node = new SSCTreeNode();
            node.id = treeNodeItem.id;
            node.nameText = treeNodeItem.name;
            node.itemCount = treeNodeItem.itemCount;
            node.Value = treeNodeItem;
            // The icon is optional: a resource without a "Normal" entry leaves the node's icon
            // unset.
            if (cr.TreeIcons.ContainsKey("Normal"))
            {
                node.icon = cr.TreeIcons["Normal"];
            }
            // An empty treeNodeType keeps the node's default value instead of overwriting it with
            // an empty string.
            if (!string.IsNullOrEmpty(treeNodeItem.treeNodeType))
            {
                node.treeNodeType = treeNodeItem.treeNodeType;
            }

            //处理拉拽的时候目标节点的属性
            if (treeNodeItem.dropTarget != null && treeNodeItem.dropTarget.Length > 0)
            {
                node.dropTarget = treeNodeItem.dropTarget;
            }

            // Empty entries are dropped, so {"a", "", "b"} becomes {"a", "b"}. Each kept entry
            // gets a backslash before every single or double quote, e.g. it's becomes it\'s, the
            // same escaping extensionData receives below.
            if (treeNodeItem.dropTargetAction != null && treeNodeItem.dropTargetAction.Length > 0)
            {
                List<string> parameters = new List<string>();
                foreach (string param in treeNodeItem.dropTargetAction)
                {
                    if (!string.IsNullOrEmpty(param))
                    {
                        //转义' "
                        parameters.Add(param.Replace("'", "\\'").Replace("\"", "\\\""));
                    }
                }
                node.dropTargetAction = parameters.ToArray();
            }
            if (!string.IsNullOrEmpty(treeNodeItem.extensionData))
            {
                node.extensionData = treeNodeItem.extensionData.Replace("'", "\\'").Replace("\"", "\\\"");
            }
            return node;
        }
    }
}
