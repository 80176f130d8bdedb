/*
 * Keeps one cached Connection per server IP address in a static Hashtable, but only for servers
 * whose DpmType is WLBLADE. GetConnection hands back the cached entry while it reports Connected,
 * and otherwise terminates it and opens a new socket in its place. CloseConnection sends a
 * disconnect if the connection is still logged in, closes the socket, and drops the entry. The
 * tables are shared static state with no locking.
 */
using System.Collections.Generic;
using System.Collections;

using Caltetix.Dpm.Communication;
using Caltetix.Dpm.Model;
using log4net;
namespace Caltetix.Dpm.Communication
{
    /// <summary>ConnectionManager class for singleton pattern</summary>
    public sealed class ConnectionManager
    {

        public static Hashtable WL_ConnectionHashTable = new Hashtable();

        public static Hashtable HPUX_ConnectionHashTable = new Hashtable();
        /// <summary>
        /// The private constructor stops instances being made, since every member is static.
        /// </summary>
        ConnectionManager() { }
        /// <summary>call this method for get connection handle to DPM-Server</summary>
        /// <param name="mgeinfo">DPM-Server's infomation</param>
        /// <returns>Connection to DPM-Server</returns>
        /// <exception cref="InternalOperationException">DPM-Server's infomation is null</exception>
        public static IConnection GetConnection(IDpmManagerInfo mgeinfo)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            IConnection conn = null;
            if (mgeinfo == null)
            {
                DpmLog.Trace.Warn(ResourceMessages.GetMessageFromResource(ResourceMessages.IDPMMANAGERINFO_NULL));
                InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_INVALIDPARAMETER);
                DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Error.Message);
                throw exception;
            }
            ConnectionParam parameter;
            // Any other DpmType skips this block, so the method returns null.
            if (mgeinfo.DpmType == DpmKind.WLBLADE) {
                conn = (Connection)WL_ConnectionHashTable[mgeinfo.IP];
                // Connected turns true only after SDConnect succeeds. A newly built Connection has
                // an open socket but is not yet Connected, so the caller must call SDConnect.
                // Otherwise the next call here replaces it.
                if (conn == null || !conn.Connected)
                {
                    if (conn != null)
                    {
                        // The stale entry's socket is closed before the entry is overwritten. If
                        // the constructor below throws, the terminated entry stays in the table.
                        conn.Terminate();
                    }
                    parameter = new ConnectionParam(mgeinfo);
                    conn = new Connection(parameter);
                    WL_ConnectionHashTable[mgeinfo.IP] = conn;
                }
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
            return conn;
        }

        

        /// <summary>call this method for close connection</summary>
        /// <param name="mgeinfo">DPM-Server's infomation</param>
        /// <exception cref="InternalOperationException">DPM-Server's infomation is null</exception>
        public static void CloseConnection(IDpmManagerInfo mgeinfo)
        {
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.ENTER));
            if (mgeinfo == null)
            {
                DpmLog.Trace.Warn(ResourceMessages.GetMessageFromResource(ResourceMessages.IDPMMANAGERINFO_NULL));
                InternalOperationException exception = new InternalOperationException(DpmWebErrorCode.ERR_INVALIDPARAMETER);
                DpmLog.Trace.Warn(exception.Error.ErrorCode.ToString() + ResourceMessages.SPLITCOLON + exception.Error.Message);
                throw exception;
            }
            IConnection conn = null;
            if (mgeinfo.DpmType == DpmKind.WLBLADE) {
                conn = (Connection)WL_ConnectionHashTable[mgeinfo.IP];
                if (conn != null) {
                    // Failures from SDDisconnect are swallowed, and Terminate in finally still
                    // closes the socket.
                    try
                    {
                        if (conn.Connected)
                        {
                            conn.SDDisconnect();
                        }
                    }
                    catch { }
                    finally
                    {
                        conn.Terminate();
                    }
                }
                // Runs even when no entry exists, because Hashtable.Remove ignores a missing key.
                WL_ConnectionHashTable.Remove(mgeinfo.IP);
            }
            DpmLog.Trace.Debug(ResourceMessages.GetMessageFromResource(ResourceMessages.LEAVE));
        }
    }
}
