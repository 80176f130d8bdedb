/*
 * Base for Menu and MenuItem that holds an ID and two lists of licence values, read from
 * comma-separated ShowEnable and ShowDisable attributes. The serializer sees only the string
 * properties; the ReadOnlyCollection views are marked XmlIgnore and expose the same lists. Callers
 * test IsSuitedShowEnableLicense first and IsSuitedShowDisableLicense second to decide whether an
 * entry is shown working, shown greyed out, or left out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Resources;
using WebConsole.Common.Serialize;

namespace WebConsole.Common.Util
{
    public class AuthorityObject
    {
        private string id;

        [XmlAttribute("ID")]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Kept as ints so the licence test needs no reparsing; the collection setter copies what
        /// it is given.
        /// </summary>
        private List<int> showEnable = new List<int>();

        [XmlIgnore]
        public ReadOnlyCollection<int> ShowEnable
        {
            get { return new ReadOnlyCollection<int>(showEnable); }
            set { showEnable = new List<int>(value); }
        }

        private List<int> showDisable = new List<int>();

        [XmlIgnore]
        public ReadOnlyCollection<int> ShowDisable
        {
            get { return new ReadOnlyCollection<int>(showDisable); }
            set { showDisable = new List<int>(value); }
        }

        /// <summary>
        /// Written back as the values joined by commas, so [1,2,4] gives "1,2,4". Reading splits on
        /// commas and converts each part; a part that is empty or not an integer, as in "1,,4",
        /// fails the whole attribute with an exception naming the ID, or an empty name while ID is
        /// still null. A missing or empty attribute gives an empty list.
        /// </summary>
        [XmlAttribute("ShowEnable")]
        public string ShowEnableString
        {
            get
            {
                StringBuilder temp = new StringBuilder();

                if (showEnable != null)
                {
                    for (int i = 0; i < showEnable.Count; i++)
                    {
                        temp.Append(showEnable[i]);

                        if (i != showEnable.Count - 1)
                        {
                            temp.Append(",");
                        }
                    }
                }

                return temp.ToString();
            }
            set
            {
                List<int> tmpList = new List<int>();

                if (!string.IsNullOrEmpty(value))
                {
                    string[] temp = value.Split(',');

                    try
                    {
                        foreach (string showEnableValue in temp)
                        {
                            tmpList.Add(Convert.ToInt32(showEnableValue));
                        }
                    }
                    catch
                    {
                        throw new Exception(string.Format("Menu : \"{0}\"'s ShowEnable has some strings not int type.", id == null ? string.Empty : id));
                    }
                }

                // The list is replaced only after every part has converted, so a failed parse
                // leaves the previous values in place.
                showEnable = tmpList;
            }
        }

        [XmlAttribute("ShowDisable")]
        public string ShowDisableString
        {
            get
            {
                StringBuilder temp = new StringBuilder();
                if (showDisable != null)
                {
                    for (int i = 0; i < showDisable.Count; i++)
                    {
                        temp.Append(showDisable[i]);

                        if (i != showDisable.Count - 1)
                        {
                            temp.Append(",");
                        }
                    }
                }
                return temp.ToString();
            }
            set
            {
                List<int> tmpList = new List<int>();

                if (!string.IsNullOrEmpty(value))
                {
                    string[] temp = value.Split(',');

                    try
                    {
                        foreach (string showDisableValue in temp)
                        {
                            tmpList.Add(Convert.ToInt32(showDisableValue));
                        }
                    }
                    catch
                    {
                        throw new Exception(string.Format("Menu : \"{0}\"'s ShowDisable has some strings not int type.", id == null ? string.Empty : id));
                    }
                }

                showDisable = tmpList;
            }
        }

        public bool IsSuitedShowEnableLicense(int currentLicenseValue)
        {
            return IsSuitedLicense(showEnable, currentLicenseValue);
        }

        public bool IsSuitedShowDisableLicense(int currentLicenseValue)
        {
            return IsSuitedLicense(showDisable, currentLicenseValue);
        }

        /// <summary>
        /// An entry matches when it contains every bit of the current licence value: entry 6
        /// (binary 110) with current 2 gives 6 &amp; 2 = 2, a match, while current 3 gives 6 &amp;
        /// 3 = 2, which is not a match. A current value of 0 matches any entry, and an empty list
        /// never matches.
        /// </summary>
        private static bool IsSuitedLicense(List<int> licenseList, int currentLicenseValue)
        {
            foreach (int licenseValue in licenseList)
            {
                if ((licenseValue & currentLicenseValue) == currentLicenseValue)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
