/*
 * Registers the tool's AutoCAD commands. One command removes the demand-loading registration, one
 * shows licence information, and the main command runs the tool only when the licence flag in
 * mInitialize is set, otherwise showing a licence error.
 */
using System.Data.SqlClient;



using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ExtensionLoader;

using AcExtensions;
using AcObjectExtensions;

using frmsExtensions;
using System.Windows.Forms;

using acMain;

//WPF references
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.ComponentModel;

using System.Windows.Interop;
using Autodesk.Windows;

using System.Drawing.Imaging;

using Microsoft.Win32;
using System.Management;
using AcSelectByViewState.CODService;

using AcSelectByViewState.CODOnlineServiceClient;

namespace AcSelectByViewState.ToolMain
{
    public class Commands
    {
        [CommandMethod("Unregister-AcSelectByViewState")]
        public void UNREGISTER()
        {
            // The work is done entirely by RegistryUpdate.UnregisterForDemandLoading.
            RegistryUpdate.UnregisterForDemandLoading();
        }

        [CommandMethod("LizenzInfo-AcTemplate")]
        public void LizenzInfo()
        {
            CODOnlineServiceClient.License.showLicenseInfo("AcSelectByViewState");
        }

        [CommandMethod("AcSelectByViewState")]
        public void cmdCommand()
        {
            // The licence flag is only read here. When it is false, Tool.RunTool is never reached
            // and the error message for "AcSelectByViewState" is shown instead.
            if (mInitialize._IsLizensiert)
            {
                Tool.RunTool(false, false);
                return;
            }
            CODOnlineServiceClient.License.showLicenseError("AcSelectByViewState");
        }
    }
}
