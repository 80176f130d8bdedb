/*
 * Holds the connection settings for one management server, read from the ManagerInfo element of
 * the settings file or built as defaults by DpmConfigurationManager. With no XML attributes on its
 * properties, XmlSerializer maps each public read/write property to an element of the same name,
 * and enum values by member name. The accessors store and return values without checks, so any
 * validation happens in the code that fills or uses them.
 */
using System;
using Caltetix.Dpm.Model;

namespace Caltetix.Dpm
{
    [Serializable]
    public class ManagerInfo : IDpmManagerInfo
    {
        /// <summary>
        /// A null or empty ID is replaced by DpmConfigurationManager when the file is loaded.
        /// </summary>
        private string _id;
        private DpmKind _dpmType;
        private DpmOSKind _dpmOSType;
        private string _name;
        private string _ip;
        /// <summary>
        /// No range check is made; the default configuration uses 26500.
        /// </summary>
        private int _port;
        private string _user;
        private string _password;
        /// <summary>
        /// Stored as given; the default configuration sets 20 * 60 = 1200.
        /// </summary>
        private int _timeout;

        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public DpmKind DpmType
        {
            get
            {
                return _dpmType;
            }
            set
            {
                _dpmType = value;
            }
        }

        public DpmOSKind DpmOSType
        {
            get
            {
                return _dpmOSType;
            }
            set
            {
                _dpmOSType = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string IP
        {
            get
            {
                return _ip;
            }
            set
            {
                _ip = value;
            }
        }

        public int Port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
            }
        }

        public string User
        {
            get
            {
                return _user;
            }
            set
            {
                _user = value;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        public int TimeOut
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }
    }
}
