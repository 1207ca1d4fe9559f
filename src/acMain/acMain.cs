using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace acMain
{
    /// <summary>
    /// Basisklasse der Tools: hält das aktive Dokument mit seiner Zeichnung und seinem Editor.
    /// </summary>
    public class acMain
    {
        public static Document _doc;
        public static Database _db;
        public static Editor _ed;

        protected static void _myInit()
        {
            _doc = Application.DocumentManager.MdiActiveDocument;
            _db = _doc.Database;
            _ed = _doc.Editor;
        }
    }
}
