// Stand-in for Autodesk.AutoCAD.DatabaseServices.SymbolTable (AutoCAD .NET API, not served by any registry): a table of
// named records (layers, text styles, line types, blocks) of a database; names are found in any case, under the name
// a record has now (a renamed record is found under its new name); erased records are not found.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// A table of named records.
    /// </summary>
    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        private readonly List<SymbolTableRecord> _records = new List<SymbolTableRecord>();

        /// <summary>
        /// The id of the record of the name; AutoCAD fails (eKeyNotFound) when the table has none.
        /// </summary>
        public ObjectId this[string key]
        {
            get
            {
                SymbolTableRecord record = Find(key);
                if (record == null)
                {
                    throw new KeyNotFoundException("eKeyNotFound: " + key);
                }
                return record.ObjectId;
            }
        }

        public bool Has(string key)
        {
            return Find(key) != null;
        }

        /// <summary>
        /// Adds the record to the table and so to the database.
        /// </summary>
        public ObjectId Add(SymbolTableRecord value)
        {
            _records.Add(value);
            return Database.AddObject(value);
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return _records.Where(record => !record.IsErased).Select(record => record.ObjectId).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private SymbolTableRecord Find(string key)
        {
            return _records.FirstOrDefault(record => !record.IsErased && string.Equals(record.Name, key, StringComparison.OrdinalIgnoreCase));
        }
    }
}
