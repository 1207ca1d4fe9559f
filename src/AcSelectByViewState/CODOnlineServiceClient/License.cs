/*
 * Asks the online service, through Connector.Call, whether this machine may run the tool and which
 * licence it holds, and shows the answer in AutoCAD alert dialogs. The machine is identified by
 * its WMI product UUID, or by its name when that lookup yields nothing. A failed service call
 * makes Connector.Call return false or null, so it counts as unlicensed or as no licence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

using Autodesk.AutoCAD.ApplicationServices;

using AcSelectByViewState.ToolMain;

namespace AcSelectByViewState.CODOnlineServiceClient
{
    /// <summary>
    /// Lizenzprüfung über den Onlinedienst für diesen Rechner. Das Tool speichert keinen Lizenzschlüssel.
    /// </summary>
    public static class License
    {
        public static bool isLicensed()
        {
            return Connector.Call(cl => cl.isExecutable(MachineId(), Environment.MachineName, Environment.UserDomainName, Environment.OSVersion.ToString(), ""), false);
        }

        public static void showLicenseInfo(string _toolName)
        {
            Dictionary<string, string> _info = Connector.Call(cl => cl.getLicenseInfoByMachineId(MachineId(), _toolName, AutoCADversion.Version), null);
            if (_info == null || _info.Count == 0)
                Application.ShowAlertDialog("Für " + _toolName + " ist auf diesem Rechner keine Lizenz vorhanden.");
            else
                Application.ShowAlertDialog(string.Join("\n", _info.Select(_e => _e.Key + ": " + _e.Value)));
        }

        public static void showLicenseError(string _toolName)
        {
            Application.ShowAlertDialog(_toolName + " hat auf diesem Rechner keine gültige Lizenz.");
        }

        /// <summary>
        /// Die UUID des Rechners; wo es kein WMI gibt (Mono), sein Name.
        /// </summary>
        private static string MachineId()
        {
            try
            {
                using (ManagementObjectSearcher _s = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct"))
                {
                    // Returns the UUID of the first product the query yields; if it yields none,
                    // the loop ends and control falls through to the machine name.
                    foreach (ManagementObject _o in _s.Get()) return (string)_o["UUID"];
                }
            }
            catch (NotImplementedException)
            {
            }
            // This is reached when the query is empty or WMI is not implemented; any other
            // exception from the query is not caught here.
            return Environment.MachineName;
        }
    }
}
