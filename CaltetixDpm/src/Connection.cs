/*
 * Serializable holder for the LDAP connection settings that ReadFile fills from XML. Every value,
 * the port included, is kept as a string, so nothing here checks whether a port or host is valid.
 * LDAPType is later compared with the literal strings "0" and "1".
 */
using System;
namespace Caltetix.Dpm
{
    [Serializable]
    public class Connection
    {
        private string ldaptype;
        private string host;
        private string userdnpattern;
        private string port;

        public string LDAPType
        {
            get
            {
                return ldaptype;
            }
            set
            {
                ldaptype = value;
            }
        }

        public string Host
        {
            get
            {
                return host;
            }
            set
            {
                host = value;
            }
        }

        public string UserDnPattern
        {
            get
            {
                return userdnpattern;
            }
            set
            {
                userdnpattern = value;
            }
        }

        public string Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
            }
        }
    }
}
