// Stand-in for the properties table of a figure in VectorDraw Professional (not served by any registry): the names
// of the properties defined for a figure. The stand-in cannot read or write DWG/DXF.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VectorDraw.Professional.vdPrimaries
{
    /// <summary>
    /// The properties (fields) defined for a figure.
    /// </summary>
    public class vdPropertiesTable
    {
        private readonly List<string> _fieldNames;

        public vdPropertiesTable(params string[] fieldNames)
        {
            _fieldNames = fieldNames.ToList();
        }

        /// <summary>
        /// The names of the defined fields, in their order.
        /// </summary>
        internal IEnumerable<string> FieldNames
        {
            get { return _fieldNames; }
        }

        /// <summary>
        /// The name of the field for the given key (the case as defined), or null if there is no such field.
        /// </summary>
        public string FieldName(string key)
        {
            return _fieldNames.FirstOrDefault(name => string.Equals(name, key, StringComparison.OrdinalIgnoreCase));
        }
    }
}
