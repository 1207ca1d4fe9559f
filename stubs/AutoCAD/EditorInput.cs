// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput: the editor reads the answers to its prompts
// from standard input, a line each, and writes to standard output. An entity is picked by its hex
// handle (the way an ObjectId prints here); an empty answer is None, the end of the input Cancel.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { OK, None, Cancel, Error }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult)
        {
            Status = status;
            StringResult = stringResult;
        }

        public PromptStatus Status { get; }
        public string StringResult { get; }
    }

    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId objectId) : base(status, null)
        {
            ObjectId = objectId;
        }

        public ObjectId ObjectId { get; }
    }

    public class PromptEntityOptions
    {
        internal string RejectMessage = "";
        internal readonly List<Predicate<DBObject>> AllowedClasses = new List<Predicate<DBObject>>();

        public PromptEntityOptions(string message) { Message = message; }

        public string Message { get; set; }

        public void SetRejectMessage(string message) { RejectMessage = message; }

        public void AddAllowedClass(Type type, bool exactMatch)
        {
            // AutoCAD throws if SetRejectMessage has not been called before this; the stub makes
            // no such check.
            AllowedClasses.Add(o => exactMatch ? o.GetType() == type : type.IsInstanceOfType(o));
        }
    }

    public class PromptKeywordOptions
    {
        public PromptKeywordOptions(string message) { Message = message; }

        public string Message { get; set; }
        public List<string> Keywords { get; } = new List<string>();
    }

    public class Editor
    {
        private readonly Database _database;

        internal Editor(Database database) { _database = database; }

        /// <summary>What the last SetImpliedSelection selected: the stand-in's way to show it.</summary>
        public ObjectId[] ImpliedSelection { get; private set; }

        public void WriteMessage(string message) { Console.Write(message); }

        public void SetImpliedSelection(ObjectId[] selectedObjects)
        {
            ImpliedSelection = selectedObjects;
            WriteMessage("\nAusgewählt: " + string.Join(" ", selectedObjects));
        }

        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                string answer = Ask(options.Message);
                if (string.IsNullOrEmpty(answer))
                    return new PromptEntityResult(answer == null ? PromptStatus.Cancel : PromptStatus.None, ObjectId.Null);
                long handle;
                DBObject picked;
                if (!long.TryParse(answer, NumberStyles.HexNumber, null, out handle) || !_database.Objects.TryGetValue(handle, out picked) || !(picked is Entity))
                    WriteMessage("\nKein Objekt gefunden.");
                else if (!options.AllowedClasses.Any(allowed => allowed(picked)))
                    WriteMessage(options.RejectMessage);
                else
                    return new PromptEntityResult(PromptStatus.OK, picked.ObjectId);
            }
        }

        public PromptResult GetKeywords(PromptKeywordOptions options)
        {
            while (true)
            {
                string answer = Ask(options.Message + "[" + string.Join("/", options.Keywords) + "] ");
                if (answer == null) return new PromptResult(PromptStatus.Cancel, null);
                // Only a whole keyword, in any letter case, is accepted here, whereas AutoCAD also
                // takes abbreviations of a keyword.
                string keyword = options.Keywords.FirstOrDefault(k => string.Equals(k, answer, StringComparison.OrdinalIgnoreCase));
                if (keyword != null) return new PromptResult(PromptStatus.OK, keyword);
                WriteMessage("\nUngültige Option.");
            }
        }

        internal static string Ask(string prompt)
        {
            Console.Write(prompt);
            return Console.In.ReadLine()?.Trim();
        }
    }
}
