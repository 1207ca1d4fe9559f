/*
 * Extension helpers over AutoCAD's editor and database: a pick prompt that accepts one exact
 * class, and a keyword prompt built from a list. Lookups read a block's name or a block table
 * entry through a transaction the caller already holds open. Two conversions turn a dictionary's
 * keys or an id collection into lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace AcExtensions
{
    public static class EditorExtensions
    {
        /// <summary>
        /// Lässt ein Objekt der angegebenen Klasse wählen; andere werden abgewiesen.
        /// </summary>
        public static PromptEntityResult dtEntsel(this Editor _ed, string _msg, Type _allowedClass)
        {
            PromptEntityOptions _opts = new PromptEntityOptions(_msg);
            // The reject message is set before the class is allowed, which is the order AutoCAD
            // requires for these two calls.
            _opts.SetRejectMessage("\nDas gewählte Objekt ist keine " + _allowedClass.Name + ".");
            // Passing true makes the match exact, so an object of a class derived from
            // _allowedClass is rejected as well.
            _opts.AddAllowedClass(_allowedClass, true);
            return _ed.GetEntity(_opts);
        }

        /// <summary>
        /// Fragt nach einem der Schlüsselwörter.
        /// </summary>
        public static PromptResult dtGetKeyword(this Editor _ed, List<string> _keywords, string _msg)
        {
            PromptKeywordOptions _opts = new PromptKeywordOptions(_msg);
            foreach (string _k in _keywords) _opts.Keywords.Add(_k);
            return _ed.GetKeywords(_opts);
        }
    }

    public static class DatabaseExtensions
    {
        /// <summary>
        /// Der Name des Blocks; bei dynamischen Blöcken der der dynamischen Definition, nicht der des anonymen Blocks.
        /// </summary>
        public static string dtGetName(this BlockReference _ref, Transaction _tr)
        {
            ObjectId _id = _ref.IsDynamicBlock ? _ref.DynamicBlockTableRecord : _ref.BlockTableRecord;
            return ((BlockTableRecord)_tr.GetObject(_id, OpenMode.ForRead)).Name;
        }

        public static ObjectId dtGetBlockTableRecordId(this Database _db, Transaction _tr, string _name)
        {
            // A name that is not in the block table is not caught here, so the indexer's error
            // reaches the caller.
            return ((BlockTable)_tr.GetObject(_db.BlockTableId, OpenMode.ForRead))[_name];
        }

        public static List<string> dtGetKeys(this DBDictionary _d)
        {
            List<string> _keys = new List<string>();
            foreach (DBDictionaryEntry _e in _d) _keys.Add(_e.Key);
            return _keys;
        }

        public static List<ObjectId> dtToList(this ObjectIdCollection _ids)
        {
            return _ids.Cast<ObjectId>().ToList();
        }
    }
}
