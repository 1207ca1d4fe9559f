/*
 * AutoCAD loads this entry point through the assembly attributes. On Initialize it captures the
 * active document, asks the service for a licence, prints each command's load message and
 * registers the tool for demand loading. When the service returns a tool id, it passes that id,
 * the assembly version and the AutoCAD version to Update.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.Runtime;

using AcSelectByViewState.CODOnlineServiceClient;

[assembly: ExtensionApplication(typeof(AcSelectByViewState.ToolMain.mInitialize))]
[assembly: CommandClass(typeof(AcSelectByViewState.ToolMain.Commands))]
[assembly: InternalsVisibleTo("Tests")]

namespace AcSelectByViewState.ToolMain
{
    /// <summary>
    /// Wird von AutoCAD beim Laden aufgerufen: prüft die Lizenz, nennt die Befehle, registriert das Tool und sucht nach einem Update.
    /// </summary>
    public class mInitialize : acMain.acMain, IExtensionApplication
    {
        internal const string _ToolName = "AcSelectByViewState";
        internal static bool _IsLizensiert = false;

        internal static readonly List<CommandInfo> _Commands = new List<CommandInfo>()
        {
            new CommandInfo("AcSelectByViewState", "Blockreferenzen nach Sichtbarkeitsstatus wählen", true),
            new CommandInfo("LizenzInfo-AcTemplate", "Lizenzinformationen anzeigen", false),
            new CommandInfo("Unregister-AcSelectByViewState", "Registrierung aufheben", false)
        };

        public void Initialize()
        {
            // This must run first, because it fills the _doc, _db and _ed that the messages below
            // write through.
            _myInit();
            _IsLizensiert = License.isLicensed();
            foreach (CommandInfo _ci in _Commands)
            {
                _ed.WriteMessage("\n" + _ci.LoadMessage);
            }
            RegistryUpdate.RegisterForDemandLoading();

            // A failed call gives 0, which skips the update.
            int _toolID = Connector.Call(_cl => _cl.registerTool(_ToolName, AutoCADversion.Version), 0);
            if (_toolID != 0)
            {
                Update.loadAndExecuteUpdate(_toolID, Assembly.GetExecutingAssembly().GetName().Version.ToString(), _ToolName, AutoCADversion.Version);
            }
        }

        public void Terminate()
        {
        }
    }
}
