/*
 * Carries the file locations that CustomConfigManager reads: the settings file it queries and
 * appends to, and the object-validator, page-validator and menu definition files it deserializes.
 * Every path starts as an empty string, so the manager has no files to read until
 * SetConfigFilePath supplies a filled-in instance. The manager keeps that instance by reference,
 * not as a copy.
 */
namespace WebConsole.Common.Util
{
    public class ConfigFilePath
    {
        private string customConfigFilePath = string.Empty;
        private string objectValidatorConfigFilePath = string.Empty;
        private string pageValidatorConfigFilePath = string.Empty;
        private string menuConfigFilePath = string.Empty;
        private string ldapConfigFilePath = string.Empty;

        public string CustomConfigFilePath
        {
            get { return customConfigFilePath; }
            set { customConfigFilePath = value; }
        }

        public string ObjectValidatorConfigFilePath
        {
            get { return objectValidatorConfigFilePath; }
            set { objectValidatorConfigFilePath = value; }
        }

        public string PageValidatorConfigFilePath
        {
            get { return pageValidatorConfigFilePath; }
            set { pageValidatorConfigFilePath = value; }
        }

        public string MenuConfigFilePath
        {
            get { return menuConfigFilePath; }
            set { menuConfigFilePath = value; }
        }

        public string LdapConfigFilePath
        {
            get { return ldapConfigFilePath; }
            set { ldapConfigFilePath = value; }
        }
    }
}
