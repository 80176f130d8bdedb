/*
 * Reads the machine's hardware UUID in lowercase from WMI's Win32_ComputerSystemProduct class.
 */
using System;
using System.Management;
namespace Caltetix.Dpm
{
    public class DpmSystemInfo
    {
        public static string GetMachineUUID()
        {
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_ComputerSystemProduct"))
                using (ManagementObjectCollection moc = mc.GetInstances())
                {
                string strType = string.Empty;
                foreach (ManagementObject mo in moc)
                {
                    strType = mo["UUID"].ToString().ToLower();
                    // Only the first instance is read; with no instances the result is an empty
                    // string.
                    break;
                }
                return strType;
                }
            }
            catch
            { }
            // Any WMI failure ends here and yields the empty GUID text instead of an exception.
            return Guid.Empty.ToString();
        }
    }
}
