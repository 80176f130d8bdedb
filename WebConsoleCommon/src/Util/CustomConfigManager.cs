/*
 * A single shared instance reads and appends values in an XML settings file through XPath, and
 * turns three XML definition files into output for pages: shared field-check script, the
 * field-check script of one page, and licence-filtered menus. Each definition file is deserialized
 * with XmlSerializer on first use and then kept in a field for the life of the instance, so later
 * edits to those files or to the paths are not picked up. SetConfigFilePath must run before any
 * other call, because every path starts empty. The settings methods, by contrast, open the
 * settings file afresh on every call.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using System.Resources;
using System.Xml.Serialization;
using System.Configuration;
using System.Xml.XPath;
using System.Web.Caching;
using WebConsole.Common.Serialize;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace WebConsole.Common.Util
{
    public sealed class CustomConfigManager
    {
        /// <summary>
        /// Created once when the type is first used; the private constructor leaves Instance as the
        /// only way in, so every caller shares the caches and the paths below.
        /// </summary>
        private static readonly CustomConfigManager instance = new CustomConfigManager();

        /// <summary>
        /// Filled on the first CreateCommonValidators call and reused afterwards; only a null value
        /// triggers loading. The page-validator and menu caches below follow the same rule.
        /// </summary>
        private ObjectValidators allObjectValidators;
        private PageValidators allPageValidators;

        private PageMenus allPageMenus;

        /// <summary>
        /// Starts with every path empty; SetConfigFilePath replaces it with the caller's object,
        /// and the manager keeps that reference rather than a copy.
        /// </summary>
        private ConfigFilePath configFilePath = new ConfigFilePath();

        /// <summary>
        /// Script class names that already exist on the page side; CreateCommonValidators rejects
        /// any custom object validator whose generated name equals one of these, so a Name of
        /// "Int.Validator", which becomes "Validators.IntValidator", throws.
        /// </summary>
        private readonly string[] baseValidatorNames = new string[] {
            "Validators.NoInputValidator",
            "Validators.LengthValidator",
            "Validators.LengthPrefixValidator",
            "Validators.NumValidator",
            "Validators.IntValidator",
            "Validators.ConfirmPasswordValidator",
            "Validators.MulticastIPValidator",
            "Validators.LicenseKeyValidator",
            "Validators.MultiMACValidator",
            "Validators.MultiUUIDValidator",
            "Validators.RegexValidator",
            "Validators.IPValidator",
            "Validators.MacValidator",
            "Validators.PortValidator",
            "Validators.UuidValidator",
            "Validators.UrlValidator",
            "Validators.DateValidator",
            "Validators.MonthValidator",
            "Validators.ProductKeyValidator",
            "Validators.SubNetMaskValidator",
            "Validators.SearchDateCompareValidator",
            "Validators.MonthCompareValidator",
            "Validators.DateCompareValidator",
            "Validators.HourMinuteValidator",
            "Validators.TimeAfterNowValidator",
            "Validators.FieldValidator",
            "Validators.FormValidatorManager",
            "Validators.ConvertStringToValidator",
            "Validators.KeywordValidator",
            "Validators.PasswordValidator",
            "Validators.PowerOnShutdownValidator"
        };

        private CustomConfigManager()
        {
        }

        /// <summary>
        /// Must be called before any read or write; replacing the paths after a definition file has
        /// been cached does not reload that file.
        /// </summary>
        public void SetConfigFilePath(ConfigFilePath configFilePath)
        {
            this.configFilePath = configFilePath;
        }

        public static CustomConfigManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Only the key's dots become slashes, and the section is used as written: section "Server"
        /// and key "Web.Port" query /Configuration/Server/Web/Port. A value is returned only when
        /// exactly one node matches; no match, several matches, a missing file or a malformed query
        /// all yield defaultValue.
        /// </summary>
        public string GetStringValue(string section, string key, string defaultValue)
        {
            try
            {
                key = key.Replace(".", "/");
                string xpath = "/Configuration/" + section + "/" + key;

                XPathDocument document;
                using (XmlTextReader documentReader = new XmlTextReader(configFilePath.CustomConfigFilePath))
                {
                    // No external DTD or entity is fetched while the document is loaded.
                    documentReader.XmlResolver = null;
                    document = new XPathDocument(documentReader);
                }
                XPathNavigator navigator = document.CreateNavigator();
                XPathNodeIterator iterator = (XPathNodeIterator)navigator.Evaluate(xpath);

                if (iterator.Count == 1 && iterator.MoveNext())
                {
                    return iterator.Current.Value;
                }

                return defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// The default is turned into text and passed down, so a missing key parses back to the
        /// same number; text that is not a valid int or is out of range also falls back to
        /// defaultValue. The long and double readers below work the same way.
        /// </summary>
        public int GetIntValue(string section, string key, int defaultValue)
        {
            try
            {
                return int.Parse(GetStringValue(section, key, defaultValue.ToString()));
            }
            catch
            {
                return defaultValue;
            }
        }

        public long GetLongValue(string section, string key, long defaultValue)
        {
            try
            {
                return long.Parse(GetStringValue(section, key, defaultValue.ToString()));
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Both the parse and the default's ToString use the current culture, so the number format
        /// in the file must match the culture the site runs under.
        /// </summary>
        public double GetDoubleValue(string section, string key, double defaultValue)
        {
            try
            {
                return double.Parse(GetStringValue(section, key, defaultValue.ToString()));
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Numbers are written with the current culture's ToString, the same format the readers
        /// above parse with.
        /// </summary>
        public void AddIntValue(string section, string key, int value)
        {
            AddStringValue(section, key, value.ToString());
        }

        public void AddLongValue(string section, string key, long value)
        {
            AddStringValue(section, key, value.ToString());
        }

        public void AddDoubleValue(string section, string key, double value)
        {
            AddStringValue(section, key, value.ToString());
        }

        /// <summary>
        /// The section is split on dots and walked from the Configuration root, so section
        /// "Server.Web" targets /Configuration/Server/Web, while a null section writes nothing. The
        /// key becomes a new child element holding value, and the whole file is saved back.
        /// </summary>
        public void AddStringValue(string section, string key, string value)
        {
            if (section == null)
            {
                return;
            }

            string[] sectionPositionMarks = section.Split('.');

            if (sectionPositionMarks.Length > 0)
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(configFilePath.CustomConfigFilePath);
                XPathNavigator tmpNavi = document.CreateNavigator();

                // move to Configuration
                if (!tmpNavi.MoveToChild("Configuration", string.Empty))
                {
                    return;
                }

                foreach (string positionMark in sectionPositionMarks)
                {
                    if (!tmpNavi.MoveToChild(positionMark, string.Empty))
                    {
                        tmpNavi.AppendChildElement(string.Empty, positionMark, string.Empty, null);
                        tmpNavi.MoveToChild(positionMark, string.Empty);
                    }
                }

                // Every call appends a new element and never replaces one; after two calls for the
                // same key, GetStringValue finds two matches and returns its default.
                tmpNavi.AppendChildElement(string.Empty, key, string.Empty, value);
                document.Save(configFilePath.CustomConfigFilePath);
            }
        }

        /// <summary>
        /// On the first call the object-validator file is loaded and each entry's Name is checked:
        /// it must be non-empty and, once its dots are removed and "Validators." is prefixed, must
        /// clash neither with the base names nor with an earlier entry, or an exception is thrown
        /// and nothing is cached. Later calls skip these checks and reuse the cached set.
        /// </summary>
        public string CreateCommonValidators(IResourceManagerAdapter resourceManager)
        {
            ObjectValidators objectValidators = null;

            if (allObjectValidators == null)
            {
                objectValidators = GetObjectValidators(configFilePath.ObjectValidatorConfigFilePath);

                if (objectValidators != null && objectValidators.AllObjectValidators != null &&
                    objectValidators.AllObjectValidators.Length > 0)
                {
                    List<string> allValidatorNames = new List<string>(baseValidatorNames);
                    string validatorName;

                    foreach (ObjectValidator objectValidator in objectValidators.AllObjectValidators)
                    {
                        if (string.IsNullOrEmpty(objectValidator.Name))
                        {
                            throw new Exception("ObjectValidator's Name is null or empty.");
                        }

                        validatorName = string.Format("Validators.{0}", objectValidator.Name.Replace(".", string.Empty));

                        if (!allValidatorNames.Contains(validatorName))
                        {
                            allValidatorNames.Add(validatorName);
                        }
                        else
                        {
                            throw new Exception(string.Format("ObjectValidator : \"{0}\" is already exist.", objectValidator.Name));
                        }
                    }
                }

                allObjectValidators = objectValidators;
            }
            else
            {
                objectValidators = allObjectValidators;
            }

            // The resource manager is set on the shared cached object on every call, so the
            // messages in the returned script come from the manager passed to this call.
            lock (objectValidators)
            {
                objectValidators.ResourceManager = resourceManager;

                return objectValidators.ToString();
            }
        }

        /// <summary>
        /// Any read or parse failure is replaced by one generic exception, and the reader is closed
        /// either way. The page-validator and menu loaders below repeat this pattern for their own
        /// types.
        /// </summary>
        private static ObjectValidators GetObjectValidators(string path)
        {
            ObjectValidators objectValidators = null;
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(path);
                reader.XmlResolver = null;

                XmlSerializer serializer = new XmlSerializer(typeof(ObjectValidators));
                objectValidators = (ObjectValidators)serializer.Deserialize(reader);
            }
            catch
            {
                throw new Exception("Fail to get ObjectValidators from XML file.");
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }

            return objectValidators;
        }

        /// <summary>
        /// Returns the script of the first entry whose Url equals url exactly, case included, and
        /// an empty string when none matches. An entry with an empty Url throws, but only if the
        /// search reaches it before a match.
        /// </summary>
        public string CreatePageValidator(string url, ResourceManager resourceManager)
        {
            PageValidators pageValidators = null;

            if (allPageValidators == null)
            {
                pageValidators = GetPageValidators(configFilePath.PageValidatorConfigFilePath);
                allPageValidators = pageValidators;
            }
            else
            {
                pageValidators = allPageValidators;
            }

            if (pageValidators != null && pageValidators.AllPageValidators != null)
            {
                foreach (PageValidator pageValidator in pageValidators.AllPageValidators)
                {
                    if (string.IsNullOrEmpty(pageValidator.Url))
                    {
                        throw new Exception("PageValidator's Url is null or empty.");
                    }

                    if (pageValidator.Url.Equals(url))
                    {
                        // The matched entry is cached and shared, so the resource manager and the
                        // file-wide field collections are attached to it again on every call
                        // before it is rendered. The lock is on the whole set, because the fields
                        // of a collection are shared by every entry that refers to it.
                        lock (pageValidators)
                        {
                            pageValidator.ResourceManager = resourceManager;
                            pageValidator.FieldCollections = pageValidators.AllFieldCollections;

                            return pageValidator.ToString();
                        }
                    }
                }
            }

            return string.Empty;
        }

        private static PageValidators GetPageValidators(string path)
        {
            PageValidators pageValidators = null;
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(path);
                reader.XmlResolver = null;

                XmlSerializer serializer = new XmlSerializer(typeof(PageValidators));
                pageValidators = (PageValidators)serializer.Deserialize(reader);
            }
            catch
            {
                throw new Exception("Fail to get PageValidators from XML file.");
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }

            return pageValidators;
        }

        /// <summary>
        /// Passing null for setMenuID keeps the menu's configured ID as the rendered menu's id.
        /// </summary>
        public SSCMenu CreateMenuByLicense(string view, string page, string menuID, int currentLicenseValue, ResourceManager resourceManager)
        {
            return CreateMenuByLicense(view, page, menuID, null, currentLicenseValue, resourceManager);
        }

        /// <summary>
        /// The menu is found by exact View and Page, then by Menu ID within that page, and the
        /// first match is rendered for the licence value. Null comes back when nothing matches and
        /// also when the match's licence lists allow neither an enabled nor a greyed-out menu.
        /// Entries with an empty View, Page or ID throw only if the search reaches them.
        /// </summary>
        public SSCMenu CreateMenuByLicense(string view, string page, string menuID, string setMenuID, int currentLicenseValue, ResourceManager resourceManager)
        {
            PageMenus pageMenus = null;

            if (allPageMenus == null)
            {
                pageMenus = GetPageMenus(configFilePath.MenuConfigFilePath);
                allPageMenus = pageMenus;
            }
            else
            {
                pageMenus = allPageMenus;
            }

            if (pageMenus != null && pageMenus.AllPageMenus != null)
            {
                foreach (PageMenu pageMenu in pageMenus.AllPageMenus)
                {
                    if (string.IsNullOrEmpty(pageMenu.View) || string.IsNullOrEmpty(pageMenu.Page))
                    {
                        throw new Exception("PageMenu's View or Page is null or empty.");
                    }

                    if (pageMenu.View.Equals(view) && pageMenu.Page.Equals(page))
                    {
                        foreach (Menu menu in pageMenu.AllMenus)
                        {
                            if (string.IsNullOrEmpty(menu.ID))
                            {
                                throw new Exception(string.Format("Menu's ID is null or empty in PageMenu(View : \"{0}\", Page : \"{1}\").", pageMenu.View, pageMenu.Page));
                            }

                            if (menu.ID.Equals(menuID))
                            {
                                return menu.CreateMenu(currentLicenseValue, setMenuID, resourceManager);
                            }
                        }
                    }
                }
            }

            return null;
        }


        private static PageMenus GetPageMenus(string path)
        {
            PageMenus pageMenus = null;
            XmlTextReader reader = null;

            try
            {
                reader = new XmlTextReader(path);
                reader.XmlResolver = null;

                XmlSerializer serializer = new XmlSerializer(typeof(PageMenus));
                pageMenus = (PageMenus)serializer.Deserialize(reader);
            }
            catch
            {
                throw new Exception("Fail to get PageMenus from XML file.");
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }

            return pageMenus;
        }

    }
}
