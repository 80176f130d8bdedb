/*
 * Shared base for the get, start and stop forward-polling operations. Each subclass hands its
 * command to Execute, which sends it and then turns every received string into a result entry with
 * the "[WebServerIP]" marker replaced by this host's address. All three variants need the Setting
 * permission and the update lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using Caltetix.Dpm.Model;
using Caltetix.Dpm.Command;
using System.Xml.Serialization;

namespace Caltetix.Dpm.Business
{
	abstract class ForwardPollingOperation :Operation
    {
        // Resource(Key)
        private const string Keyword_WebServerIP = "[WebServerIP]";

        // result
        private IList<string> _result = null;


		public ForwardPollingOperation()
		{
			IsRequireUpdatePrivilege = true;
			ExecutePermissions = (int)Permission.Setting;
		}

		/// <summary>
		/// Call this from Do, where ManagerInfo is available; it is copied onto the command before
		/// sending.
		/// </summary>
		protected void Execute(ForwardPollingCommand command)
		{
			command.ManagerInfo = ManagerInfo;
			ProtocolProcessor.SendCommand(command);

            string webServerIP = string.Empty;
            try
            {
                // Prefers the first IPv4 address of the local host name; if there is none, it
                // falls back to the first address of any family, such as an IPv6 one.
                IPHostEntry webServerIPAddress = Dns.GetHostEntry(Dns.GetHostName());
                IPAddress webServerIP_V4 = webServerIPAddress.AddressList.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)
                    ?? webServerIPAddress.AddressList[0];
                webServerIP = webServerIP_V4.ToString();
            }
            catch (Exception e)
            {
                // Any lookup failure, including an empty address list, is logged and leaves
                // webServerIP empty, so markers are then replaced with an empty string instead of
                // failing the operation.
                DpmLog.Error.Error("Failed to get Web Server IP Address.", e);
            }

            // i only numbers entries in the debug log.
            int i = 0;

            DpmLog.Trace.Debug("=== PollingLog Begin ===");
			if (command.RecObjects != null)
			{
                // Taken as an array once so the result list can be sized before filling.
                var sourceStrings = command.RecObjects.ToArray();

                // キャパシティを指定して、初期化しておく
				this._result = new List<string>(sourceStrings.Length);

                foreach (string recObject in sourceStrings)
                {
                    var xmlData = new StringBuilder(recObject);
                    

                    // WebServerIPを置換する
                    xmlData.Replace(Keyword_WebServerIP, webServerIP);

                    string replaceXmlData = xmlData.ToString();                    
                    DpmLog.Trace.DebugFormat("<{0,5}>:{1}", i, replaceXmlData);
                    this._result.Add(replaceXmlData);

					i++;
				}
			}
            else
            {
                // Result is an empty list, not null, when nothing was received.
                this._result = new List<string>();
                DpmLog.Trace.WarnFormat("Receive RecObject is null. : {0}.Execute", GetType().Name);
            }
            DpmLog.Trace.Debug("=== PollingLog End  ===");

		}

		public override object Result
		{
			get
			{
				return this._result;
			}
		}
	}
}
