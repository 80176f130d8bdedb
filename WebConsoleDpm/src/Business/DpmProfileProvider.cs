/*
 * Implements an ASP.NET profile provider that keeps each user's notice-dialog flag and
 * display-count choices in one XML document. The document is held in memory as a static
 * Allprofiles list that every provider instance shares. Initialize resolves the file path and
 * application name from configuration, then deserializes the file, falling back to the copy with
 * .bak appended. Every query and update runs under a lock on the shared list. Each change is
 * serialized to the .bak file first and then copied over the main file. The search methods filter
 * the list by anonymity, exact user name and last-activity date, then cut out the requested page.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Management;
using System.Web.Profile;
using System.Web.Security;
using System.Collections.Generic;
using System.Configuration.Provider;
using System.Linq;
using System.Xml.Serialization;

namespace WebConsole.Dpm.Business
{
    /// <summary>
    /// Register this class as the profile provider in configuration. ASP.NET calls Initialize on it
    /// once before any other member, and every other member depends on the file path that
    /// Initialize resolves.
    /// </summary>
    public class DpmProfileProvider : ProfileProvider
    {
        #region Variable

        private static log4net.ILog logger = Caltetix.Dpm.DpmLog.WebConsole;
        private static readonly string pageName = typeof(DpmProfileProvider).Name; // for log
        /// <summary>
        /// Absolute path of the XML store once Initialize has run. If it is empty, GetAllProfiles
        /// and UpdateProfilesXml return without touching any file.
        /// </summary>
        private string profileFile = String.Empty;
        private string name = String.Empty;
        private string applicationName = String.Empty;
        /// <summary>
        /// Static, so all provider instances and all requests read and change one shared in-memory
        /// copy. Initialize gives it an empty list, and a successful load replaces the whole object
        /// with the one read from disk.
        /// </summary>
        private static Allprofiles allProfiles = new Allprofiles();
        /// <summary>
        /// Guards the two file writes and path resolution. UpdateProfilesXml always takes it while
        /// the caller already holds the allProfiles lock, so the locks are always taken in the
        /// order allProfiles, then syncRoot.
        /// </summary>
        private static object syncRoot = new Object();// for update file

        //this file bak the data
        private readonly string FILEBAK = ".bak";//bak file extension

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DpmProfileProvider"/> class.
        /// </summary>
        public DpmProfileProvider()
        {
        }

        #endregion

        #region Override ProfileProvider

        /// <summary>
        /// Initialize Provider
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="config">config</param>
        public override void Initialize(string name, NameValueCollection config)
        {
            this.name = name;

            if (config != null)
            {
                // A connectionStringName longer than 256 characters is ignored. The named
                // connection string's value is used directly as the path of the XML file, not as a
                // database connection.
                if (!String.IsNullOrEmpty(config["connectionStringName"])
                    && config["connectionStringName"].Length <= 256)
                {
                    this.profileFile = ConfigurationManager.ConnectionStrings[config["connectionStringName"]].ConnectionString;
                }
            }
            if (String.IsNullOrEmpty(this.profileFile))
            {
                logger.WarnFormat("{0} :: Initialize: No connectionStringName in config!", pageName);
                // The default is an application-relative path; GetFullPath below maps it to a
                // physical path.
                this.profileFile = "~/App_Data/Data/DpmProfile.xml";
            }

            if (config != null)
            {
                if (!String.IsNullOrEmpty(config["applicationName"])
                    && config["applicationName"].Length <= 256)
                {
                    this.applicationName = config["applicationName"];
                }
            }
            if (String.IsNullOrEmpty(this.applicationName))
            {
                logger.WarnFormat("{0} :: Initialize: No applicationName in config!", pageName);
                // Falls back to the virtual root of the current request, so Initialize needs
                // HttpContext.Current whenever applicationName is not configured.
                this.applicationName = HttpContext.Current.Request.ApplicationPath;
            }

            // The list is emptied before loading. If both the main file and the .bak copy fail to
            // load, the provider starts with no profiles.
            allProfiles.Profiles = new List<ProfileData>();
            // Must run before GetAllProfiles, which opens this path directly with a StreamReader.
            this.profileFile = GetFullPath(this.profileFile);
            try
            {
                lock (allProfiles)
                {
                    GetAllProfiles();
                }
            }
            catch
            {
                // Neither file could be read. The provider keeps its empty list and tries to
                // create the folder so the first UpdateProfilesXml can write there.
                logger.ErrorFormat("{0} :: Failed to load DpmProfile.xml", pageName);
                // Keeps everything before the last backslash. For example,
                // C:\site\App_Data\Data\DpmProfile.xml gives C:\site\App_Data\Data.
                string path = this.profileFile.Remove(this.profileFile.LastIndexOf("\\"));
                try
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                catch
                {
                    logger.ErrorFormat("{0} :: Failed to create directory", pageName);
                }
            }

            // Base initialization runs after the store has been loaded. ProviderBase throws if
            // Initialize is called a second time on the same instance.
            base.Initialize(name, config);
        }

        /// <summary>
        ///  Gets the friendly name used to refer to the provider during configuration.
        /// </summary>
        /// <returns>property gets the friendly name.</returns>
        public override string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets a brief, friendly description suitable for display in administrative tools or other user. 
        /// </summary>
        /// <returns>This property gets a brief, friendly description suitable for display in administrative tools or other user interfaces (UIs).</returns>
        public override string Description
        {
            get { return "Dpm Console Xml ProfileProvider"; }
        }

        /// <summary>
        /// Gets or sets the name of the currently running application.
        /// </summary>
        /// <returns>The name of the application using the profile provider. </returns>
        public override string ApplicationName
        {
            get { return this.applicationName; }
            set { this.applicationName = value; }
        }

        /// <summary>
        /// Deletes profile properties and information for profiles that match the supplied list of user names.
        /// </summary>
        /// <param name="authenticationOption">One of the ProfileAuthenticationOption values, specifying whether anonymous, authenticated, or both types of profiles are deleted.</param>
        /// <param name="userInactiveSinceDate">A DateTime that identifies which user profiles are considered inactive. If the LastActivityDate value of a user profile occurs on or before this date and time, the profile is considered inactive.</param>
        /// <returns>The number of profiles deleted from the data source. </returns>
        public override int DeleteInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate)
        {
#pragma warning disable 420
            int count = 0;
            lock (allProfiles)
            {
                // With a null or empty store there is nothing to delete, 0 is returned and the
                // file is not rewritten.
                if (allProfiles.Profiles == null || !allProfiles.Profiles.Any())
                {
                    return count;
                }

                // The flag is true when one specific kind (Anonymous or Authenticated) was
                // requested. With All it is false, and the test below then accepts every profile.
                bool isAnonymous = true;
                if (authenticationOption == ProfileAuthenticationOption.All)
                {
                    isAnonymous = false;
                }
                // Matches are collected first and removed in a second loop, because removing items
                // from allProfiles.Profiles while enumerating it would throw
                // InvalidOperationException.
                List<ProfileData> profiles = new List<ProfileData>();
                foreach (ProfileData profile in allProfiles.Profiles)
                {
                    if (profile != null)
                    {
                        // For example, Authenticated keeps only profiles whose IsAnonymous is
                        // false, and Anonymous keeps only those whose IsAnonymous is true.
                        if ((isAnonymous && ((profile.IsAnonymous && authenticationOption == ProfileAuthenticationOption.Anonymous)
                                                   || (!profile.IsAnonymous && authenticationOption == ProfileAuthenticationOption.Authenticated)))
                                || !isAnonymous)
                        {
                            // Written as "not after", so a LastActivityDate exactly equal to
                            // userInactiveSinceDate counts as inactive.
                            if (!(profile.LastActivityDate > userInactiveSinceDate))
                            {
                                if (!profiles.Contains(profile))
                                {
                                    profiles.Add(profile);
                                }
                                count++;
                            }
                        }
                    }
                }

                foreach (ProfileData profileData in profiles)
                {
                    allProfiles.Profiles.Remove(profileData);
                }
                // The file is rewritten only when at least one profile matched.
                if (count > 0)
                {
                    UpdateProfilesXml();
                }
            }

            return count;
#pragma warning restore 420
        }

        /// <summary>
        /// Deletes profile properties and information for the supplied list of profiles.
        /// </summary>
        /// <param name="usernames">A string array of user names for profiles to be deleted.</param>
        /// <returns>The number of profiles deleted from the data source. </returns>
        public override int DeleteProfiles(string[] usernames)
        {
#pragma warning disable 420
            int count = 0;
            lock (allProfiles)
            {
                if (allProfiles.Profiles == null || !allProfiles.Profiles.Any())
                {
                    return count;
                }

                // A null or empty name list removes nothing and returns 0 without writing the
                // file.
                if (usernames == null || usernames.Length == 0)
                {
                    return count;
                }

                List<ProfileData> profiles = new List<ProfileData>();
                // Runs in names × profiles steps. Empty names are skipped, and each stored profile
                // is collected at most once even if its name is passed twice, so count is the
                // number of distinct entries removed.
                foreach (string userName in usernames)
                {
                    if (!String.IsNullOrEmpty(userName))
                    {
                        foreach (ProfileData profile in allProfiles.Profiles)
                        {
                            if (profile != null)
                            {
                                // string.Equals compares ordinally, so names must match exactly,
                                // including case.
                                if (userName.Equals(profile.UserName))
                                {
                                    if (!profiles.Contains(profile))
                                    {
                                        profiles.Add(profile);
                                        count++;
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (ProfileData profileData in profiles)
                {
                    allProfiles.Profiles.Remove(profileData);
                }
                // Nothing is written when no profile matched.
                if(0 < count)
                {
                    UpdateProfilesXml();
                }
            }

            return count;
#pragma warning restore 420
        }

        /// <summary>
        /// Deletes profile properties and information for profiles that match the supplied list of user names.
        /// </summary>
        /// <param name="profiles">A ProfileInfoCollection of user-profile data.</param>
        /// <returns>The number of profiles deleted from the data source.</returns>
        public override int DeleteProfiles(ProfileInfoCollection profiles)
        {
#pragma warning disable 420
            int count = 0;
            lock (allProfiles)
            {
                if (allProfiles.Profiles == null || !allProfiles.Profiles.Any())
                {
                    return count;
                }

                // A null or empty collection returns 0 and leaves the store and the file as they
                // are.
                if (profiles == null || profiles.Count == 0)
                {
                    return count;
                }

                List<ProfileData> myProfiles = new List<ProfileData>();
                foreach (ProfileInfo info in profiles)
                {
                    if (info != null)
                    {
                        foreach (ProfileData myProfile in allProfiles.Profiles)
                        {
                            if (myProfile != null)
                            {
                                // Only UserName is taken from each ProfileInfo. Its anonymity flag
                                // and dates play no part in choosing what to delete.
                                if ((!string.IsNullOrEmpty(info.UserName)) && info.UserName.Equals(myProfile.UserName))
                                {
                                    if (!myProfiles.Contains(myProfile))
                                    {
                                        myProfiles.Add(myProfile);
                                        count++;
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (ProfileData profileData in myProfiles)
                {
                    allProfiles.Profiles.Remove(profileData);
                }
                // As in the other delete methods, the file is rewritten only when at least one
                // entry was removed.
                if (0 < count)
                {
                    UpdateProfilesXml();
                }
            }

            return count;
#pragma warning restore 420
        }

        /// <summary>
        ///  Retrieves profile information for profiles in which the last activity date occurred on or before the specified date and the user name matches the specified user name.
        /// </summary>
        /// <param name="authenticationOption">One of the ProfileAuthenticationOption values, specifying whether anonymous, authenticated, or both types of profiles are returned.</param>
        /// <param name="usernameToMatch">The user name to search for.</param>
        /// <param name="userInactiveSinceDate">A DateTime that identifies which user profiles are considered inactive. If the LastActivityDate value of a user profile occurs on or before this date and time, the profile is considered inactive.</param>
        /// <param name="pageIndex">The index of the page of results to return.</param>
        /// <param name="pageSize">The size of the page of results to return.</param>
        /// <param name="totalRecords">When this method returns, contains the total number of profiles.</param>
        /// <returns>A ProfileInfoCollection containing user-profile information for all inactive profiles where the user name matches the supplied usernameToMatch parameter.</returns>
        public override ProfileInfoCollection FindInactiveProfilesByUserName(ProfileAuthenticationOption authenticationOption, string usernameToMatch, DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords)
        {
#pragma warning disable 420
            ProfileInfoCollection infoCollection = new ProfileInfoCollection();
            totalRecords = 0;
            lock (allProfiles)
            {
                if (allProfiles.Profiles == null || !allProfiles.Profiles.Any())
                {
                    return infoCollection;
                }

                // A null or empty name returns an empty collection with totalRecords 0.
                if (String.IsNullOrEmpty(usernameToMatch))
                {
                    return infoCollection;
                }
                // A page size below 1 or a negative index returns an empty collection with
                // totalRecords left at 0.
                if (pageSize < 1 || pageIndex < 0)
                {
                    return infoCollection;
                }
                // Start and end positions of the requested page. For example, pageIndex 2 and
                // pageSize 10 give fromRecord 20 and maxRecords 30.
                long fromRecord = pageSize * pageIndex;
                long maxRecords = pageSize * pageIndex + pageSize;
                if (fromRecord > int.MaxValue || maxRecords > int.MaxValue)
                {
                    return infoCollection;
                }
                // Same anonymity filter as DeleteInactiveProfiles: with All, every profile passes;
                // otherwise IsAnonymous must match the requested kind.
                bool isAnonymous = true;
                if (authenticationOption == ProfileAuthenticationOption.All)
                {
                    isAnonymous = false;
                }
                List<ProfileInfo> info = new List<ProfileInfo>();
                foreach (ProfileData profile in allProfiles.Profiles)
                {
                    if (profile != null)
                    {
                        if ((isAnonymous && ((profile.IsAnonymous && authenticationOption == ProfileAuthenticationOption.Anonymous)
                                                   || (!profile.IsAnonymous && authenticationOption == ProfileAuthenticationOption.Authenticated)))
                                || !isAnonymous)
                        {
                            // Exact, case-sensitive equality, not a wildcard or substring match.
                            // More than one entry can match when the same name is stored as both
                            // anonymous and authenticated.
                            if (usernameToMatch.Equals(profile.UserName))
                            {
                                if (!(profile.LastActivityDate > userInactiveSinceDate))
                                {
                                    // Every entry is reported with 1 as its size argument.
                                    ProfileInfo temp = new ProfileInfo(profile.UserName, profile.IsAnonymous, profile.LastActivityDate, profile.LastUpdatedDate, 1);
                                    info.Add(temp);
                                }
                            }
                        }
                    }
                }

                // totalRecords counts every match, not just the ones on the returned page.
                totalRecords = info.Count;
                // A page that starts at or past the last match returns an empty collection, while
                // totalRecords keeps the match count.
                if (fromRecord >= totalRecords)
                {
                    return infoCollection;
                }
                // Shortens the last partial page. With 25 matches, pageIndex 2 and pageSize 10,
                // fromRecord is 20 and maxRecords 30, so pageSize becomes 5 and matches 20 to 24
                // are returned.
                if (maxRecords > totalRecords)
                {
                    pageSize = totalRecords - Convert.ToInt32(fromRecord);
                }

                List<ProfileInfo> temtInfo = new List<ProfileInfo>();
                // If GetRange still throws, the warning is logged and the empty list above is what
                // gets returned.
                try
                {
                    temtInfo = info.GetRange(Convert.ToInt32(fromRecord), pageSize);
                }
                catch
                {
                    logger.WarnFormat("{0} :: FindInactiveProfilesByUserName: Search out of range!", pageName);
                }
                foreach (ProfileInfo detail in temtInfo)
                {
                    infoCollection.Add(detail);
                }
            }

            return infoCollection;
#pragma warning restore 420
        }

        /// <summary>
        /// Retrieves profile information for profiles in which the user name matches the specified user name.
        /// </summary>
        /// <param name="authenticationOption">One of the ProfileAuthenticationOption values, specifying whether anonymous, authenticated, or both types of profiles are returned.</param>
        /// <param name="usernameToMatch">The user name to search for.</param>
        /// <param name="pageIndex">The index of the page of results to return.</param>
        /// <param name="pageSize">The size of the page of results to return.</param>
        /// <param name="totalRecords">When this method returns, contains the total number of profiles.</param>
        /// <returns>A ProfileInfoCollection containing user-profile data for profiles where the user name matches the supplied usernameToMatch parameter.</returns>
        public override ProfileInfoCollection FindProfilesByUserName(ProfileAuthenticationOption authenticationOption, string usernameToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            // DateTime.MaxValue as the cutoff makes the "not after" test pass for every profile,
            // so this is the same exact-name search with no activity filter. It also returns an
            // empty collection for a page past the end.
            ProfileInfoCollection result = FindInactiveProfilesByUserName(authenticationOption, usernameToMatch, DateTime.MaxValue, pageIndex, pageSize, out totalRecords);
            return result;
        }

        /// <summary>
        /// Retrieves profile information for profiles in which the last activity date occurred on or before the specified date.
        /// </summary>
        /// <param name="authenticationOption">One of the ProfileAuthenticationOption values, specifying whether anonymous, authenticated, or both types of profiles are returned.</param>
        /// <param name="userInactiveSinceDate">A DateTime that identifies which user profiles are considered inactive. If the LastActivityDate value of a user profile occurs on or before this date and time, the profile is considered inactive.</param>
        /// <param name="pageIndex">The index of the page of results to return.</param>
        /// <param name="pageSize">The size of the page of results to return.</param>
        /// <param name="totalRecords">When this method returns, contains the total number of profiles.</param>
        /// <returns>A ProfileInfoCollection containing user-profile data for inactive profiles.</returns>
        public override ProfileInfoCollection GetAllInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate, int pageIndex, int pageSize, out int totalRecords)
        {
#pragma warning disable 420
            ProfileInfoCollection infoCollection = new ProfileInfoCollection();
            totalRecords = 0;
            lock (allProfiles)
            {
                if (allProfiles.Profiles == null || !allProfiles.Profiles.Any())
                {
                    return infoCollection;
                }
                // Invalid paging returns an empty collection with totalRecords 0, before any
                // profile is examined.
                if (pageSize < 1 || pageIndex < 0)
                {
                    return infoCollection;
                }
                // Computes the same page window as in FindInactiveProfilesByUserName. For example,
                // pageIndex 0 and pageSize 1 give 0 and 1.
                long fromRecord = pageSize * pageIndex;
                long maxRecords = pageSize * pageIndex + pageSize;
                if (fromRecord > int.MaxValue || maxRecords > int.MaxValue)
                {
                    return infoCollection;
                }

                bool isAnonymous = true;
                if (authenticationOption == ProfileAuthenticationOption.All)
                {
                    isAnonymous = false;
                }
                List<ProfileInfo> info = new List<ProfileInfo>();
                foreach (ProfileData profile in allProfiles.Profiles)
                {
                    if (profile != null)
                    {
                        if ((isAnonymous && ((profile.IsAnonymous && authenticationOption == ProfileAuthenticationOption.Anonymous)
                                        || (!profile.IsAnonymous && authenticationOption == ProfileAuthenticationOption.Authenticated)))
                                        || !isAnonymous)
                        {
                            // Equal dates count as inactive here too. With DateTime.MaxValue as
                            // the cutoff, no profile is excluded.
                            if (!(profile.LastActivityDate > userInactiveSinceDate))
                            {
                                ProfileInfo temp = new ProfileInfo(profile.UserName, profile.IsAnonymous, profile.LastActivityDate, profile.LastUpdatedDate, 1);
                                info.Add(temp);
                            }
                        }
                    }
                }

                totalRecords = info.Count;
                // Past the last match the result is empty, with totalRecords still set to the full
                // match count.
                if (fromRecord >= totalRecords)
                {
                    return infoCollection;
                }
                if (maxRecords > totalRecords)
                {
                    // Trims the final page to the entries that remain. With 3 matches and pageSize
                    // 2 on pageIndex 1, one entry is returned.
                    pageSize = totalRecords - Convert.ToInt32(fromRecord);
                }

                List<ProfileInfo> temtInfo = new List<ProfileInfo>();
                try
                {
                    temtInfo = info.GetRange(Convert.ToInt32(fromRecord), pageSize);
                }
                catch
                {
                    logger.WarnFormat("{0} :: GetAllInactiveProfiles: Search out of range!", pageName);
                }
                foreach (ProfileInfo detail in temtInfo)
                {
                    infoCollection.Add(detail);
                }
            }

            return infoCollection;
#pragma warning restore 420
        }

        /// <summary>
        /// Retrieves profile information for all profiles.
        /// </summary>
        /// <param name="authenticationOption">One of the ProfileAuthenticationOption values, specifying whether anonymous, authenticated, or both types of profiles are returned.</param>
        /// <param name="pageIndex">The index of the page of results to return.</param>
        /// <param name="pageSize">The size of the page of results to return.</param>
        /// <param name="totalRecords">When this method returns, contains the total number of profiles.</param>
        /// <returns>A ProfileInfoCollection containing user-profile data for all profiles in the data source.</returns>
        public override ProfileInfoCollection GetAllProfiles(ProfileAuthenticationOption authenticationOption, int pageIndex, int pageSize, out int totalRecords)
        {
            // Passing DateTime.MaxValue turns the inactive search into a listing of every profile
            // of the requested kind, with the same paging and the same empty collection past the
            // end.
            ProfileInfoCollection infoCollection = GetAllInactiveProfiles(authenticationOption, DateTime.MaxValue, pageIndex, pageSize, out totalRecords);
            return infoCollection;
        }

        /// <summary>
        /// Gets the number of profiles in which the last activity date occurred on or before the specified date.
        /// </summary>
        /// <param name="authenticationOption">One of the ProfileAuthenticationOption values, specifying whether anonymous, authenticated, or both types of profiles are returned.</param>
        /// <param name="userInactiveSinceDate">A DateTime that identifies which user profiles are considered inactive. If the LastActivityDate value of a user profile occurs on or before this date and time, the profile is considered inactive.</param>
        /// <returns>The number of profiles in which the last activity date occurred on or before the specified date.</returns>
        public override int GetNumberOfInactiveProfiles(ProfileAuthenticationOption authenticationOption, DateTime userInactiveSinceDate)
        {
            int number = 0;
            // Requests a one-entry page only to get totalRecords filled in; the returned page is
            // discarded. With no matches the inner call returns an empty collection, and number is
            // 0.
            GetAllInactiveProfiles(authenticationOption, userInactiveSinceDate, 0, 1, out number);
            return number;
        }

        /// <summary>
        /// Returns the collection of settings property values for the specified application instance and settings property group.
        /// </summary>
        /// <param name="context">A SettingsContext describing the current application use.</param>
        /// <param name="collection">A SettingsPropertyCollection containing the settings property group whose values are to be retrieved.</param>
        /// <returns>A SettingsPropertyValueCollection containing the values for the specified settings property group.</returns>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
#pragma warning disable 420
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            lock (allProfiles)
            {
                // Without a user name or any requested property, an empty collection is returned
                // and nothing is added or written.
                if (context == null || string.IsNullOrEmpty((string)context["UserName"])
                    || collection == null || collection.Count == 0)
                {
                    return values;
                }
                string userName = (string)context["UserName"];
                bool isAuthenticated = false;
                // If IsAuthenticated is missing from the context, the caller is treated as
                // anonymous.
                if (context["IsAuthenticated"] != null)
                {
                    isAuthenticated = Convert.ToBoolean(context["IsAuthenticated"]);
                }

                bool postFlag = true;
                foreach (ProfileData profile in allProfiles.Profiles)
                {
                    if (userName.Equals(profile.UserName))
                    {
                        // Skips a stored entry whose kind differs from the caller's. An
                        // authenticated caller (true) skips entries with IsAnonymous true, and an
                        // anonymous caller (false) skips entries with IsAnonymous false.
                        // Same-named anonymous and authenticated entries therefore stay separate.
                        if (isAuthenticated == profile.IsAnonymous)
                        {
                            continue;
                        }

                        // A read counts as activity. It moves LastActivityDate to now, so the
                        // profile drops out of inactive searches whose cutoff is earlier.
                        profile.LastActivityDate = DateTime.UtcNow;

                        foreach (SettingsProperty property in collection)
                        {
                            // Only properties named noticedialog and displaycounts, in any letter
                            // case, are answered. Any other requested property gets no value in
                            // the result.
                            if (property.Name.Equals("noticedialog", StringComparison.OrdinalIgnoreCase))
                            {
                                SettingsPropertyValue dataValue = new SettingsPropertyValue(property);
                                dataValue.PropertyValue = profile.ProfileProperties.NoticeDialog;
                                values.Add(dataValue);
                            }
                            else if (property.Name.Equals("displaycounts", StringComparison.OrdinalIgnoreCase))
                            {
                                SettingsPropertyValue dataValue = new SettingsPropertyValue(property);
                                dataValue.PropertyValue = profile.ProfileProperties.DisplayCounts;
                                values.Add(dataValue);
                            }
                        }
                        postFlag = false;
                    }
                }

                // No stored entry matched this name and kind. A new entry is added with the
                // ProfileProperty defaults, and those defaults are what the caller receives.
                if (postFlag)
                {
                    ProfileData data = new ProfileData();
                    data.UserName = userName;
                    // An authenticated caller gets IsAnonymous false, and an anonymous caller gets
                    // IsAnonymous true.
                    data.IsAnonymous = isAuthenticated ? false : true;
                    allProfiles.Profiles.Add(data);

                    foreach (SettingsProperty property in collection)
                    {
                        if (property.Name.Equals("noticedialog", StringComparison.OrdinalIgnoreCase))
                        {
                            SettingsPropertyValue dataValue = new SettingsPropertyValue(property);
                            dataValue.PropertyValue = data.ProfileProperties.NoticeDialog;
                            values.Add(dataValue);
                        }
                        else if (property.Name.Equals("displaycounts", StringComparison.OrdinalIgnoreCase))
                        {
                            SettingsPropertyValue dataValue = new SettingsPropertyValue(property);
                            dataValue.PropertyValue = data.ProfileProperties.DisplayCounts;
                            values.Add(dataValue);
                        }
                    }
                }

                // The file is rewritten on every call, even a plain read, because either
                // LastActivityDate moved or a new entry was added.
                UpdateProfilesXml();
            }

            return values;
#pragma warning restore 420
        }

        /// <summary>
        /// Sets the values of the specified group of property settings.
        /// </summary>
        /// <param name="context">A SettingsContext describing the current application usage.</param>
        /// <param name="collection">A SettingsPropertyValueCollection representing the group of property settings to set.</param>
        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            lock (allProfiles)
            {
                // With no user name or no values there is nothing to store, and the method returns
                // without writing the file.
                if (context == null || string.IsNullOrEmpty((string)context["UserName"])
                    || collection == null || collection.Count == 0)
                {
                    return;
                }

                string userName = (string)context["UserName"];
                bool isAuthenticated = false;
                if (context["IsAuthenticated"] != null)
                {
                    isAuthenticated = Convert.ToBoolean(context["IsAuthenticated"]);
                }

                SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
                // These are used when the collection lacks one of the two properties. The notice
                // default here is always true and does not read the FCNeedNotice setting that the
                // ProfileProperty constructor uses.
                bool noticeDialog = true;
                String displayCounts = "20, 50, 100";
                foreach (SettingsPropertyValue property in collection)
                {
                    if (property.Name.Equals("noticedialog", StringComparison.OrdinalIgnoreCase))
                    {
                        // Convert.ToBoolean throws on a string other than true or false (any
                        // case). Because nothing has been changed or written yet, the store stays
                        // as it was.
                        noticeDialog = Convert.ToBoolean(property.PropertyValue);
                    }
                    else if (property.Name.Equals("displaycounts", StringComparison.OrdinalIgnoreCase))
                    {
                        // Convert.ToString turns a null value into an empty string, so null is
                        // stored as an empty display-count list.
                        displayCounts = Convert.ToString(property.PropertyValue);
                    }
                }

                bool postFlag = true;
                foreach (ProfileData profile in allProfiles.Profiles)
                {
                    // Unlike GetPropertyValues, this matches by name only. Every entry with this
                    // name is overwritten and has its IsAnonymous flag reset to the caller's
                    // current state.
                    if (userName.Equals(profile.UserName))
                    {
                        profile.IsAnonymous = isAuthenticated ? false : true;
                        profile.ProfileProperties.NoticeDialog = noticeDialog;
                        profile.ProfileProperties.DisplayCounts = displayCounts;
                        profile.LastActivityDate = DateTime.UtcNow;
                        profile.LastUpdatedDate = DateTime.UtcNow;
                        postFlag = false;
                    }
                }

                // A user with no entry gets a new one that holds the values read above.
                if (postFlag)
                {
                    // no info insert a new one
                    ProfileData newData = new ProfileData();
                    newData.IsAnonymous = isAuthenticated ? false : true;
                    newData.UserName = userName;
                    newData.ProfileProperties.NoticeDialog = noticeDialog;
                    newData.ProfileProperties.DisplayCounts = displayCounts;
                    allProfiles.Profiles.Add(newData);
                }

                // The file is written after every call that got past the argument checks.
                UpdateProfilesXml();
            }
        }

        #endregion

        #region Inner Method

        /// <summary>
        /// Gets all profiles.
        /// </summary>
        private void GetAllProfiles()
        {
            // With no path, nothing is loaded and the current shared list stays in place.
            if (String.IsNullOrEmpty(this.profileFile))
            {
                return;
            }

            bool tryBack = false;
            StreamReader sr = null;
            XmlSerializer serializer = new XmlSerializer(typeof(Allprofiles));
            try
            {
                sr = new StreamReader(profileFile);
                // On success the whole shared object is replaced by the one in the file, not
                // merged with it.
                allProfiles = (Allprofiles)serializer.Deserialize(sr);
            }
            catch
            {
                logger.WarnFormat("{0} :: GetAllProfiles: Need read bak file!", pageName);
                // A missing, locked or malformed main file sends the load to the .bak copy below.
                tryBack = true;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            // The .bak copy is read only when the main file failed. If it fails too, the exception
            // is rethrown to Initialize, which logs it and creates the folder.
            if (tryBack)
            {
                try
                {
                    StringBuilder fileBak = new StringBuilder();
                    // The backup path is the main path with .bak appended, e.g. DpmProfile.xml
                    // becomes DpmProfile.xml.bak.
                    fileBak.Append(this.profileFile).Append(FILEBAK);
                    sr = new StreamReader(fileBak.ToString());
                    allProfiles = (Allprofiles)serializer.Deserialize(sr);
                }
                catch (Exception)
                {
                    logger.WarnFormat("{0} :: GetAllProfiles: Read bak file failed!", pageName);
                    throw;
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Updates the profiles XML.
        /// </summary>
        private void UpdateProfilesXml()
        {
            // Every caller already holds the allProfiles lock. This inner lock also covers
            // GetFullPath, which shares syncRoot.
            lock (syncRoot)
            {
                if (String.IsNullOrEmpty(this.profileFile))
                {
                    return;
                }
                StringBuilder fileBak = new StringBuilder();
                fileBak.Append(this.profileFile).Append(FILEBAK);
                // FileMode.Create truncates any existing .bak before writing. If the file cannot
                // be opened, the exception leaves this method and reaches the provider method that
                // called it.
                Stream fs = new FileStream(fileBak.ToString(), FileMode.Create);
                TextWriter xw = new StreamWriter(fs, Encoding.UTF8);
                bool written = false;
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Allprofiles));
                    // Writes the whole in-memory list, not just the changed entry. Serialization
                    // errors are logged and not rethrown, and the main file is then left as it is.
                    serializer.Serialize(xw, allProfiles);
                    written = true;
                }
                catch
                {
                    logger.WarnFormat("{0} :: UpdateProfilesXml: Create bak file failed!", pageName);
                }
                finally
                {
                    if (xw != null)
                    {
                        // Closing the writer flushes its buffered UTF-8 text into fs. The later
                        // fs.Close then has nothing left to do.
                        xw.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
                if (!written)
                {
                    return;
                }
                try
                {
                    // The main file is replaced only by copying the .bak that was just written.
                    // After a successful call both files hold the same content. A failed copy is
                    // logged, and the main file stays behind the in-memory list until the next
                    // successful write.
                    File.Copy(fileBak.ToString(), this.profileFile, true);
                }
                catch (Exception)
                {
                    logger.WarnFormat("{0} :: UpdateProfilesXml: File copy failed!", pageName);
                }
            }
        }

        /// <summary>
        /// Gets the full path.
        /// </summary>
        /// <param name="strPath">The string path.</param>
        /// <returns>The full path.</returns>
        private static string GetFullPath(string strPath)
        {
            lock (syncRoot)
            {
                if (string.IsNullOrEmpty(strPath))
                {
                    return string.Empty;
                }
                else if (strPath.IndexOf(":") > 0)
                {
                    return strPath;
                }
                else
                {
                    return HttpContext.Current.Server.MapPath(strPath);
                }
            }
        }

        #endregion
    }

    #region class

    /// <summary>
    /// All profiles class 
    /// </summary>
    public class Allprofiles
    {
        /// <summary>
        /// Gets or sets the profiles.
        /// </summary>
        /// <value>The profiles.</value>
        public List<ProfileData> Profiles
        {
            // Root object of the XML document. A new Allprofiles leaves this null, so Initialize
            // assigns an empty list before loading.
            get;
            set;
        }
    }

    /// <summary>
    /// Profile data class 
    /// </summary>
    public class ProfileData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileData"/> class.
        /// </summary>
        public ProfileData()
        {
            //populate the object with empty properties
            this.UniqueID = Guid.NewGuid().ToString();
            // XmlSerializer calls this constructor before applying the file's values, so any
            // element missing from the file keeps these defaults. UniqueID is a fresh GUID string
            // for every new entry.
            this.UserName = String.Empty;
            this.IsAnonymous = false;
            // Both timestamps use UTC, as do the provider's later updates. The inactive-date
            // comparisons therefore compare UTC values with whatever cutoff the caller passes.
            this.LastUpdatedDate = DateTime.UtcNow;
            this.LastActivityDate = DateTime.UtcNow;
            // Always non-null after construction, which is why the provider reads NoticeDialog and
            // DisplayCounts without null checks.
            this.ProfileProperties = new ProfileProperty();
        }

        /// <summary>
        /// Gets or sets the unique ID.
        /// </summary>
        /// <value>The unique ID.</value>
        public string UniqueID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is anonymous.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is anonymous; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnonymous
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the last activity date.
        /// </summary>
        /// <value>The last activity date.</value>
        public DateTime LastActivityDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the last updated date.
        /// </summary>
        /// <value>The last updated date.</value>
        public DateTime LastUpdatedDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the profile properties.
        /// </summary>
        /// <value>The profile properties.</value>
        public ProfileProperty ProfileProperties
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Profile property class 
    /// </summary>
    public class ProfileProperty
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileProperty"/> class.
        /// </summary>
        public ProfileProperty()
        {
            try
            {
                // A missing or empty FCNeedNotice setting gives true. A value that
                // Convert.ToBoolean cannot parse throws into the catch below, which also gives
                // true.
                String notice = ConfigurationManager.AppSettings["FCNeedNotice"];
                if (string.IsNullOrEmpty(notice))
                {
                    this.NoticeDialog = true;
                }
                else
                {
                    this.NoticeDialog = Convert.ToBoolean(notice);
                }
            }
            catch
            {
                this.NoticeDialog = true;
            }
            
            // The page-size choices are kept as one comma-separated string, the same default
            // SetPropertyValues uses.
            this.DisplayCounts = "20, 50, 100";
        }

        /// <summary>
        /// Gets or sets the notice dialog.
        /// </summary>
        /// <value>The notice dialog.</value>
        public bool NoticeDialog
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the display counts.
        /// </summary>
        /// <value>The display counts.</value>
        public string DisplayCounts
        {
            get;
            set;
        }
    }

    #endregion
}
