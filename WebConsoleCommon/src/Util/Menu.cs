/*
 * Turns one configured menu into an SSCMenu for a given licence value, building each child
 * MenuItem and dropping those that return null. Whether the whole menu is enabled, greyed out or
 * absent is decided here and passed down to the items.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Resources;
using WebConsole.Common.Serialize;

namespace WebConsole.Common.Util
{
    public class Menu : AuthorityObject
    {
        private List<MenuItem> allMenuItems = new List<MenuItem>();

        [XmlElement("MenuItem")]
        public MenuItem[] AllMenuItems
        {
            get
            {
                if (allMenuItems != null)
                {
                    return allMenuItems.ToArray();
                }

                return new MenuItem[0];
            }
            set
            {
                if (value != null)
                {
                    allMenuItems = new List<MenuItem>(value);
                }
                else
                {
                    allMenuItems = new List<MenuItem>();
                }
            }
        }

        /// <summary>
        /// ShowEnable is tested first, so a licence that fits both lists gives an enabled menu; one
        /// that fits neither returns null and nothing is built.
        /// </summary>
        public SSCMenu CreateMenu(int currentLicenseValue, string setMenuID, ResourceManager resourceManager)
        {
            if (IsSuitedShowEnableLicense(currentLicenseValue))
            {
                return CreateMenu(true, currentLicenseValue, setMenuID, resourceManager);
            }
            else if (IsSuitedShowDisableLicense(currentLicenseValue))
            {
                return CreateMenu(false, currentLicenseValue, setMenuID, resourceManager);
            }

            return null;
        }

        private SSCMenu CreateMenu(bool isMenuEnable, int currentLicenseValue, string setMenuID, ResourceManager resourceManager)
        {
            // A menu with no ID or no items throws instead of producing an empty menu.
            if (string.IsNullOrEmpty(ID))
            {
                throw new Exception("Menu's ID is null.");
            }

            if (AllMenuItems == null || AllMenuItems.Length <= 0)
            {
                throw new Exception(string.Format("Menu : \"{0}\"'s AllMenuItems is null or Length <= 0.", ID));
            }

            SSCMenu menu = new SSCMenu();
            // setMenuID renames only the menu itself; the label key Menu_{ID} and every item's id
            // and action still use the configured ID.
            menu.id = !string.IsNullOrEmpty(setMenuID) ? setMenuID : this.ID;
            menu.name = resourceManager.GetString(string.Format("Menu_{0}", ID));

            SSCMenuItem menuItem;
            foreach (MenuItem item in AllMenuItems)
            {
                menuItem = item.CreateMenuItem(ID, isMenuEnable, currentLicenseValue, resourceManager);

                if (menuItem != null)
                {
                    menu.Add(menuItem);
                }
            }

            return menu;
        }
    }
}
