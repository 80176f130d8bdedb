/*
 * Stand-in for System.ServiceProcess.ServiceController (the Windows service control manager)
 * on Linux, where Mono's ServiceController throws NotImplementedException. Only the members
 * DPMEnvCheck calls are here. The services and their states come from a plain text file named
 * by the environment variable SERVICECONTROLLER_STATE_FILE (default: services.list next to the
 * program), one service a line:
 *     ServiceName|Display Name|Running
 * where the state is a ServiceControllerStatus name; empty lines and lines starting with # are
 * skipped. The file is read on every query, so a change shows in the next query.
 */
using System.Collections.Generic;
using System.IO;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController
    {
        private readonly string name;

        public ServiceController(string name)
        {
            // The service control manager refuses an empty name or one with a slash.
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(new[] { '/', '\\' }) >= 0)
            {
                throw new ArgumentException("Invalid value '" + name + "' for parameter 'name'.");
            }
            this.name = name;
        }

        private ServiceController(string[] entry)
        {
            name = entry[0];
        }

        public static ServiceController[] GetServices()
        {
            List<ServiceController> list = new List<ServiceController>();
            foreach (string[] entry in ReadServices())
            {
                list.Add(new ServiceController(entry));
            }
            return list.ToArray();
        }

        public string ServiceName
        {
            get { return Find()[0]; }
        }

        public string DisplayName
        {
            get { return Find()[1]; }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                string state = Find()[2];
                ServiceControllerStatus status;
                if (!Enum.TryParse(state, true, out status) || !Enum.IsDefined(typeof(ServiceControllerStatus), status))
                {
                    throw new InvalidOperationException("Service " + name + " has the unknown state '" + state + "'.");
                }
                return status;
            }
        }

        // A service is found by its service name or its display name, in any case.
        private string[] Find()
        {
            foreach (string[] entry in ReadServices())
            {
                if (string.Equals(entry[0], name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(entry[1], name, StringComparison.OrdinalIgnoreCase))
                {
                    return entry;
                }
            }
            throw new InvalidOperationException("Service " + name + " was not found on computer '.'.");
        }

        private static List<string[]> ReadServices()
        {
            string path = Environment.GetEnvironmentVariable("SERVICECONTROLLER_STATE_FILE");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "services.list");
            }
            if (!File.Exists(path))
            {
                throw new InvalidOperationException("Cannot open Service Control Manager on computer '.' (" + path + " not found).");
            }
            List<string[]> services = new List<string[]>();
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] fields = line.Split('|');
                if (fields.Length != 3)
                {
                    continue;
                }
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i] = fields[i].Trim();
                }
                services.Add(fields);
            }
            return services;
        }
    }
}
