/*
 * Writes and removes the demand-loading entry for the tool under the current user's AutoCAD
 * product key, filling it from mInitialize's tool name and command list.
 */
using System.Reflection;

using Autodesk.AutoCAD.DatabaseServices;

using Microsoft.Win32;

namespace AcSelectByViewState.ToolMain
{
    /// <summary>
    /// Registriert das Tool zum Laden bei Bedarf (demand loading) unter dem Benutzerschlüssel von AutoCAD, oder hebt das auf.
    /// </summary>
    internal static class RegistryUpdate
    {
        internal static string KeyName
        {
            get { return HostApplicationServices.Current.UserRegistryProductRootKey + @"\Applications\" + mInitialize._ToolName; }
        }

        public static void RegisterForDemandLoading()
        {
            using (RegistryKey _app = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                // The first command's description stands for the whole tool, so _Commands must not
                // be empty.
                _app.SetValue("DESCRIPTION", mInitialize._Commands[0].Description);
                _app.SetValue("LOADCTRLS", 14, RegistryValueKind.DWord);
                _app.SetValue("LOADER", Assembly.GetExecutingAssembly().Location);
                _app.SetValue("MANAGED", 1, RegistryValueKind.DWord);
                using (RegistryKey _cmds = _app.CreateSubKey("Commands"))
                {
                    foreach (CommandInfo _ci in mInitialize._Commands)
                    {
                        // Each command becomes one value whose name and data are both the command
                        // name.
                        _cmds.SetValue(_ci.Command, _ci.Command);
                    }
                }
            }
        }

        public static void UnregisterForDemandLoading()
        {
            // With false, a missing key is not an error, so unregistering when nothing is
            // registered does nothing.
            Registry.CurrentUser.DeleteSubKeyTree(KeyName, false);
        }
    }
}
