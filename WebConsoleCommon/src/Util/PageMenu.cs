/*
 * One screen's menus in the menu definition file, keyed by the View and Page attributes that
 * CreateMenuByLicense compares exactly, case included. Its Menu child elements are kept in a list;
 * reading AllMenus returns a new array each time, and a null assignment is stored as an empty
 * list, so the getter never yields null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Resources;
using WebConsole.Common.Serialize;

namespace WebConsole.Common.Util
{
    public class PageMenu
    {
        private string view;

        [XmlAttribute("View")]
        public string View
        {
            get { return view; }
            set { view = value; }
        }

        private string page;

        [XmlAttribute("Page")]
        public string Page
        {
            get { return page; }
            set { page = value; }
        }

        private List<Menu> allMenus = new List<Menu>();

        [XmlElement("Menu")]
        public Menu[] AllMenus
        {
            get
            {
                if (allMenus != null)
                {
                    return allMenus.ToArray();
                }

                return new Menu[0];
            }
            set
            {
                if (value != null)
                {
                    allMenus = new List<Menu>(value);
                }
                else
                {
                    allMenus = new List<Menu>();
                }
            }
        }
    }
}
