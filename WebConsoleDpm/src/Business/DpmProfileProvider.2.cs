/*
 * Keeps every web profile in one XML file and serves the profiles through the ASP.NET profile
 * provider interface. Initialize reads the file path and the application name from configuration.
 * It then has GetAllProfiles load the file, or its ".bak" copy, into the static allProfiles object
 * that every provider instance shares. The delete, find and property methods each lock that list
 * and filter it by user name, anonymous flag and last activity date. Each method that changes the
 * list writes it back through UpdateProfilesXml, which writes the ".bak" file and copies it over
 * the main one. ProfileData and ProfileProperty are the serialized record shapes, and
 * ProfileProperty supplies the defaults for new profiles.
 */
using System;
using System.Collections.Generic;
using System.Web.Profile;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Text;
using System.Configuration;
using WebConsole.Common;
using System.Xml;
using System.Xml.Serialization;
using System.Web.Configuration;
using System.Security.Permissions;
using System.Security;
using Caltetix.Dpm;
using log4net;

namespace WebConsole.Dpm.Business
{

    /// <summary>
    /// The file path, name and application name belong to each instance, but the profile list and
    /// the write lock are static, so two providers still share one list in memory.
    /// </summary>
    public class DpmProfileProvider : ProfileProvider
    {
        /// <summary>
        /// Must run before any other member, because it sets profileFile, which every read and
        /// write path checks, and it fills the shared list. A connection string name longer than
        /// 256 characters is ignored as if it were absent.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            this.name = name;

            if ((config != null) && (!(string.IsNullOrEmpty(config["connectionStringName"])) && (config["connectionStringName"].Length <= 256)))
            {
                // The connection string's value is used as the XML file path, not as a database
                // connection.
                profileFile = ConfigurationManager.ConnectionStrings[config["connectionStringName"]].ConnectionString;
            }

            if (string.IsNullOrEmpty(profileFile))
            {
                logger.WarnFormat("{0} :: Initialize: No connectionStringName in config!", pageName);
                // An app-relative fallback; GetFullPath later maps this "~" path through the
                // server to a folder under the site.
                profileFile = "~/App_Data/Data/DpmProfile.xml";
            }

            if ((config != null) && (!(string.IsNullOrEmpty(config["applicationName"])) && (config["applicationName"].Length <= 256)))
            {
                applicationName = config["applicationName"];
            }

            if (string.IsNullOrEmpty(applicationName))
            {
                logger.WarnFormat("{0} :: Initialize: No applicationName in config!", pageName);
                // Reads HttpContext.Current, so this fallback needs a current request during
                // initialization.
                applicationName = HttpContext.Current.Request.ApplicationPath;
            }

            // The list is set to an empty one before loading, so if neither the file nor its
            // backup can be read, the provider starts with no profiles rather than a null list.
            allProfiles.Profiles = new List<ProfileData>();
            // Resolved after the fallback, so both configured and default paths are absolute
            // before GetAllProfiles and UpdateProfilesXml use them.
            profileFile = GetFullPath(profileFile);

            try
            {
                // Loading runs under the same lock that the other members take on the shared list.
                lock (allProfiles)
                {
                    GetAllProfiles();
                }
            }
            catch
            {
                logger.ErrorFormat("{0} :: Failed to load DpmProfile.xml", pageName);

                // When loading fails, the folder part of the path (everything before the last
                // backslash) is created so that a later UpdateProfilesXml can create the file
                // there; for example, "C:\site\App_Data\Data\DpmProfile.xml" gives
                // "C:\site\App_Data\Data".
                string path = profileFile.Remove(profileFile.LastIndexOf("\\"));
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    logger.ErrorFormat("{0} :: Failed to create directory", pageName);
                }
            }

