/*
 * Resolves localized message text with an edition override: when the manifest's IsDraviriaEdtion
 * check is true, lookups try the A resource sets first and fall back to the default sets.
 * MessageUtil hands out one shared validator manager and one shared action manager, each created
 * lazily, and can derive an edition-specific key by appending "A".
 */
using System;
using WebConsole.Common.Util;

namespace WebConsole.Dpm.Util
{
    public class MessageUtil
    {
        /// <summary>
        /// A single lock guards creation of both managers, so each is built at most once even under
        /// concurrent first calls; returning the field outside the lock is fine because neither
        /// field is ever reset.
        /// </summary>
        private static object _lock = new object();
        private static IResourceManagerAdapter _validatorRes;
        private static IResourceManagerAdapter _actionRes;

        public static IResourceManagerAdapter GetValidatorResourceManage()
        {
            lock (_lock)
            {
                if (null == _validatorRes)
                {
                    _validatorRes = new DpmValidatorResourceManager();
                }
            }

            return _validatorRes;
        }

        public static IResourceManagerAdapter GetActionResourceManage()
        {
            lock (_lock)
            {
                if (null == _actionRes)
                {
                    _actionRes = new DpmActionResourceManager();
                }
            }

            return _actionRes;
        }

        /// <summary>
        /// Example: "Err_Save" becomes "Err_SaveA" when the edition check is true and stays
        /// "Err_Save" otherwise; null or empty input gives an empty string rather than throwing.
        /// </summary>
        public static string GetMessageNameByProduct(string baseName)
        {
            if (string.IsNullOrEmpty(baseName))
            {
                return string.Empty;
            }

            if (Caltetix.Dpm.ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
            {
                return new System.Text.StringBuilder(baseName).Append("A").ToString();
            }

            return baseName;
        }
    }      
    
    //Message Resource Manager
    public class DpmValidatorResourceManager : IResourceManagerAdapter
    {
        #region Methods

        /// <summary>
        /// Null or empty keys throw ArgumentNullException, with the text as its parameter name; a
        /// key absent from both resource sets returns null.
        /// </summary>
        public string GetMessage(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("Validator Message Key");
            }

            string message = null;
            object messageObject = GetObject(key);

            if (messageObject != null)
            {
                message = messageObject.ToString();
            }
            return message;
        }

        /// <summary>
        /// ResourceManager.GetObject returns null for a missing key, which lets the default set
        /// supply anything the edition set lacks, so edition resources need only the entries that
        /// differ.
        /// </summary>
        public object GetObject(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("Validator Message name");
            }
            object messageObject = null;

            if (Caltetix.Dpm.ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
            {
                messageObject = Resources.MessagesA.ResourceManager.GetObject(name);
            }         
            if (messageObject == null)
            {
                messageObject = Resources.Messages.ResourceManager.GetObject(name);
            }

            return messageObject;
        }
        #endregion
    }

    /// <summary>
    /// Same contract as DpmValidatorResourceManager, but it searches ActionsA then Actions instead
    /// of the message sets.
    /// </summary>
    public class DpmActionResourceManager : IResourceManagerAdapter
    {
        #region Methods

        public string GetMessage(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("Action Message Key");
            }

            string message = null;
            object messageObject = GetObject(key);

            if (messageObject != null)
            {
                message = messageObject.ToString();
            }

            return message;
        }

        public object GetObject(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("Action Message name");
            }
            object messageObject = null;
            if (Caltetix.Dpm.ProductManager.Instance.ManifestInfo.IsDraviriaEdtion())
            {
                messageObject = Resources.ActionsA.ResourceManager.GetObject(name);
            }
            if (messageObject == null)
            {
                messageObject = Resources.Actions.ResourceManager.GetObject(name);
            }           
            return messageObject;
        }
        #endregion
    }
}
