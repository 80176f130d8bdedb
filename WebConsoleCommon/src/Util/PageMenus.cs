/*
 * Root of the menu definition file, where each PageMenu element becomes one entry. The array
 * property hands out a fresh copy on every read, so changing the returned array leaves the list
 * unchanged, and assigning null stores an empty list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Resources;
using WebConsole.Common.Serialize;

namespace WebConsole.Common.Util
{
    public class PageMenus
    {
        private List<PageMenu> allPageMenus = new List<PageMenu>();

        [XmlElement("PageMenu")]
        public PageMenu[] AllPageMenus
        {
            get
            {
                if (allPageMenus != null)
                {
                    return allPageMenus.ToArray();
                }

                return new PageMenu[0];
            }
            set
            {
                if (value != null)
                {
                    allPageMenus = new List<PageMenu>(value);
                }
                else
                {
                    allPageMenus = new List<PageMenu>();
                }
            }
        }
    }
}
