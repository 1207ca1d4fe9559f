// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices: a drawing held in memory with its block
// table, block references and dynamic blocks. One member is the stand-in's own, to build such a
// drawing: BlockTableRecord.AddVisibilityParameter. As in AutoCAD, a reference whose visibility is
// set to another state than the first moves to an anonymous block of the dynamic block.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead, ForWrite, ForNotify }

    public enum DwgVersion { AC1015, AC1800, AC1021, AC1024 }

    public struct ObjectId
    {
        internal DBObject Object;

        public static ObjectId Null => new ObjectId();

        public static bool operator ==(ObjectId a, ObjectId b) => a.Object == b.Object;
        public static bool operator !=(ObjectId a, ObjectId b) => a.Object != b.Object;
        public override bool Equals(object obj) => obj is ObjectId && (ObjectId)obj == this;
        public override int GetHashCode() => Object?.Handle.GetHashCode() ?? 0;
        public override string ToString() => Object?.Handle.ToString("X") ?? "0";
    }

    public class ObjectIdCollection : List<ObjectId> { }

    public class HostApplicationServices
    {
        public static HostApplicationServices Current { get; } = new HostApplicationServices();

        /// <summary>
        /// Fixed here; in AutoCAD this key depends on the running product, release and language.
        /// </summary>
        public string UserRegistryProductRootKey => @"Software\Autodesk\AutoCAD\R19.0\ACAD-B001:407";
    }

    public class Database
    {
        internal readonly Dictionary<long, DBObject> Objects = new Dictionary<long, DBObject>();

        public Database()
        {
            BlockTable blockTable = new BlockTable();
            BlockTableId = Add(blockTable, ObjectId.Null);
            CurrentSpaceId = blockTable.Add(new BlockTableRecord { Name = "*Model_Space" });
            blockTable.Add(new BlockTableRecord { Name = "*Paper_Space" });
        }

        public ObjectId BlockTableId { get; }
        public ObjectId CurrentSpaceId { get; }
        public TransactionManager TransactionManager { get; } = new TransactionManager();

        internal ObjectId Add(DBObject obj, ObjectId ownerId)
        {
            obj.Handle = Objects.Count + 1;
            obj.Database = this;
            obj.OwnerId = ownerId;
            Objects.Add(obj.Handle, obj);
            return obj.ObjectId;
        }
    }

    public class TransactionManager
    {
        public Transaction StartTransaction() => new Transaction();
    }

    /// <summary>Changes are made at once here: commit and dispose have nothing left to do.</summary>
    public class Transaction : IDisposable
    {
        /// <summary>
        /// The open mode and the transaction are ignored, and the object is handed back as it is.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode) => id.Object;
        /// <summary>
        /// In AutoCAD, disposing a transaction that was not committed rolls back its changes; here
        /// nothing is ever undone.
        /// </summary>
        public void Commit() { }
        public void Dispose() { }
    }

    public class DBObject
    {
        internal long Handle;
        internal Database Database;

        public ObjectId ObjectId => new ObjectId { Object = this };
        public ObjectId OwnerId { get; internal set; }
        public ObjectId ExtensionDictionary { get; internal set; }

        public RXClass GetRXClass() => new RXClass("AcDb" + GetType().Name);
        public void Close() { }
    }

    public struct DBDictionaryEntry
    {
        internal DBDictionaryEntry(string key, ObjectId value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }
        public ObjectId Value { get; }
    }

    public class DBDictionary : DBObject, IEnumerable
    {
        private readonly Dictionary<string, ObjectId> _entries = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public ObjectId GetAt(string key) => _entries[key];

        public ObjectId SetAt(string key, DBObject value) => _entries[key] = Database.Add(value, ObjectId);

        public IEnumerator GetEnumerator() => _entries.Select(e => new DBDictionaryEntry(e.Key, e.Value)).GetEnumerator();
    }

    public class BlockTable : DBObject
    {
        private readonly Dictionary<string, ObjectId> _records = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public ObjectId this[string name] => _records[name];

        public ObjectId Add(BlockTableRecord record) => _records[record.Name] = Database.Add(record, ObjectId);
    }

    public class BlockTableRecord : DBObject
    {
        internal string[] VisibilityStates;     // of a dynamic block, its default first
        internal BlockTableRecord DynamicBlock; // of an anonymous block: the dynamic block it shows
        internal string VisibilityState;        // of an anonymous block: the state it shows

        public string Name { get; set; }
        public bool IsDynamicBlock => VisibilityStates != null;

        public ObjectId AppendEntity(Entity entity) => Database.Add(entity, ObjectId);

        /// <summary>
        /// Both flags are ignored: only references that point directly at this record are found,
        /// whereas AutoCAD with directOnly false also returns nested ones.
        /// </summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity) =>
            Ids(Database.Objects.Values.OfType<BlockReference>().Where(r => r.BlockTableRecord == ObjectId));

        public ObjectIdCollection GetAnonymousBlockIds() =>
            Ids(Database.Objects.Values.OfType<BlockTableRecord>().Where(r => r.DynamicBlock == this));

        /// <summary>The stand-in's own: makes this record a dynamic block whose visibility parameter has these states.</summary>
        public void AddVisibilityParameter(params string[] states)
        {
            VisibilityStates = states;
            DBDictionary dictionary = new DBDictionary();
            ExtensionDictionary = Database.Add(dictionary, ObjectId);
            dictionary.SetAt("ACAD_ENHANCEDBLOCK", new EvalGraph(new BlockVisibilityParameter(states)));
        }

        internal ObjectId AddAnonymousBlock(string state)
        {
            BlockTable blockTable = (BlockTable)Database.BlockTableId.Object;
            return blockTable.Add(new BlockTableRecord { Name = "*U" + Database.Objects.Count, DynamicBlock = this, VisibilityState = state });
        }

        private static ObjectIdCollection Ids(IEnumerable<DBObject> objects)
        {
            ObjectIdCollection ids = new ObjectIdCollection();
            ids.AddRange(objects.Select(o => o.ObjectId));
            return ids;
        }
    }

    public class Entity : DBObject { }

    public class BlockReference : Entity
    {
        /// <summary>
        /// The position is dropped, whereas AutoCAD stores it on the reference.
        /// </summary>
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            BlockTableRecord = blockTableRecord;
        }

        public ObjectId BlockTableRecord { get; private set; }
        private BlockTableRecord Record => (BlockTableRecord)BlockTableRecord.Object;
        private BlockTableRecord DynamicBlock => Record.DynamicBlock ?? Record;
        public ObjectId DynamicBlockTableRecord => DynamicBlock.ObjectId;
        public bool IsDynamicBlock => DynamicBlock.IsDynamicBlock;

        public DynamicBlockReferencePropertyCollection DynamicBlockReferencePropertyCollection
        {
            get
            {
                DynamicBlockReferencePropertyCollection properties = new DynamicBlockReferencePropertyCollection();
                if (IsDynamicBlock) properties.Add(new DynamicBlockReferenceProperty(this));
                return properties;
            }
        }

        internal string VisibilityState
        {
            get { return Record.VisibilityState ?? Record.VisibilityStates[0]; }
            set { BlockTableRecord = value == DynamicBlock.VisibilityStates[0] ? DynamicBlock.ObjectId : DynamicBlock.AddAnonymousBlock(value); }
        }
    }

    public class DynamicBlockReferencePropertyCollection : List<DynamicBlockReferenceProperty> { }

    /// <summary>The visibility of a dynamic block reference (type code 5), the one property this stand-in has.</summary>
    public class DynamicBlockReferenceProperty
    {
        private readonly BlockReference _reference;

        internal DynamicBlockReferenceProperty(BlockReference reference) { _reference = reference; }

        public short PropertyTypeCode => 5;

        public string PropertyName => BlockVisibilityParameter.PropertyName;

        public object Value
        {
            get { return _reference.VisibilityState; }
            set { _reference.VisibilityState = (string)value; }
        }
    }
}
