/*
 * Builds one entry of a menu from its configured flags and its own licence lists. An item can be a
 * separator, a plain text line, a sub-item or a clickable entry, and its label and tooltip come
 * from resource keys derived from its ID.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Resources;
using WebConsole.Common.Serialize;

namespace WebConsole.Common.Util
{
    public class MenuItem : AuthorityObject
    {
        private bool isSeperator;

        [XmlAttribute("Seperator")]
        public bool IsSeperator
        {
            get { return isSeperator; }
            set { isSeperator = value; }
        }

        private bool noAction;

        [XmlAttribute("NoAction")]
        public bool NoAction
        {
            get { return noAction; }
            set { noAction = value; }
        }

        private bool isText;

        [XmlAttribute("IsText")]
        public bool IsText
        {
            get { return isText; }
            set { isText = value; }
        }

        private bool isSubItem;

        [XmlAttribute("IsSubItem")]
        public bool IsSubItem
        {
            get { return isSubItem; }
            set { isSubItem = value; }
        }

        /// <summary>
        /// An item fitting its ShowEnable list follows the menu's state, so it is still greyed out
        /// inside a greyed-out menu. One fitting only ShowDisable is always greyed out, and one
        /// fitting neither returns null and is left out. Separators come back the same way in both
        /// cases.
        /// </summary>
        public SSCMenuItem CreateMenuItem(string menuId, bool isMenuEnable, int currentLicenseValue, ResourceManager resourceManager)
        {
            if (IsSuitedShowEnableLicense(currentLicenseValue))
            {
                if (this.isSeperator)
                {
                    return CreateSeperator(menuId);
                }
                else
                {
                    return CreateMenuItem(menuId, isMenuEnable, resourceManager);
                }
            }
            else if (IsSuitedShowDisableLicense(currentLicenseValue))
            {
                if (this.isSeperator)
                {
                    return CreateSeperator(menuId);
                }
                else
                {
                    return CreateMenuItem(menuId, false, resourceManager);
                }
            }

            return null;
        }

        private SSCMenuItem CreateSeperator(string menuId)
        {
            if (string.IsNullOrEmpty(ID))
            {
                throw new Exception("MenuItem's ID is null.");
            }

            // A separator's name is the key text itself and is never looked up; enable and action
            // are left unset.
            return new SSCMenuItem { id = string.Format("{0}-{1}", menuId, this.ID), name = string.Format("MenuItem_{0}", this.ID), isSeperator = true };
        }

        private SSCMenuItem CreateMenuItem(string menuId, bool isEnable, ResourceManager resourceManager)
        {
            if (string.IsNullOrEmpty(ID))
            {
                throw new Exception("MenuItem's ID is null.");
            }

            SSCMenuItem menuItem = new SSCMenuItem();
            // With menu "File" and item "Open" the id is "File-Open" and the action below is
            // javascript:FileAction('Open');, so the page needs a function named after the menu ID
            // followed by Action.
            menuItem.id = menuId + "-" + this.ID;
            menuItem.name = resourceManager.GetString(string.Format("MenuItem_{0}", this.ID));

            // A missing label throws, while the menu's own name and the tooltip are not checked.
            if (string.IsNullOrEmpty(menuItem.name))
            {
                throw new Exception("SSCMenuItem's name is null.");
            }

            menuItem.enable = isEnable;
            menuItem.isText = this.isText;
            menuItem.isSubItem = this.isSubItem;

            if (this.NoAction)
            {
                menuItem.action = "javascript:void(0);";
            }
            else
            {
                menuItem.action = string.Format("javascript:{0}Action('{1}');", menuId, this.ID);
            }

            // The tooltip key follows the final state: MenuItem_Open_ShowEnable.Tooltip when
            // enabled, MenuItem_Open_ShowDisable.Tooltip when greyed out.
            menuItem.tooltip = resourceManager.GetString(string.Format("MenuItem_{0}_{1}.Tooltip", this.ID, isEnable ? "ShowEnable" : "ShowDisable"));
            return menuItem;
        }
    }
}
