// Stand-in for the CAD host's drawing database (Autodesk.AutoCAD.DatabaseServices): only the
// members that SolveTo calls, and the stand-in's drawing format (plain XML, see README.md) that
// ReadDwgFile reads and SaveAs writes for QSAVE. Not the host itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead,
        ForWrite
    }

    public enum DuplicateRecordCloning
    {
        Ignore
    }

    public enum FindFileHint
    {
        Default
    }

    public enum DxfCode
    {
        Start = 0,
        HasSubentities = 66
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) : this()
        {
            TypeCode = typeCode;
            Value = value;
        }

        public int TypeCode { get; private set; }

        public object Value { get; private set; }
    }

    public class IdMapping
    {
    }

    public class ObjectIdCollection : Collection<ObjectId>
    {
        public ObjectIdCollection()
        {
        }

        internal ObjectIdCollection(IEnumerable<ObjectId> ids) : base(ids.ToList())
        {
        }
    }

    public struct ObjectId
    {
        private readonly int _index;

        internal ObjectId(Database database, int index) : this()
        {
            Database = database;
            _index = index;
        }

        internal Database Database { get; private set; }

        public RXClass ObjectClass
        {
            get { return (RXObject.GetClass(GetObject(OpenMode.ForRead).GetType())); }
        }

        /// <summary>
        /// Objects are changed in place: the stand-in keeps no open modes and undoes nothing.
        /// </summary>
        public DBObject GetObject(OpenMode mode)
        {
            // This needs no open transaction, unlike AutoCAD, which throws when no transaction is
            // active.
            return (Database.Objects[_index]);
        }
    }

    public class TransactionManager
    {
        public Transaction StartTransaction()
        {
            return (new Transaction());
        }
    }

    public class Transaction : IDisposable
    {
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return (id.GetObject(mode));
        }

        public void Commit()
        {
        }

        /// <summary>
        /// Disposing without Commit keeps every change here, unlike AutoCAD, where disposing an
        /// uncommitted transaction aborts its changes.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class HostApplicationServices
    {
        private static readonly HostApplicationServices _current = new HostApplicationServices();

        public static Database WorkingDatabase { get; set; }

        public static HostApplicationServices Current
        {
            get { return (_current); }
        }

        /// <summary>
        /// Looks in the drawing's folder, then beside acad.exe.
        /// </summary>
        public string FindFile(string fileName, Database database, FindFileHint hint)
        {
            string path = new[] { Path.GetDirectoryName(database.Filename), Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) }
                .Select(dir => Path.Combine(dir, fileName))
                .FirstOrDefault(File.Exists);
            if (path == null)
            {
                throw new Runtime.Exception(ErrorStatus.FileNotFound);
            }
            return (path);
        }
    }

    public class Database : IDisposable
    {
        internal readonly List<DBObject> Objects = new List<DBObject>();

        /// <summary>
        /// An empty drawing: the Standard style and model space.
        /// </summary>
        public Database()
        {
            Load(XElement.Parse("<drawing><style name=\"Standard\" file=\"txt.shx\" /><block name=\"*Model_Space\" layout=\"true\" /></drawing>"));
        }

        public string Filename { get; private set; }

        public ObjectId TextStyleTableId { get; private set; }

        public ObjectId BlockTableId { get; private set; }

        public TransactionManager TransactionManager
        {
            get { return (new TransactionManager()); }
        }

        internal SymbolTable BlockTable
        {
            get { return ((SymbolTable)BlockTableId.GetObject(OpenMode.ForRead)); }
        }

        public void ReadDwgFile(string fileName, FileShare fileSharing, bool allowCPConversion, string password)
        {
            Load(XElement.Load(fileName));
            Filename = fileName;
        }

        public void SaveAs(string fileName)
        {
            new XElement("drawing",
                ((SymbolTable)TextStyleTableId.GetObject(OpenMode.ForRead)).Records.Select(r => r.ToXml("style")),
                BlockTable.Records.Select(r => r.ToXml("block"))).Save(fileName);
        }

        /// <summary>
        /// Copies the records into the owner table of the other drawing. Under Ignore, a record whose
        /// name that table has already stays as it is.
        /// </summary>
        public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mapping, DuplicateRecordCloning cloning, bool deferTranslation)
        {
            SymbolTable owner = (SymbolTable)id.GetObject(OpenMode.ForWrite);
            foreach (SymbolTableRecord record in identifiers.Select(i => i.GetObject(OpenMode.ForRead)))
            {
                if (!owner.Has(record.Name))
                {
                    // The copy is shallow: a block's entity list stays shared with the source
                    // drawing, unlike AutoCAD, which clones the block's entities into the
                    // destination drawing.
                    owner.Add((SymbolTableRecord)record.Clone());
                }
            }
        }

        public void Dispose()
        {
        }

        internal ObjectId Add(DBObject obj)
        {
            obj.ObjectId = new ObjectId(this, Objects.Count);
            Objects.Add(obj);
            return (obj.ObjectId);
        }

        private void Load(XElement drawing)
        {
            Objects.Clear();
            TextStyleTableId = Add(new TextStyleTable());
            BlockTableId = Add(new BlockTable());
            foreach (XElement e in drawing.Elements())
            {
                bool style = (e.Name == "style");
                SymbolTableRecord record = style ? new TextStyleTableRecord() : (SymbolTableRecord)new BlockTableRecord();
                ((SymbolTable)(style ? TextStyleTableId : BlockTableId).GetObject(OpenMode.ForWrite)).Add(record);
                record.Read(e);
            }
        }
    }

    public abstract class DBObject : RXObject
    {
        internal ObjectId ObjectId { get; set; }

        internal Database Database
        {
            get { return (ObjectId.Database); }
        }

        /// <summary>
        /// Nothing to do: the stand-in keeps no open modes and has no locked layers.
        /// </summary>
        public void UpgradeOpen()
        {
        }

        internal DBObject Clone()
        {
            return ((DBObject)MemberwiseClone());
        }

        internal XElement ToXml(string name)
        {
            XElement e = new XElement(name);
            Write(e);
            return (e);
        }

        internal abstract void Read(XElement e);

        internal abstract void Write(XElement e);

        protected static bool Flag(XElement e, string name)
        {
            return ((bool?)e.Attribute(name) ?? false);
        }

        protected static object Flag(bool value)
        {
            return (value ? "true" : null);
        }
    }

    public abstract class SymbolTable : DBObject, IEnumerable
    {
        private readonly List<ObjectId> _ids = new List<ObjectId>();

        internal IEnumerable<SymbolTableRecord> Records
        {
            get { return (_ids.Select(id => (SymbolTableRecord)id.GetObject(OpenMode.ForRead))); }
        }

        /// <summary>
        /// Names are matched without regard to case.
        /// </summary>
        public ObjectId this[string name]
        {
            // A name the table lacks throws InvalidOperationException here, unlike AutoCAD, which
            // throws its own exception with eKeyNotFound.
            get { return (Records.First(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)).ObjectId); }
        }

        public bool Has(string name)
        {
            return (Records.Any(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)));
        }

        public IEnumerator GetEnumerator()
        {
            return (_ids.GetEnumerator());
        }

        internal void Add(SymbolTableRecord record)
        {
            _ids.Add(Database.Add(record));
        }

        internal override void Read(XElement e)
        {
        }

        internal override void Write(XElement e)
        {
        }
    }

    public class TextStyleTable : SymbolTable
    {
    }

    public class BlockTable : SymbolTable
    {
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; private set; }

        internal override void Read(XElement e)
        {
            Name = (string)e.Attribute("name");
        }

        internal override void Write(XElement e)
        {
            e.SetAttributeValue("name", Name);
        }
    }

    public struct FontDescriptor
    {
        internal FontDescriptor(string typeFace) : this()
        {
            TypeFace = typeFace;
        }

        public string TypeFace { get; private set; }
    }

    /// <summary>
    /// FileName and Font.TypeFace are two separate stored values.
    /// </summary>
    public class TextStyleTableRecord : SymbolTableRecord
    {
        public string FileName { get; set; }

        /// <summary>
        /// Font has no public setter here, unlike AutoCAD, where a style's font can be assigned.
        /// </summary>
        public FontDescriptor Font { get; private set; }

        internal override void Read(XElement e)
        {
            base.Read(e);
            FileName = (string)e.Attribute("file");
            Font = new FontDescriptor((string)e.Attribute("typeface") ?? string.Empty);
        }

        internal override void Write(XElement e)
        {
            base.Write(e);
            e.SetAttributeValue("file", FileName);
            e.SetAttributeValue("typeface", Font.TypeFace == string.Empty ? null : Font.TypeFace);
        }
    }

    public class BlockTableRecord : SymbolTableRecord, IEnumerable
    {
        private List<ObjectId> _entities;

        internal string DynamicOf { get; private set; }

        public bool IsLayout { get; private set; }

        public bool IsFromExternalReference { get; private set; }

        public bool IsFromOverlayReference { get; private set; }

        public bool IsDynamicBlock { get; private set; }

        public IEnumerator GetEnumerator()
        {
            return (_entities.GetEnumerator());
        }

        /// <summary>
        /// The inserts of this block anywhere in the drawing.
        /// </summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
        {
            return (new ObjectIdCollection(Database.BlockTable.Records
                .SelectMany(btr => ((BlockTableRecord)btr)._entities)
                .Where(id => (id.GetObject(OpenMode.ForRead) as BlockReference)?.BlockId.Equals(ObjectId) ?? false)));
        }

        /// <summary>
        /// The anonymous copies of this dynamic block.
        /// </summary>
        public ObjectIdCollection GetAnonymousBlockIds()
        {
            return (new ObjectIdCollection(Database.BlockTable.Records
                .Where(btr => string.Equals(((BlockTableRecord)btr).DynamicOf, Name, StringComparison.OrdinalIgnoreCase))
                .Select(btr => btr.ObjectId)));
        }

        /// <summary>
        /// Does nothing: the stand-in doesn't regenerate the anonymous copies of a dynamic block.
        /// </summary>
        public void UpdateAnonymousBlocks()
        {
        }

        internal override void Read(XElement e)
        {
            base.Read(e);
            IsLayout = Flag(e, "layout");
            IsFromExternalReference = Flag(e, "xref");
            IsFromOverlayReference = Flag(e, "overlay");
            IsDynamicBlock = Flag(e, "dynamic");
            DynamicOf = (string)e.Attribute("dynamic-of");
            _entities = Entity.ReadAll(Database, e);
        }

        internal override void Write(XElement e)
        {
            base.Write(e);
            e.SetAttributeValue("layout", Flag(IsLayout));
            e.SetAttributeValue("xref", Flag(IsFromExternalReference));
            e.SetAttributeValue("overlay", Flag(IsFromOverlayReference));
            e.SetAttributeValue("dynamic", Flag(IsDynamicBlock));
            e.SetAttributeValue("dynamic-of", DynamicOf);
            e.Add(Entity.WriteAll(_entities));
        }
    }

    public abstract class Entity : DBObject
    {
        internal string Handle { get; private set; }

        public Color Color { get; set; }

        /// <summary>
        /// The entity's DXF name; in lower case, its element name in the drawing format.
        /// </summary>
        internal abstract string DxfName { get; }

        internal static List<ObjectId> ReadAll(Database database, XElement parent)
        {
            return (parent.Elements().Select(e =>
            {
                Entity entity = Create(e.Name.LocalName);
                database.Add(entity);
                entity.Read(e);
                return (entity.ObjectId);
            }).ToList());
        }

        internal static IEnumerable<XElement> WriteAll(IEnumerable<ObjectId> ids)
        {
            return (ids.Select(id => (Entity)id.GetObject(OpenMode.ForRead)).Select(entity => entity.ToXml(entity.DxfName.ToLowerInvariant())).ToList());
        }

        private static Entity Create(string name)
        {
            switch (name)
            {
                case "text":
                    return (new DBText());
                case "attdef":
                    return (new AttributeDefinition());
                case "attrib":
                    return (new AttributeReference());
                case "insert":
                    return (new BlockReference());
                default:
                    throw new InvalidDataException("Unknown entity: " + name);
            }
        }

        internal override void Read(XElement e)
        {
            Handle = (string)e.Attribute("handle");
            Color = Color.Parse((string)e.Attribute("color") ?? "bylayer");
        }

        internal override void Write(XElement e)
        {
            e.SetAttributeValue("handle", Handle);
            e.SetAttributeValue("color", Color.ToString().ToLowerInvariant());
        }
    }

    public class DBText : Entity
    {
        public double Height { get; set; }

        internal override string DxfName
        {
            get { return ("TEXT"); }
        }

        internal override void Read(XElement e)
        {
            base.Read(e);
            Height = (double?)e.Attribute("height") ?? 0.0;
        }

        internal override void Write(XElement e)
        {
            base.Write(e);
            e.SetAttributeValue("height", Height);
        }
    }

    /// <summary>
    /// What attribute definitions and attribute references share: a tag.
    /// </summary>
    public abstract class TaggedText : DBText
    {
        public string Tag { get; private set; }

        internal override void Read(XElement e)
        {
            base.Read(e);
            Tag = (string)e.Attribute("tag");
        }

        internal override void Write(XElement e)
        {
            e.SetAttributeValue("tag", Tag);
            base.Write(e);
        }
    }

    public class AttributeDefinition : TaggedText
    {
        internal override string DxfName
        {
            get { return ("ATTDEF"); }
        }
    }

    public class AttributeReference : TaggedText
    {
        internal override string DxfName
        {
            get { return ("ATTRIB"); }
        }
    }

    public class BlockReference : Entity
    {
        private string _block;
        private double _scale;

        public ObjectIdCollection AttributeCollection { get; private set; }

        internal ObjectId BlockId
        {
            get { return (Database.BlockTable[_block]); }
        }

        public string Name
        {
            get { return (Record.Name); }
        }

        /// <summary>
        /// True for an insert of a dynamic block or of one of its anonymous copies.
        /// </summary>
        public bool IsDynamicBlock
        {
            get { return (Record.IsDynamicBlock || (Record.DynamicOf != null)); }
        }

        public ObjectId DynamicBlockTableRecord
        {
            get { return (Record.DynamicOf == null ? BlockId : Database.BlockTable[Record.DynamicOf]); }
        }

        public Scale3d ScaleFactors
        {
            // All three factors are always equal here, unlike AutoCAD, where each axis of an
            // insert has its own scale.
            get { return (new Scale3d(_scale)); }
        }

        internal override string DxfName
        {
            get { return ("INSERT"); }
        }

        private BlockTableRecord Record
        {
            get { return ((BlockTableRecord)BlockId.GetObject(OpenMode.ForRead)); }
        }

        internal override void Read(XElement e)
        {
            base.Read(e);
            _block = (string)e.Attribute("block");
            _scale = (double?)e.Attribute("scale") ?? 1.0;
            AttributeCollection = new ObjectIdCollection(ReadAll(Database, e));
        }

        internal override void Write(XElement e)
        {
            base.Write(e);
            e.SetAttributeValue("block", _block);
            e.SetAttributeValue("scale", _scale);
            e.Add(WriteAll(AttributeCollection));
        }
    }
}
