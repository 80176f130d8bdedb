/*
 * One user logged on to the console: account id, client IP, logon time, session object, user
 * name and password, whether LDAP authenticated the user, and the user's authority.
 */
using System;

namespace Caltetix.Dpm.Model
{
    /// <summary>
    /// Logged-on user
    /// </summary>
    public class LogOnUserInfo : ILogOnUserInfo
    {
        private string iD;
        private string logOnIP;
        private DateTime logOnTime;
        private object session;
        private string userName;
        private bool isLdap;
        private string userPwd;
        private Authoritykind authority;

        /// <summary>
        /// Constructor
        /// </summary>
        public LogOnUserInfo()
        {
            this.iD = "";
            this.logOnIP = "";
            this.logOnTime = DateTime.Now;
            this.session = null;
            this.userName = "";
            this.isLdap = false;
            this.userPwd = "";
            this.authority = Authoritykind.Unknown;
        }

        /// <summary>
        /// Account id (the ID of the account that logged on)
        /// </summary>
        public string ID
        {
            get { return this.iD; }
            set { this.iD = value; }
        }

        /// <summary>
        /// Client IP
        /// </summary>
        public string LogOnIP
        {
            get { return this.logOnIP; }
            set { this.logOnIP = value; }
        }

        /// <summary>
        /// Logon time
        /// </summary>
        public DateTime LogOnTime
        {
            get { return this.logOnTime; }
            set { this.logOnTime = value; }
        }

        /// <summary>
        /// Session
        /// </summary>
        public object Session
        {
            get { return this.session; }
            set { this.session = value; }
        }

        /// <summary>
        /// User name
        /// </summary>
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        /// <summary>
        /// Authenticated by LDAP
        /// </summary>
        public bool IsLdap
        {
            get { return this.isLdap; }
            set { this.isLdap = value; }
        }

        /// <summary>
        /// Password
        /// </summary>
        public string UserPwd
        {
            get { return this.userPwd; }
            set { this.userPwd = value; }
        }

        /// <summary>
        /// Authority
        /// </summary>
        public Authoritykind Authority
        {
            get { return this.authority; }
            set { this.authority = value; }
        }
    }
}
