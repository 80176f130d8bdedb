/*
 * Loads LDAP sign-in settings for the console from an XML file and always hands back a usable
 * configuration. ReadFile deserializes the file into an LdapConfig and returns null when the file
 * is absent or reading fails for any reason. GetConfigurationInfo then replaces that null with
 * built-in defaults that leave LDAP disabled. The two dictionary properties only pass through the
 * shared logged-on-user and account tables held by DataManager.Data.
 */
using Caltetix.Dpm.Model;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
namespace Caltetix.Dpm
{
    public class DpmLdapManager
    {
        /// <summary>
        /// Callers never get null back: a missing or unreadable file yields a configuration whose
        /// LdapManager comes from CreateDefaultManagerInfo.
        /// </summary>
        public DpmLadpConfiguration GetConfigurationInfo(string path)
        {
            DpmLadpConfiguration configuration = ReadFile(path);
            if (configuration == null)
            {
                DpmLog.Error.Warn ("Dpm Configuration is null.");
                configuration = new DpmLadpConfiguration ();
                configuration.LdapManager = CreateDefaultManagerInfo ();
            }
            return configuration;
        }
        private LdapConfig CreateDefaultManagerInfo()
        {
            // The nested initializers have no "new", so they set properties on the LDAP, General
            // and Connection objects that LdapConfig's constructor must already have created. If
            // any of them were null, this line would throw a NullReferenceException.
            LdapConfig configuration = new LdapConfig{
                LDAP =
                {
                    General =
                    {
                        Enable = false,
                        AccountAuthentication = 1
                    },
                    Connection =
                    {
                        LDAPType = "1",
                        Port = "389",
                        Host = "127.0.0.1",
                        UserDnPattern = "uid={0},dc=ssc,dc=local"
                    }
                }
            };
            return configuration;
        }
        private DpmLadpConfiguration ReadFile(string path)
        {
            XmlTextReader reader = null;
            DpmLadpConfiguration configuration=new DpmLadpConfiguration();
            try
            {
                if (!System.IO.File.Exists (path))
                {
                    return null;
                }
                reader = new XmlTextReader (path);
                // With no resolver, the reader does not fetch external DTDs or entities named in
                // the file.
                reader.XmlResolver = null;
                XmlSerializer serial = new XmlSerializer (typeof(LdapConfig));
                configuration.LdapManager = (LdapConfig)serial.Deserialize (reader);
                // Any LDAPType other than "0" or "1" forces Enable to false, so an unknown type
                // value leaves LDAP sign-in switched off.
                if (configuration.LdapManager.LDAP.Connection.LDAPType!="1"
                    && configuration.LdapManager.LDAP.Connection.LDAPType!="0")
                {
                    configuration.LdapManager.LDAP.General.Enable = false;
                }
            }
            catch (Exception ex)
            {
               // This also catches a file whose LDAP or Connection element is missing, which makes
               // the checks above throw; the caller then falls back to the defaults.
               DpmLog.Error.Error ("Failed to read Ldap configuration file", ex);
               configuration = null;
            }
            finally
            {
                if (reader!=null)
                {
                    reader.Close ();
                }
            }
            return configuration;
        }
        public IDictionary<string, ILogOnUserInfo> LogOnUser
        {
            get
            {
                return DataManager.Data.LogOnUser;
            }
        }
        public IDictionary<string, IAccountInfo> Account {
            get
            {
                return DataManager.Data.Account;
            }
        }

    }
}
