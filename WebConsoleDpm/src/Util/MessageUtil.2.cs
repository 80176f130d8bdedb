/*
 * Provides message lookup that prefers edition-specific resource tables. When ManifestInfo reports
 * IsDraviriaEdtion, keys are looked up first in MessagesA or ActionsA, then in Messages or
 * Actions. MessageUtil hands out one shared adapter of each kind, created on the first request for
 * it, and can also derive an edition-specific key name by appending "A".
 */
using System;
using System.Text;
using WebConsole.Common.Util;
using Caltetix.Dpm;
using WebConsole.Common.Global;
using System.Resources;
using WebConsole.Dpm.Business;
using Caltetix.Dpm.Model;

namespace WebConsole.Dpm.Util
{
    public class MessageUtil
    {
        private static IResourceManagerAdapter _validatorRes;
        private static IResourceManagerAdapter _actionRes;
        /// <summary>
        /// One lock guards both lazy fields, so concurrent first calls cannot create two adapters;
        /// it also makes the two getters wait on each other.
        /// </summary>
        private static object _lock = new object();
        /// <summary>
        /// 获取 ValidatorMessage ResourceManage
        /// </summary>
        public static IResourceManagerAdapter GetValidatorResourceManage()
        {
            // Every call takes the lock, even after creation, and returns the same instance on
            // every later call.
            lock (_lock)
            {
                if (_validatorRes == null)
                {
                    _validatorRes = new DpmValidatorResourceManager();
                }
                return _validatorRes;
            }
        }
        /// <summary>
        /// 获取ActionMessage ResourceManage
        /// </summary>
        public static IResourceManagerAdapter GetActionResourceManage()
        {
            lock (_lock)
            {
                if (_actionRes == null)
                {
                    _actionRes = new DpmActionResourceManager();
                }
                return _actionRes;
            }
        }

        /// <summary>
        /// In the Draviria edition the key gets an "A" suffix, for example "Msg_X" becomes
        /// "Msg_XA"; an empty name gives an empty string.
        /// </summary>
        public static string GetMessageNameByProduct(string baseName)
        {
            if (string.IsNullOrEmpty(baseName))
            {
                return string.Empty;
            }
            // The edition is checked on every call, so the suffix follows ManifestInfo as it is at
            // call time.
            if (ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
            {
                return new StringBuilder(baseName).Append("A").ToString();
            }
            return baseName;
        }
    }
    
    /// <summary>
    /// Looks up the edition-specific MessagesA first in the Draviria edition and falls back to
    /// Messages when the key is absent there.
    /// </summary>
    public class DpmValidatorResourceManager : IResourceManagerAdapter
    {
        #region IResourceManagerAdapter Members

        /// <summary>
        /// Throws ArgumentNullException for a null or empty key and returns null when neither table
        /// has the key; otherwise it returns the found object's ToString text.
        /// </summary>
        public string GetMessage(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new System.ArgumentNullException("Validator Message Key");
            string str_ret = null;
            // 查找Draviria专用资源
            object obj_ret = GetObject(key);

            if (obj_ret != null)
                str_ret = obj_ret.ToString();

            return str_ret;
        }

        public object GetObject(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new System.ArgumentNullException("Validator Message name");

            // Outside that edition MessagesA is never consulted. Inside it, a key missing from
            // MessagesA falls through to Messages, so only overridden keys need an entry in
            // MessagesA.
            object obj_ret = null;
            // 查找Draviria专用资源
            if (ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
            {
                obj_ret = Resources.MessagesA.ResourceManager.GetObject(name);
            }
            if (obj_ret == null)
            {
                obj_ret = Resources.Messages.ResourceManager.GetObject(name);
            }

            return obj_ret;
        }

        #endregion
    }

    /// <summary>
    /// Same lookup as DpmValidatorResourceManager, with ActionsA and Actions in place of MessagesA
    /// and Messages.
    /// </summary>
    public class DpmActionResourceManager : IResourceManagerAdapter
    {
        #region IResourceManagerAdapter Members

        public string GetMessage(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new System.ArgumentNullException("Action Message Key");
            string str_ret = null;
            // 查找Draviria专用资源
            object obj_ret = GetObject(key);

            if (obj_ret != null)
                str_ret = obj_ret.ToString();

            return str_ret;
        }

        public object GetObject(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new System.ArgumentNullException("Action Message name");

            object obj_ret = null;
            // 查找Draviria专用资源
            if (ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
            {
                obj_ret = Resources.ActionsA.ResourceManager.GetObject(name);
            }
            if (obj_ret == null)
            {
                obj_ret = Resources.Actions.ResourceManager.GetObject(name);
            }

            return obj_ret;
        }
        #endregion
    }
}
