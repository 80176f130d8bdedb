/*
 * Carries a logon hand-off between an SSC site and a DPM site, with both sides' steps in one
 * shared instance. The SSC side records the session ID and a UTC tick stamp in a Hashtable in
 * application state. It then sends DPM a URL holding "url$_$session$_$ticks", RSA-encrypted with
 * the public key. DPM decrypts that with the private key, checks the URL and stamp, and redirects
 * back to the SSC URL with "session$_$ticks" Rijndael-encrypted. SSC must have issued the request
 * for that session first; it matches the pair against its table and returns an RSA-encrypted OK or
 * NG, which DPM's AllowToLogon tests.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using System.Collections;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Timers;

namespace SSCToDPM
{
    public class SSCToDPMManager
    {
        /// <summary>
        /// The private constructor leaves Instance as the only object, so every request shares its
        /// keys and encoding.
        /// </summary>
        public static readonly SSCToDPMManager Instance = new SSCToDPMManager();

        private SSCToDPMManager()
        { }

        /// <summary>
        /// Lifetime of a pending hand-off: 60 s gives the 60000 ms timer in
        /// GetSSCRequestLogonDPMUrl and the 600,000,000-tick limit in DeleteLogonDPMSessionID.
        /// </summary>
        private const int invalidSeconds = 60;
        private const string resultOK = "OK";
        private const string resultNG = "NG";

        /// <summary>
        /// Application-state key of the Hashtable that maps a session ID to the tick string of that
        /// session's latest request.
        /// </summary>
        private const string appLogonDPMKey = "LogonDPMRequest";

        /// <summary>
        /// Used only by RSADecryptString on the DPM side, while the public key below is used by
        /// RSAEncryptString, so the SSC side encrypts and the DPM side decrypts.
        /// </summary>
        private const string rsaPrivateKey = "RSA_PRIVATE_KEY_XML_PLACEHOLDER";
        private const string rsaPublicKey = "RSA_PUBLIC_KEY_XML_PLACEHOLDER";

        // The SSC and DPM sides share the Rijndael IV and key as Base64 appSettings; without them
        // the Rijndael steps give "" and the hand-off answers NG.
        private byte[] rijndaelIV = Convert.FromBase64String(ConfigurationManager.AppSettings["SSCToDPM.RijndaelIV"] ?? string.Empty);
        private byte[] rijndaelKey = Convert.FromBase64String(ConfigurationManager.AppSettings["SSCToDPM.RijndaelKey"] ?? string.Empty);

        private Encoding stringEncoding = Encoding.UTF8;

        public string GetSSCRequestLogonDPMUrl(string dpmCertificationUrl, string sscCertificationUrl)
        {
            // Without application or session state there is nowhere to record the request, so the
            // method throws instead of returning a URL.
            if ((HttpContext.Current != null) && (HttpContext.Current.Application != null) && (HttpContext.Current.Session != null))
            {
                // The lock covers creating or replacing the table and writing the entry, so
                // concurrent requests do not write the Hashtable at the same time.
                HttpContext.Current.Application.Lock();
                if (HttpContext.Current.Application[appLogonDPMKey] == null)
                {
                    HttpContext.Current.Application.Add(appLogonDPMKey, new Hashtable());
                }
                if (!(HttpContext.Current.Application[appLogonDPMKey] is Hashtable))
                {
                    HttpContext.Current.Application[appLogonDPMKey] = new Hashtable();
                }

                string sessionID = HttpContext.Current.Session.SessionID;
                // UTC ticks as a decimal string serve both as this request's stamp and as the
                // value DPM must echo back; a stamp of 12345 must come back as exactly 12345.
                string beginSendTimeTicks = DateTime.Now.ToUniversalTime().Ticks.ToString();

                Hashtable appLogonDPMData = HttpContext.Current.Application[appLogonDPMKey] as Hashtable;
                // Overwriting keeps only the latest request per session, so an answer carrying an
                // earlier stamp no longer matches.
                if (appLogonDPMData.Contains(sessionID))
                {
                    appLogonDPMData[sessionID] = beginSendTimeTicks;
                }
                else
                {
                    appLogonDPMData.Add(sessionID, beginSendTimeTicks);
                }
                HttpContext.Current.Application.UnLock();

                // The application object is captured here because the timer fires on a pool
                // thread, where HttpContext.Current is null.
                HttpApplicationState application = HttpContext.Current.Application;
                // After 60 s the entry is removed, but only if it still holds this stamp.
                SetTimeOut(invalidSeconds * 1000, delegate { AutoDeleteLogonDPMSessionID(application, sessionID, beginSendTimeTicks); });

                SSCDPMData dpmData = new SSCDPMData(sscCertificationUrl, sessionID, beginSendTimeTicks);
                string sendDPMData = dpmData.GetSendToDPMString();
                // RSA with PKCS#1 v1.5 padding limits the UTF-8 payload to the key size in bytes
                // minus 11, which bounds the length of sscCertificationUrl.
                string encryptedString = RSAEncryptString(sendDPMData);

                string urlFormat = "{0}?logonfromssc={1}";
                return string.Format(urlFormat, dpmCertificationUrl, encryptedString);
            }
            else
            {
                throw new Exception("Application or Session is null.");
            }
        }

        /// <summary>
        /// A failed decryption yields an SSCDPMData with an empty session ID, which is normally
        /// absent from the table, so the result stays false.
        /// </summary>
        private bool IsValidUser(string responseStringFromDPM)
        {
            bool valedateResult = false;

            if ((HttpContext.Current != null) && (HttpContext.Current.Application != null) && (HttpContext.Current.Application[appLogonDPMKey] is Hashtable))
            {
                Hashtable appLogonDPMData = HttpContext.Current.Application[appLogonDPMKey] as Hashtable;

                SSCDPMData dpmData = new SSCDPMData(RijndaelDecryptString(responseStringFromDPM), false);
                if (appLogonDPMData.Contains(dpmData.SessionID))
                {
                    bool deleteApplicationData = false;
                    string beginSendTimeFromSession = appLogonDPMData[dpmData.SessionID] as string;
                    // Stored 100 and received 100 match and remove the entry; stored 200 and
                    // received 100 is an answer to an earlier request and leaves the newer one
                    // pending.
                    valedateResult = dpmData.IsEqualsBeginSendTime(beginSendTimeFromSession, ref deleteApplicationData);
                    if (deleteApplicationData)
                    {
                        DeleteLogonDPMSessionID(dpmData.SessionID, false);
                    }
                }
            }

            return valedateResult;
        }
        public string GetSSCCertificationResultString(string responseStringFromDPM)
        {
            // Both outcomes are RSA-encrypted, so the DPM side reads the answer only after
            // decrypting it with the private key in AllowToLogon.
            string resultString = IsValidUser(responseStringFromDPM) ? resultOK : resultNG;
            return RSAEncryptString(resultString);
        }

        /// <summary>
        /// Removes the current session's pending entry at once, with no age check.
        /// </summary>
        public void DeleteLogonDPMSessionID()
        {
            DeleteLogonDPMSessionID(null, false);
        }

        #region Private Functions/Classes

        #region RSA/Rijndael変換
        /// <summary>
        /// The output is URL-token encoded (Base64 with URL-safe characters and a trailing
        /// pad-count digit), so it can go straight into a query string; RSADecryptString reverses
        /// it with UrlTokenDecode.
        /// </summary>
        private string RSAEncryptString(string originalString)
        {
            byte[] originalData = stringEncoding.GetBytes(originalString);

            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();
            rsaProvider.FromXmlString(rsaPublicKey);
            byte[] encryptedData = rsaProvider.Encrypt(originalData, false);

            return HttpServerUtility.UrlTokenEncode(encryptedData);
        }

        /// <summary>
        /// Any failure, such as bad Base64, a wrong key or bad padding, is swallowed and yields an
        /// empty string, which IsValidUser then treats as a failed check.
        /// </summary>
        private string RijndaelDecryptString(string encryptString)
        {
            string decryptResult = string.Empty;
            try
            {
                byte[] encryptedData = Convert.FromBase64String(encryptString);

                // Rijndael.Create uses its default block size, mode and padding, which must match
                // those in RijndaelEncryptString for the round trip to work.
                Rijndael rijndael = Rijndael.Create();
                ICryptoTransform decryptor = rijndael.CreateDecryptor(rijndaelKey, rijndaelIV);
                byte[] decrypredData = decryptor.TransformFinalBlock(encryptedData, 0, encryptedData.Length);

                decryptResult = stringEncoding.GetString(decrypredData);
            }
            catch { }

            return decryptResult;
        }
        #endregion

        #region SetTimeOut
        /// <summary>
        /// Runs action once, after interval milliseconds, on a timer thread rather than the request
        /// thread.
        /// </summary>
        private void SetTimeOut(double interval, Action action)
        {
            Timer timer = new Timer(interval);
            timer.Enabled = true;
            // With AutoReset false the timer fires once; the handler closes and disposes it before
            // running the action.
            timer.AutoReset = false;
            timer.Elapsed += delegate(object sender, ElapsedEventArgs e)
            {
                timer.Close();
                timer.Dispose();
                action();
            };
        }
        #endregion

        #region Delete
        /// <summary>
        /// Compares the stored stamp with the one captured when the timer was set, so an earlier
        /// request's timer leaves a later one alone: with requests stamped 100 and then 200, the
        /// first timer finds 200 and keeps it.
        /// </summary>
        private void AutoDeleteLogonDPMSessionID(HttpApplicationState application, string sessionID, string beginSendTimeTicks)
        {
            // Locks the captured application state, since this thread has no HttpContext; finally
            // releases the lock even if the lookup throws.
            application.Lock();
            try
            {
                Hashtable appLogonDPMData = application[appLogonDPMKey] as Hashtable;
                if ((appLogonDPMData != null) && appLogonDPMData.Contains(sessionID) && (appLogonDPMData[sessionID] as string == beginSendTimeTicks))
                {
                    appLogonDPMData.Remove(sessionID);
                }
            }
            finally
            {
                application.UnLock();
            }
        }

        /// <summary>
        /// A null sessionID means the current session. With compareWithNow false the entry is
        /// removed; with true it is removed only when its stamp is unparsable or more than 60 s
        /// old, e.g. a stamp of 0 against a current value of 700,000,000 ticks.
        /// </summary>
        private void DeleteLogonDPMSessionID(string sessionID, bool compareWithNow)
        {
            if ((HttpContext.Current != null) && (HttpContext.Current.Application != null) && (HttpContext.Current.Session != null))
            {
                sessionID = (sessionID == null) ? HttpContext.Current.Session.SessionID : sessionID;

                HttpContext.Current.Application.Lock();
                try
                {
                if (HttpContext.Current.Application[appLogonDPMKey] is Hashtable)
                {
                    Hashtable appLogonDPMData = HttpContext.Current.Application[appLogonDPMKey] as Hashtable;
                    if (appLogonDPMData.Contains(sessionID))
                    {
                        if (compareWithNow)
                        {
                            long beginSendTimeTicks = 0;
                            if (!long.TryParse(appLogonDPMData[sessionID] as string, out beginSendTimeTicks))
                            {
                                appLogonDPMData.Remove(sessionID);
                                // This return still runs the finally block, so application state
                                // is unlocked.
                                return;
                            }

                            DateTime now = DateTime.Now;
                            if ((now.ToUniversalTime().Ticks - beginSendTimeTicks) > (invalidSeconds * TimeSpan.TicksPerSecond))
                            {
                                appLogonDPMData.Remove(sessionID);
                                return;
                            }
                        }
                        else
                        {
                            appLogonDPMData.Remove(sessionID);
                        }
                    }
                }
                }
                finally
                {
                    HttpContext.Current.Application.UnLock();
                }
            }
        }
        #endregion

        #endregion

        #region DPMから戻されるString

        /// <summary>
        /// DPM side: an empty result means the request failed decryption or a check; otherwise it
        /// is the SSC URL carrying the Rijndael-encrypted session ID and stamp.
        /// </summary>
        public string GetDPMResponseSSCUrl(string encryptString)
        {
            string sendToSSCString = RSADecryptString(encryptString);
            SSCDPMData recievedData = new SSCDPMData(sendToSSCString, true);

            // The SSC URL must be http, with a host of letters, digits, dots or colons, at most
            // one extra path segment, and ending in Common/DPM/Certification.aspx; the stamp must
            // be all digits. A failed RSA decryption leaves both fields empty, so both tests fail.
            Regex sscUrlPattern = new Regex(@"^http://[a-zA-Z0-9:.]+/([^/]+/)?Common/DPM/Certification\.aspx$");
            Regex seedPattern = new Regex(@"^\d+$");
            if (!sscUrlPattern.IsMatch(recievedData.SSCUrl) || !seedPattern.IsMatch(recievedData.BeginSendTimeTickets))
            {
                return string.Empty;
            }

            string encryptedSendToSSCString = RijndaelEncryptString(recievedData.GetSendToSSCString());
            string urlFormat = "{0}?responsefromdpm={1}";
            return string.Format(urlFormat, recievedData.SSCUrl, encryptedSendToSSCString);
        }

        /// <summary>
        /// DPM side: true only when the SSC's answer decrypts to exactly OK; an answer that cannot
        /// be decrypted becomes an empty string and gives false.
        /// </summary>
        public bool AllowToLogon(string result)
        {
            return (resultOK == RSADecryptString(result));
        }

        /// <summary>
        /// Reverses RSAEncryptString with UrlTokenDecode, then decrypts with the private key and
        /// the same padding; any failure returns an empty string.
        /// </summary>
        private string RSADecryptString(string encryptString)
        {
            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();
            rsaProvider.FromXmlString(rsaPrivateKey);
            string decryptResult = string.Empty;
            try
            {
                byte[] encryptedData = HttpServerUtility.UrlTokenDecode(encryptString);
                byte[] decrypredData = rsaProvider.Decrypt(encryptedData, false);

                decryptResult = stringEncoding.GetString(decrypredData);
            }
            catch
            {
                return string.Empty;
            }

            return decryptResult;
        }

        private string RijndaelEncryptString(string originalString)
        {
            string encryptionResult = string.Empty;
            try
            {
                Rijndael rijndael = Rijndael.Create();
                ICryptoTransform encryptor = rijndael.CreateEncryptor(rijndaelKey, rijndaelIV);

                byte[] normalData = stringEncoding.GetBytes(originalString);
                byte[] encryptedData = encryptor.TransformFinalBlock(normalData, 0, normalData.Length);

                // Plus signs are escaped because the result goes unencoded into a query string,
                // where + would read back as a space and break Convert.FromBase64String in
                // RijndaelDecryptString.
                encryptionResult = Convert.ToBase64String(encryptedData).Replace("+", "%2B");
            }
            catch { }

            return encryptionResult;
        }
        #endregion

        #region Private Data Class

        /// <summary>
        /// Holds the three fields of a hand-off message and converts them to and from strings
        /// joined by "$_$".
        /// </summary>
        private class SSCDPMData
        {
            private const string splitor = "$_$";

            private string sscUrl = string.Empty;
            private string sessionID = string.Empty;
            private string beginSendTimeTicks = string.Empty;

            /// <summary>
            /// The doubled braces make these "{0}$_${1}$_${2}" and "{0}$_${1}", so a request with
            /// session abc and stamp 12345 becomes url$_$abc$_$12345.
            /// </summary>
            private string sendToDPMDataFormat = string.Format("{{0}}{0}{{1}}{0}{{2}}", splitor);
            private string sendToSSCDataFormat = string.Format("{{0}}{0}{{1}}", splitor);
            #region public Property
            public string SSCUrl
            {
                get { return this.sscUrl; }
                set { this.sscUrl = value; }
            }
            public string SessionID
            {
                get { return this.sessionID; }
                set { this.sessionID = value; }
            }
            public string BeginSendTimeTickets
            {
                get { return this.beginSendTimeTicks; }
                set { this.beginSendTimeTicks = value; }
            }
            #endregion

            public SSCDPMData(string sscUrl, string sessionID, string dateTimeTicks)
            {
                this.sscUrl = sscUrl;
                this.sessionID = sessionID;
                this.beginSendTimeTicks = dateTimeTicks;
            }

            /// <summary>
            /// Parses either message form: three parts for the SSC-to-DPM request, two for DPM's
            /// answer. Null, empty or a wrong part count leaves every field empty instead of
            /// throwing.
            /// </summary>
            public SSCDPMData(string sendString, bool isSSCToDPM)
            {
                if (!string.IsNullOrEmpty(sendString))
                {
                    string[] resultArray = sendString.Split(new string[] { splitor }, StringSplitOptions.None);
                    if (isSSCToDPM && (resultArray.Length == 3))
                    {
                        this.sscUrl = resultArray[0];
                        this.sessionID = resultArray[1];
                        this.beginSendTimeTicks = resultArray[2];
                    }
                    else if (!isSSCToDPM && (resultArray.Length == 2))
                    {
                        this.sessionID = resultArray[0];
                        this.beginSendTimeTicks = resultArray[1];
                    }
                }
            }

            public string GetSendToDPMString()
            {
                return string.Format(this.sendToDPMDataFormat, this.sscUrl, this.sessionID, this.beginSendTimeTicks);
            }

            public string GetSendToSSCString()
            {
                return string.Format(this.sendToSSCDataFormat, this.sessionID, this.beginSendTimeTicks);
            }

            /// <summary>
            /// Compares the stored stamp (addTimeTicksString) with the received one.
            /// deleteFromApplication is set when either stamp is unparsable or the stored one is
            /// not newer, and left unchanged otherwise; e.g. stored 100 and received 200 return
            /// false and ask for deletion.
            /// </summary>
            public bool IsEqualsBeginSendTime(string addTimeTicksString, ref bool deleteFromApplication)
            {
                long addSessionTimeTicks = 0;
                long sendTimeTicks = 0;
                if (!long.TryParse(addTimeTicksString, out addSessionTimeTicks) || !long.TryParse(this.beginSendTimeTicks, out sendTimeTicks))
                {
                    deleteFromApplication = true;
                    return false;
                }

                if (addSessionTimeTicks <= sendTimeTicks)
                {
                    deleteFromApplication = true;
                }

                return addSessionTimeTicks == sendTimeTicks;
            }
        }
        #endregion
    }
}
