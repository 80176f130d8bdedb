/*
 * Loads the manager settings file and fills in defaults for any part that comes back null.
 * ReadFile deserializes the file; GetConfigurationInfo then checks the whole object, the manager
 * section, its ID and the environment section in that order, logging a warning for each missing
 * section. A file that cannot be read or parsed gets no defaults: the load ends in an
 * InternalOperationException with the ReadDpmConfig error.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    internal class DpmConfigurationManager
    {
        public static DpmConfiguration GetConfigurationInfo(string path)
        {
            DpmConfiguration config = ReadFile(path);
            if (config == null)
            {
                DpmLog.Error.Warn("Dpm Configuration is null.");
                config = new DpmConfiguration();
                config.DpmManager = CreateDefaultManagerInfo();
                config.Environment = CreateDefaultEnvironmentInfo();
            }
            // Must come before the ID check, which dereferences DpmManager.
            if (config.DpmManager == null)
            {
                DpmLog.Error.Warn("Dpm manager info is null.");
                config.DpmManager = CreateDefaultManagerInfo();
            }
            // Only the ID is replaced here; the other manager fields keep what the file gave.
            if (string.IsNullOrEmpty(config.DpmManager.ID))
            {
                config.DpmManager.ID = GetNewManagerId();
            }
            if (config.Environment == null)
            {
                DpmLog.Error.Warn("Dpm envionment info is null.");
                config.Environment = CreateDefaultEnvironmentInfo();
            }
            return config;
        }

        /// <summary>
        /// Builds a new object on every call, so callers never share one default instance.
        /// </summary>
        private static ManagerInfo CreateDefaultManagerInfo()
        {
            return new ManagerInfo()
            {
                ID = "00000001",
                DpmType = DpmKind.Local,
                DpmOSType = DpmOSKind.Windows,
                IP = "127.0.0.1",
                Name = "DeploymentManager(Windows/Linux)",
                Port = 26500,
                TimeOut = 20 * 60
            };
        }

        /// <summary>
        /// 15 * 60 = 900 equals the upper clamp bound of UpdateInterval, so the value is kept as
        /// is.
        /// </summary>
        private static EnvironmentInfo CreateDefaultEnvironmentInfo()
        {
            return new EnvironmentInfo()
            {
                Update = true,
                UpdateInterval = 15 * 60
            };
        }

        /// <summary>
        /// Always returns the same ID as the default manager.
        /// </summary>
        private static string GetNewManagerId()
        {
            return "00000001";
        }

        private static DpmConfiguration ReadFile(string path)
        {
            XmlTextReader xmlTextReader = null;
            try
            {
                xmlTextReader = new XmlTextReader(path);
                // DTDs are rejected and no resolver is set, so no external content is fetched
                // while parsing.
                xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlTextReader.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(DpmConfiguration));
                return (DpmConfiguration)serializer.Deserialize(xmlTextReader);
            }
            catch (Exception e)
            {
                DpmLog.Error.Error("Failed to read configuration file", e);
                // Any failure, including a missing file, is logged and rethrown wrapped, so a
                // failed read never reaches GetConfigurationInfo as a null.
                throw new InternalOperationException(OperationError.ReadDpmConfig, e);
            }
            finally
            {
                // Closes the reader on both the success and the failure path.
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                }
            }
        }
    }
}
