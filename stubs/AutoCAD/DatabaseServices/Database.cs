// Stand-in for Autodesk.AutoCAD.DatabaseServices.Database (AutoCAD .NET API, not served by any registry): the database
// of a drawing. It holds the objects written into it by handle, with the tables AutoCAD gives a new drawing (layer "0",
// text style "Standard", line types ByBlock, ByLayer and Continuous, model and paper space). It cannot read DWG files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The database of a drawing.
    /// </summary>
    public class Database : IDisposable
    {
        private readonly Dictionary<long, DBObject> _objects = new Dictionary<long, DBObject>();

        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager();
            LayerTableId = AddTable(new LayerTable(), new LayerTableRecord { Name = "0" });
            TextStyleTableId = AddTable(new TextStyleTable(), new TextStyleTableRecord { Name = "Standard", FileName = "txt" });
            LinetypeTableId = AddTable(new LinetypeTable(), new LinetypeTableRecord { Name = "ByBlock" },
                new LinetypeTableRecord { Name = "ByLayer" }, new LinetypeTableRecord { Name = "Continuous" });
            BlockTableId = AddTable(new BlockTable(), new BlockTableRecord { Name = BlockTableRecord.ModelSpace },
                new BlockTableRecord { Name = BlockTableRecord.PaperSpace });
            Clayer = ((SymbolTable)LayerTableId.Object)["0"];
            Textstyle = ((SymbolTable)TextStyleTableId.Object)["Standard"];
            Celtype = ((SymbolTable)LinetypeTableId.Object)["ByLayer"];
        }

        public TransactionManager TransactionManager { get; private set; }

        public ObjectId LayerTableId { get; private set; }

        public ObjectId TextStyleTableId { get; private set; }

        public ObjectId LinetypeTableId { get; private set; }

        public ObjectId BlockTableId { get; private set; }

        /// <summary>
        /// The current layer.
        /// </summary>
        public ObjectId Clayer { get; set; }

        /// <summary>
        /// The current text style.
        /// </summary>
        public ObjectId Textstyle { get; set; }

        /// <summary>
        /// The current line type.
        /// </summary>
        public ObjectId Celtype { get; set; }

        /// <summary>
        /// The id of the object with the handle; AutoCAD fails (eUnknownHandle) when the database has none.
        /// </summary>
        public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
        {
            DBObject dbObject;
            if (!_objects.TryGetValue(objHandle.Value, out dbObject))
            {
                throw new ArgumentException("eUnknownHandle: " + objHandle);
            }
            return dbObject.ObjectId;
        }

        /// <summary>
        /// Reads the drawing file. The stand-in cannot read DWG: it only fails, as AutoCAD does, when there is no file.
        /// </summary>
        public void ReadDwgFile(string fileName, FileShare shareOption, bool allowCPConversion, string password)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("eFileNotFound", fileName);
            }
        }

        /// <summary>
        /// Inserts the model space of the other database as the block of the name (a new block definition).
        /// </summary>
        public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
        {
            var block = new BlockTableRecord { Name = blockName };
            ((SymbolTable)BlockTableId.Object).Add(block);
            foreach (Entity entity in dataBase.ModelSpaceEntities)
            {
                block.AppendEntity(entity);
            }
            return block.ObjectId;
        }

        /// <summary>
        /// Releases the database (the stand-in's holds nothing outside memory).
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// The objects of the model space.
        /// </summary>
        internal IEnumerable<Entity> ModelSpaceEntities
        {
            get
            {
                var modelSpace = (BlockTableRecord)((SymbolTable)BlockTableId.Object)[BlockTableRecord.ModelSpace].Object;
                return modelSpace.Select(id => (Entity)id.Object);
            }
        }

        /// <summary>
        /// Gives the object the next handle of the database.
        /// </summary>
        internal ObjectId AddObject(DBObject dbObject)
        {
            var handle = new Handle(_objects.Count + 1);
            _objects.Add(handle.Value, dbObject);
            dbObject.ObjectId = new ObjectId(dbObject, handle);
            dbObject.Database = this;
            return dbObject.ObjectId;
        }

        private ObjectId AddTable(SymbolTable table, params SymbolTableRecord[] records)
        {
            ObjectId id = AddObject(table);
            foreach (SymbolTableRecord record in records)
            {
                table.Add(record);
            }
            return id;
        }
    }
}