            // Base initialization runs last, after the provider's own settings have been read from
            // config.
            base.Initialize(name, config);
        }

        public override string Name
        {
            get { return name; }
        }

        public override string Description
        {
            get { return "Dpm Console Xml ProfileProvider"; }
        }

        public override string ApplicationName
        {
            get
            {
                return applicationName;
            }
            set
            {
                applicationName = value;
            }
        }

        /// <summary>
        /// Removes profiles whose LastActivityDate is at or before userInactiveSinceDate, limited
        /// by authenticationOption, and returns how many matched. Matches are gathered first and
        /// removed afterwards, because removing from the list inside the foreach over it would
        /// throw.
        /// </summary>
        public override int DeleteInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate)
        {
            int deletedProCount = 0;
            lock (allProfiles)
            {
                if ((allProfiles.Profiles == null) || (allProfiles.Profiles.Count == 0))
                {
                    return deletedProCount;
                }

                // includeUserInfo is false only for option All; the anonymous/authenticated test
                // below is then skipped, so every profile is considered.
                bool includeUserInfo = true;
                if (authenticationOption == ProfileAuthenticationOption.All)
                {
                    includeUserInfo = false;
                }

                List<ProfileData> list = new List<ProfileData>();
                foreach (ProfileData profile in allProfiles.Profiles)
                {
                    if (profile == null)
                    {
                        continue;
                    }

                    // Skips authenticated profiles when Anonymous is requested and anonymous
                    // profiles when Authenticated is requested.
                    if (includeUserInfo && ((profile.IsAnonymous && (authenticationOption == ProfileAuthenticationOption.Authenticated)) || ((!profile.IsAnonymous) && (authenticationOption == ProfileAuthenticationOption.Anonymous))))
                    {
                        continue;
                    }

                    // Equal dates count as inactive: a cut-off exactly equal to a profile's last
                    // activity deletes that profile.
                    if (profile.LastActivityDate > userInactiveSinceDate)
                    {
                        continue;
                    }

                    if (!list.Contains(profile))
                    {
                        list.Add(profile);
                    }
                    deletedProCount++;
                }

                foreach (ProfileData profileData in list)
                {
                    allProfiles.Profiles.Remove(profileData);
                }

                // The file is rewritten only when something was removed.
                if (deletedProCount > 0)
                {
                    UpdateProfilesXml();
                }
            }
            return deletedProCount;
        }

        /// <summary>
        /// Removes every profile whose UserName equals one of usernames exactly, with an ordinal,
        /// case-sensitive comparison. The count is of distinct profiles removed: {"a", "a"} against
        /// one "a" profile returns 1, because the second pass finds the profile already in the
        /// list. Null or empty names are skipped.
        /// </summary>
        public override int DeleteProfiles(string[] usernames)
        {
            int deletedProCount = 0;
            lock (allProfiles)
            {
                if ((allProfiles.Profiles == null) || (allProfiles.Profiles.Count == 0))
                {
                    return deletedProCount;
                }

                if ((usernames == null) || (usernames.Length == 0))
                {
                    return deletedProCount;
                }

                List<ProfileData> list = new List<ProfileData>();

                foreach (string username in usernames)
                {
                    if (string.IsNullOrEmpty(username))
                    {
                        continue;
                    }

                    foreach (ProfileData profile in allProfiles.Profiles)
                    {
                        if (profile == null)
                        {
                            continue;
                        }

                        if (!username.Equals(profile.UserName))
                        {
                            continue;
                        }

                        if (!list.Contains(profile))
                        {
                            list.Add(profile);
                            deletedProCount++;
                        }
                    }
                }

                foreach (ProfileData profileData in list)
                {
                    allProfiles.Profiles.Remove(profileData);
                }

                if (deletedProCount > 0)
                {
                    UpdateProfilesXml();
                }
            }
            return deletedProCount;
        }

        /// <summary>
        /// Works like the string overload but takes the names from ProfileInfo entries; no other
        /// ProfileInfo field is compared.
        /// </summary>
        public override int DeleteProfiles(ProfileInfoCollection profiles)
        {
            int deletedProCount = 0;
            lock (allProfiles)
            {
                if ((allProfiles.Profiles == null) || (allProfiles.Profiles.Count == 0))
                {
                    return deletedProCount;
                }

                if ((profiles == null) || (profiles.Count == 0))
                {
                    return deletedProCount;
                }

                List<ProfileData> list = new List<ProfileData>();

                foreach (ProfileInfo pInfo in profiles)
                {
                    if (pInfo == null)
                    {
                        continue;
                    }

                    foreach (ProfileData profile in allProfiles.Profiles)
                    {
                        if (profile == null)
                        {
                            continue;
                        }

                        if (string.IsNullOrEmpty(pInfo.UserName))
                        {
                            continue;
                        }

                        if (!pInfo.UserName.Equals(profile.UserName))
                        {
                            continue;
                        }

                        if (!list.Contains(profile))
                        {
                            list.Add(profile);
                            deletedProCount++;
                        }
                    }
                }

                foreach (ProfileData profileData in list)
                {
                    allProfiles.Profiles.Remove(profileData);
                }

                if (deletedProCount > 0)
                {
                    UpdateProfilesXml();
                }
            }
            return deletedProCount;
        }

        /// <summary>
        /// Lists profiles whose UserName equals usernameToMatch exactly, filtered by authentication
        /// option and inactivity date, one page at a time. totalRecords is the number of matches
        /// before paging; it stays 0 when the method returns early on an empty list, an empty name
        /// or bad paging arguments.
        /// </summary>
        public override ProfileInfoCollection FindInactiveProfilesByUserName(ProfileAuthenticationOption authenticationOption, string usernameToMatch, DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords)
        {
            ProfileInfoCollection infos = new ProfileInfoCollection();
            totalRecords = 0;
            lock (allProfiles)
            {
                if ((allProfiles.Profiles == null) || (allProfiles.Profiles.Count == 0))
                {
                    return infos;
                }

                if (string.IsNullOrEmpty(usernameToMatch))
                {
                    return infos;
                }

                if (pageSize < 1 || pageIndex < 0)
                {
                    return infos;
                }

                // The requested page as a half-open range: pageSize 10 and pageIndex 2 give 20 up
                // to 30.
                Int64 pageLowerBound = pageSize * pageIndex;
                Int64 pageUpperBound = (Int64)(pageSize * pageIndex) + pageSize;

                // Bounds above Int32.MaxValue are rejected because Convert.ToInt32 and
                // List.GetRange below take int values.
                if ((pageLowerBound > Int32.MaxValue) || (pageUpperBound > Int32.MaxValue))
                {
                    return infos;
                }

                bool includeUserInfo = true;
                if (authenticationOption == ProfileAuthenticationOption.All)
                {
                    includeUserInfo = false;
                }

                List<ProfileInfo> infoList = new List<ProfileInfo>();

                foreach (ProfileData profile in allProfiles.Profiles)
                {
                    if (profile == null)
                    {
                        continue;
                    }

                    if (includeUserInfo && ((profile.IsAnonymous && (authenticationOption == ProfileAuthenticationOption.Authenticated)) || ((!profile.IsAnonymous) && (authenticationOption == ProfileAuthenticationOption.Anonymous))))
                    {
                        continue;
                    }

                    // No wildcards are supported: the name must equal the stored one exactly.
                    if (!usernameToMatch.Equals(profile.UserName))
                    {
                        continue;
                    }

                    if (profile.LastActivityDate > userInactiveSinceDate)
                    {
                        continue;
                    }

                    // The size argument passed to ProfileInfo is always 1 here.
                    ProfileInfo profileData = new ProfileInfo(profile.UserName, profile.IsAnonymous, profile.LastActivityDate, profile.LastUpdatedDate, 1);
                    infoList.Add(profileData);
                }


                totalRecords = infoList.Count;
                // A page past the end returns an empty collection.
                if (pageLowerBound >= totalRecords)
                {
                    return infos;
                }

                // Trims the last page: with 25 matches and bounds 20 to 30, pageSize becomes 5 and
                // GetRange returns items 20 to 24.
                if (pageUpperBound > totalRecords)
                {
                    pageSize = totalRecords - (Convert.ToInt32(pageLowerBound));
                }

                List<ProfileInfo> list = new List<ProfileInfo>();
                // GetRange throws when the range falls outside the list; if that happens, a
                // warning is logged and the page is returned empty.
                try
                {
                    list = infoList.GetRange(Convert.ToInt32(pageLowerBound), pageSize);
                }
                catch
                {
                    logger.WarnFormat("{0} :: FindInactiveProfilesByUserName: Search out of range!", pageName);
                }

                foreach (ProfileInfo profileInfo in list)
                {
                    infos.Add(profileInfo);
                }
            }

            return infos;
        }

        /// <summary>
        /// DateTime.MaxValue switches off the inactivity filter, since no LastActivityDate can be
        /// later than it.
        /// </summary>
        public override ProfileInfoCollection FindProfilesByUserName(ProfileAuthenticationOption authenticationOption, string usernameToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            return FindInactiveProfilesByUserName(authenticationOption, usernameToMatch, DateTime.MaxValue, pageIndex, pageSize, out totalRecords);
        }

        /// <summary>
        /// Same paging and filtering as FindInactiveProfilesByUserName but with no user name test,
        /// so every profile that passes the authentication and date filters is counted.
        /// </summary>
        public override ProfileInfoCollection GetAllInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords)
        {
            ProfileInfoCollection infos = new ProfileInfoCollection();
            totalRecords = 0;
            lock (allProfiles)
            {
                if ((allProfiles.Profiles == null) || (allProfiles.Profiles.Count == 0))
                {
                    return infos;
                }

                if (pageSize < 1 || pageIndex < 0)
                {
                    return infos;
                }

                Int64 pageLowerBound = pageSize * pageIndex;
                Int64 pageUpperBound = (Int64)(pageSize * pageIndex) + pageSize;

                if ((pageLowerBound > Int32.MaxValue) || (pageUpperBound > Int32.MaxValue))
                {
                    return infos;
                }

                bool includeUserInfo = true;
                if (authenticationOption == ProfileAuthenticationOption.All)
                {
                    includeUserInfo = false;
                }

                List<ProfileInfo> infoList = new List<ProfileInfo>();

                foreach (ProfileData profile in allProfiles.Profiles)
                {
                    if (profile == null)
                    {
                        continue;
                    }

                    if (includeUserInfo && ((profile.IsAnonymous && (authenticationOption == ProfileAuthenticationOption.Authenticated)) || ((!profile.IsAnonymous) && (authenticationOption == ProfileAuthenticationOption.Anonymous))))
                    {
                        continue;
                    }

                    if (profile.LastActivityDate > userInactiveSinceDate)
                    {
                        continue;
                    }

                    ProfileInfo profileData = new ProfileInfo(profile.UserName, profile.IsAnonymous, profile.LastActivityDate, profile.LastUpdatedDate, 1);
                    infoList.Add(profileData);
                }

                totalRecords = infoList.Count;
                // With zero matches, the lower bound of page 0 is already >= 0, so the page comes
                // back empty while totalRecords is still set.
                if (pageLowerBound >= totalRecords)
                {
                    return infos;
                }

                if (pageUpperBound > totalRecords)
                {
                    pageSize = totalRecords - (Convert.ToInt32(pageLowerBound));
                }

                List<ProfileInfo> list = new List<ProfileInfo>();
                try
                {
                    list = infoList.GetRange(Convert.ToInt32(pageLowerBound), pageSize);
                }
                catch
                {
                    logger.WarnFormat("{0} :: GetAllInactiveProfiles: Search out of range!", pageName);
                }

                foreach (ProfileInfo profileInfo in list)
                {
                    infos.Add(profileInfo);
                }
            }
            return infos;
        }

        /// <summary>
        /// DateTime.MaxValue lets every profile pass the date filter.
        /// </summary>
        public override ProfileInfoCollection GetAllProfiles(ProfileAuthenticationOption authenticationOption, int pageIndex, int pageSize, out int totalRecords)
        {
            return GetAllInactiveProfiles(authenticationOption, DateTime.MaxValue, pageIndex, pageSize, out totalRecords);
        }

        public override int GetNumberOfInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate)
        {
            int totalRecords = 0;
            // A page of size 1 is asked for only to get totalRecords. With no matches the call
            // returns an empty collection, but the count is still set.
            ProfileInfoCollection infos = GetAllInactiveProfiles(authenticationOption, userInactiveSinceDate, 0, 1, out totalRecords);

            return totalRecords;
        }

        /// <summary>
        /// Returns the NoticeDialog and DisplayCounts values for the user named in context,
        /// creating and storing a default profile if none matches. Only properties named
        /// "noticedialog" and "displaycounts", in any case, get values; other requested properties
        /// are left out of the result. Even a plain read updates LastActivityDate and rewrites the
        /// file.
        /// </summary>
        public override System.Configuration.SettingsPropertyValueCollection GetPropertyValues(System.Configuration.SettingsContext context, System.Configuration.SettingsPropertyCollection collection)
        {
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();

            lock (allProfiles)
            {
                // With no user name or no requested property, nothing is read or saved.
                if ((context == null) || (string.IsNullOrEmpty((string)context["UserName"])) || (collection == null) || (collection.Count == 0))
                {
                    return values;
                }

                string username = (string)context["UserName"];
                bool isAuthenticated = false;
                // A missing IsAuthenticated entry is treated as not authenticated.
                if (context["IsAuthenticated"] != null)
                {
                    isAuthenticated = Convert.ToBoolean(context["IsAuthenticated"]);
                }

                bool isNoUsername = true;
                foreach (ProfileData profile in allProfiles.Profiles)
                {
                    if (username.Equals(profile.UserName))
                    {
                        // A stored profile matches only when its anonymous flag agrees with the
                        // request: authenticated requests take non-anonymous profiles and
                        // unauthenticated requests take anonymous ones. A profile with the same
                        // name but the other flag is not used, so a new entry with that name is
                        // added below.
                        if (isAuthenticated != profile.IsAnonymous)
                        {
                            profile.LastActivityDate = DateTime.UtcNow;

                            foreach (SettingsProperty prop in collection)
                            {
                                if (prop.Name.Equals("noticedialog", StringComparison.OrdinalIgnoreCase))
                                {
                                    SettingsPropertyValue v = new SettingsPropertyValue(prop);
                                    v.PropertyValue = profile.ProfileProperties.NoticeDialog;
                                    values.Add(v);
                                }
                                else if (prop.Name.Equals("displaycounts", StringComparison.OrdinalIgnoreCase))
                                {
                                    SettingsPropertyValue v = new SettingsPropertyValue(prop);
                                    v.PropertyValue = profile.ProfileProperties.DisplayCounts;
                                    values.Add(v);
                                }
                            }
                            isNoUsername = false;
                        }
                    }
                }

                if (isNoUsername)
                {
                    // The new profile gets its values from the ProfileProperty defaults:
                    // NoticeDialog follows the FCNeedNotice setting and DisplayCounts is "20, 50,
                    // 100".
                    ProfileData model = new ProfileData();
                    model.UserName = username;
                    model.IsAnonymous = !isAuthenticated;
                    allProfiles.Profiles.Add(model);

                    foreach (SettingsProperty prop in collection)
                    {
                        if (prop.Name.Equals("noticedialog", StringComparison.OrdinalIgnoreCase))
                        {
                            SettingsPropertyValue v = new SettingsPropertyValue(prop);
                            v.PropertyValue = model.ProfileProperties.NoticeDialog;
                            values.Add(v);
                        }
                        else if (prop.Name.Equals("displaycounts", StringComparison.OrdinalIgnoreCase))
                        {
                            SettingsPropertyValue v = new SettingsPropertyValue(prop);
                            v.PropertyValue = model.ProfileProperties.DisplayCounts;
                            values.Add(v);
                        }
                    }
                }
                // Written on every call, since LastActivityDate has changed or a profile was
                // added.
                UpdateProfilesXml();
            }
            return values;
        }

        /// <summary>
        /// Stores NoticeDialog and DisplayCounts for the user in context, updating every profile
        /// with that name or adding one if none exists.
        /// </summary>
        public override void SetPropertyValues(System.Configuration.SettingsContext context, System.Configuration.SettingsPropertyValueCollection collection)
        {
            lock (allProfiles)
            {
                if ((context == null) || (string.IsNullOrEmpty((string)context["UserName"])) || (collection == null) || (collection.Count == 0))
                {
                    return;
                }

                string username = (string)context["UserName"];
                bool isAuthenticated = false;
                if (context["IsAuthenticated"] != null)
                {
                    isAuthenticated = Convert.ToBoolean(context["IsAuthenticated"]);
                }

                SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
                // These defaults apply when the collection lacks a property, so an update that
                // leaves one out resets the stored value to true or "20, 50, 100" rather than
                // keeping it.
                bool nd = true;
                string dc = "20, 50, 100";
                foreach (SettingsPropertyValue value in collection)
                {

                    if (value.Name.Equals("noticedialog", StringComparison.OrdinalIgnoreCase))
                    {
                        // Convert.ToBoolean throws on text it cannot parse, such as "yes", and the
                        // exception leaves the method before anything is saved.
                        nd = Convert.ToBoolean(value.PropertyValue);
                    }
                    else if (value.Name.Equals("displaycounts", StringComparison.OrdinalIgnoreCase))
                    {
                        dc = Convert.ToString(value.PropertyValue);
                    }
                }

                bool isNoUsername = true;
                foreach (ProfileData profile in allProfiles.Profiles)
                {
                    // Unlike GetPropertyValues, matching here is by name only, and the anonymous
                    // flag is overwritten from the request.
                    if (username.Equals(profile.UserName))
                    {
                        profile.IsAnonymous = !isAuthenticated;
                        profile.ProfileProperties.NoticeDialog = nd;
                        profile.ProfileProperties.DisplayCounts = dc;
                        profile.LastActivityDate = System.DateTime.UtcNow;
                        profile.LastUpdatedDate = System.DateTime.UtcNow;
                        isNoUsername = false;
                    }
                }

                if (isNoUsername)
                {
                    ProfileData model = new ProfileData();
                    model.IsAnonymous = !isAuthenticated;
                    model.UserName = username;
                    // A new profile stores the values just received, with defaults for any not
                    // supplied.
                    model.ProfileProperties.NoticeDialog = nd;
                    model.ProfileProperties.DisplayCounts = dc;
                    allProfiles.Profiles.Add(model);
                }
                UpdateProfilesXml();
            }
        }

        /// <summary>
        /// Loads allProfiles from profileFile, or from profileFile plus ".bak" if the main file
        /// cannot be opened or parsed. Each successful load replaces the whole shared object with
        /// the deserialized one. A failure to read the backup is rethrown so that Initialize can
        /// log it and create the folder.
        /// </summary>
        private void GetAllProfiles()
        {
            if (string.IsNullOrEmpty(profileFile))
            {
                return;
            }

            bool isError = false;

            StreamReader reader = null;
            XmlSerializer ser = new XmlSerializer(typeof(Allprofiles));
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTDs are rejected and no resolver is set, so the reader loads no external entities
            // or documents.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            try
            {
                reader = new StreamReader(profileFile);
                allProfiles = (Allprofiles)ser.Deserialize(XmlReader.Create(reader, readerSettings));
            }
            catch
            {
                logger.WarnFormat("{0} :: GetAllProfiles: Need read bak file!", pageName);
                isError = true;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            if (isError)
            {
                try
                {
                    StringBuilder bakProFile = new StringBuilder();
                    bakProFile.Append(profileFile).Append(FILEBAK);

                    reader = new StreamReader(bakProFile.ToString());
                    allProfiles = (Allprofiles)ser.Deserialize(XmlReader.Create(reader, readerSettings));
                }
                catch (Exception)
                {
                    logger.WarnFormat("{0} :: GetAllProfiles: Read bak file failed!", pageName);
                    throw;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the whole profile list. The callers shown already hold the allProfiles lock,
        /// and syncRoot also keeps file writes and GetFullPath from running at the same time.
        /// </summary>
        private void UpdateProfilesXml()
        {
            lock (syncRoot)
            {
                if (string.IsNullOrEmpty(profileFile))
                {
                    return;
                }

                // The full content is written to ".bak" first and then copied over the main file,
                // so an interrupted write leaves the main file whole. If serialization fails, the
                // copy is skipped.
                StringBuilder bakProFile = new StringBuilder();
                bakProFile.Append(profileFile).Append(FILEBAK);

                // FileMode.Create truncates an existing backup, so the backup holds only the
                // latest write.
                Stream w_File = new System.IO.FileStream(bakProFile.ToString(), System.IO.FileMode.Create);
                TextWriter w_Writer = new System.IO.StreamWriter(w_File, Encoding.UTF8);

                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Allprofiles));
                    ser.Serialize(w_Writer, allProfiles);
                }
                catch
                {
                    logger.WarnFormat("{0} :: UpdateProfilesXml: Create bak file failed!", pageName);
                    // Returning here still runs the finally block, so the streams are closed, and
                    // the main file keeps its previous content because the copy is skipped.
                    return;
                }
                finally
                {
                    if (w_Writer != null)
                    {
                        // The writer is closed first so that its buffered text is flushed into the
                        // file stream.
                        w_Writer.Close();
                    }
                    if (w_File != null)
                    {
                        w_File.Close();
                    }
                }

                try
                {
                    // Overwriting is allowed. A failed copy is only logged, which leaves the main
                    // file with the old content and the backup with the new; GetAllProfiles reads
                    // the backup only when the main file fails to load.
                    System.IO.File.Copy(bakProFile.ToString(), profileFile, true);
                }
                catch (Exception)
                {
                    logger.WarnFormat("{0} :: UpdateProfilesXml: File copy failed!", pageName);
                }
            }
            return;
        }

        /// <summary>
        /// Paths with a colon after the first character, such as "C:\data\p.xml", are treated as
        /// absolute and returned unchanged. Any other path, like "~/App_Data/Data/DpmProfile.xml",
        /// is mapped through the current request's server.
        /// </summary>
        private static string GetFullPath(string strPath)
        {
            lock (syncRoot)
            {
                if (string.IsNullOrEmpty(strPath))
                {
                    return string.Empty;
                }
                if (strPath.IndexOf(":") > 0)
                {
                    return strPath;
                }
                return HttpContext.Current.Server.MapPath(strPath);
            }
        }
        /// <summary>
        /// Absolute path of the XML file once Initialize has run; when it is empty, loading and
        /// saving do nothing.
        /// </summary>
        private string profileFile = string.Empty;
        private string name = string.Empty;
        private string applicationName = string.Empty;

        /// <summary>
        /// Suffix added to profileFile to name the backup copy.
        /// </summary>
        private readonly string FILEBAK = ".bak";

        private static ILog logger = DpmLog.WebConsole;
        private static readonly String pageName = typeof(DpmProfileProvider).Name;
        /// <summary>
        /// Shared by every provider instance and used as the lock for all list access.
        /// </summary>
        private static Allprofiles allProfiles = new Allprofiles();
        /// <summary>
        /// Lock for file writes and path mapping.
        /// </summary>
        private static object syncRoot = new object();
    }

    /// <summary>
    /// Root object serialized to and from the XML file.
    /// </summary>
    public class Allprofiles
    {
        public List<ProfileData> Profiles { get; set; }
    }

    public class ProfileData
    {
        /// <summary>
        /// Each new profile gets a fresh GUID and the current UTC time for both dates.
        /// XmlSerializer also runs this constructor before setting the stored values, so fields
        /// missing from the file keep these defaults.
        /// </summary>
        public ProfileData()
        {
            UniqueID = Guid.NewGuid().ToString();
            UserName = string.Empty;
            IsAnonymous = false;
            LastUpdatedDate = System.DateTime.UtcNow;
            LastActivityDate = System.DateTime.UtcNow;
            ProfileProperties = new ProfileProperty();
        }

        public string UniqueID { get; set; }
        public string UserName { get; set; }
        public bool IsAnonymous { get; set; }
        public DateTime LastActivityDate { get; set; }
        public DateTime LastUpdatedDate { get; set; }
        public ProfileProperty ProfileProperties { get; set; }
    }
    public class ProfileProperty
    {
        /// <summary>
        /// NoticeDialog defaults from the FCNeedNotice app setting: a missing or empty setting
        /// gives true, "false" gives false, and a value that Convert.ToBoolean cannot parse also
        /// falls back to true.
        /// </summary>
        public ProfileProperty()
        {
            try
            {
                string flag = ConfigurationManager.AppSettings["FCNeedNotice"];
                if (string.IsNullOrEmpty(flag))
                {
                    this.NoticeDialog = true;
                }
                else
                {
                    this.NoticeDialog = Convert.ToBoolean(flag);
                }
            }
            catch
            {
                this.NoticeDialog = true;
            }
            this.DisplayCounts = "20, 50, 100";
        }

        public bool NoticeDialog { get; set; }
        public string DisplayCounts { get; set; }
    }
}
