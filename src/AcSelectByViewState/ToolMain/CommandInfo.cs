/*
 * Describes one AutoCAD command for registration and display. It holds the command name, the
 * ribbon display name, the tooltip text, whether a ribbon button is wanted, and an icon stored as
 * BMP-encoded bytes. The constructors fill missing values from the command name. The icon comes
 * from a passed bitmap, from the resource icon through SetEmptyImage, or is not set at all.
 */
using System.IO;

using System.Linq;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ExtensionLoader;

using AcExtensions;
using AcObjectExtensions;

using System.Drawing;
using System.Drawing.Imaging;
using AcSelectByViewState.Properties;

namespace AcSelectByViewState.ToolMain
{
    /// <summary>
    /// Beschreibt einen AutoCAD Befehl hinsichtlich seiner Registrierung in AutoCAD. Beinhaltet den Befehlsnahmen ("Registrierungsnamen") in AutoCAD, den Namen ("Displaynamen") im Ribbon, die Beschreibung
    /// des Toolbartextes und das Icon (16x16 Bitmap)
    /// </summary>
    internal class CommandInfo
    {
        private string _Name;
        private string _Command;
        private string _Description;
        private bool _CreateRibbonButton;
        /// <summary>
        /// BMP bytes of the icon. The field is null only after the (string, bool) constructor,
        /// because every other constructor sets it.
        /// </summary>
        private byte[] _ImageData;

        /// <summary>
        /// "Displayname" im Ribbon
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// "Registrierungsname" in AutoCAD
        /// </summary>
        public string Command
        {
            get { return _Command; }
            set { _Command = value; }
        }
        /// <summary>
        /// Toolbartooltexttext (Tooltip)
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        /// <summary>
        /// Text, welcher während des Ladevorganges im AutoCAD Befehlsfenster erscheint, die Textzeile Erste-Schritte-Anleitung anzusehen.
        /// </summary>
        public string LoadMessage
        {
            // With the defaults, where Description equals Command, a command "AcSelectByViewState"
            // yields: -> AcSelectByViewState: "AcSelectByViewState".
            get { return @"-> " + _Description + @": """ + _Command + @""""; }
        }
        /// <summary>
        /// Gibt an, ob dieser Befehl auch ein Button im Ribbon erzeugen soll
        /// </summary>
        public bool CreateRibbonButton
        {
            get { return _CreateRibbonButton; }
            set { _CreateRibbonButton = value; }
        }
        /// <summary>
        /// Holt das Icon zum Nutzerinterface
        /// </summary>
        public byte[] ImageData { 
            get { return _ImageData; } 
            set { _ImageData = value; } 
        }



        /// <summary>
        /// This overload sets no image, so ImageData stays null.
        /// </summary>
        public CommandInfo(string _cmd, bool _CreateButton)
        {
            _Command = _cmd;
            _Description = _cmd;
            _Name = _cmd;
            _CreateRibbonButton = _CreateButton;
        }

        public CommandInfo(string _cmd, bool _CreateButton, Bitmap _img)
        {
            _Command = _cmd;
            _Description = _cmd;
            _Name = _cmd;
            _CreateRibbonButton = _CreateButton;
            // Encodes the passed bitmap as BMP in memory, and ToArray copies the stream's contents
            // into a new array. The bitmap is not disposed here and stays with the caller.
            MemoryStream _ms = new MemoryStream();
            _img.Save(_ms, ImageFormat.Bmp);
            _ImageData = _ms.ToArray();
        }
        
        public CommandInfo(string _cmd, string _beschreibung, bool _CreateButton)
        {
            _Name = _cmd;
            _Command = _cmd;
            _Description = _beschreibung;
            _CreateRibbonButton = _CreateButton;
            SetEmptyImage();
        }

        public CommandInfo(string _cmd, string _beschreibung, bool _CreateButton, Bitmap _img)
        {
            _Name = _cmd;
            _Command = _cmd;
            _Description = _beschreibung;
            _CreateRibbonButton = _CreateButton;
            MemoryStream _ms = new MemoryStream();
            _img.Save(_ms, ImageFormat.Bmp);
            _ImageData = _ms.ToArray();
        }

        /// <summary>
        /// The only overloads that set a display name different from the command name are this one
        /// and the next.
        /// </summary>
        public CommandInfo(string _cmd, string _beschreibung, string _name, bool _CreateButton)
        {
            _Name = _name;
            _Command = _cmd;
            _Description = _beschreibung;
            _CreateRibbonButton = _CreateButton;
            SetEmptyImage();
        }

        public CommandInfo(string _cmd, string _beschreibung, string _name, bool _CreateButton, Bitmap _img)
        {
            _Name = _name;
            _Command = _cmd;
            _Description = _beschreibung;
            _CreateRibbonButton = _CreateButton;
            MemoryStream _ms = new MemoryStream();
            _img.Save(_ms, ImageFormat.Bmp);
            _ImageData = _ms.ToArray();
        }

        /// <summary>
        /// Fills ImageData from the cmdIcon resource and disposes that bitmap once it has been
        /// encoded.
        /// </summary>
        private void SetEmptyImage()
        {
            using (Bitmap _img = Resources.cmdIcon)
            {
                MemoryStream _ms = new MemoryStream();
                _img.Save(_ms, ImageFormat.Bmp);
                _ImageData = _ms.ToArray();
            }
        }
    }
}
