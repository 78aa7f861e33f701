// Stand-in for combit.ListLabel20.DataProviders.ObjectDataProvider (combit List & Label 20 is not served by any
// registry): the data of an object graph as List & Label sees it, read by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace combit.ListLabel20.DataProviders
{
    /// <summary>
    /// Offers an object (or the items of a collection) as the records of a table: the properties of simple types
    /// are its fields, collection properties its detail tables. Other object properties are detail tables with one
    /// record, or, with <see cref="FlattenStructure"/>, fields named "Property.Field".
    /// </summary>
    public class ObjectDataProvider
    {
        internal const int MaximumRecursionDepth = 10;

        private readonly object _data;

        public ObjectDataProvider(object data)
        {
            _data = data;
        }

        public bool FlattenStructure { get; set; }

        /// <summary>
        /// The type of the root table's records.
        /// </summary>
        internal Type RootType
        {
            get { return RecordType(_data.GetType()); }
        }

        /// <summary>
        /// The records of the root table: the items of a collection, else the object itself.
        /// </summary>
        internal IEnumerable<object> RootRecords
        {
            get { return Records(_data); }
        }

        /// <summary>
        /// The names of the fields of a table whose records are of the given type.
        /// </summary>
        internal IEnumerable<string> GetFields(Type recordType)
        {
            return GetFields(recordType, string.Empty, 0);
        }

        /// <summary>
        /// The detail tables of a table whose records are of the given type: their names and record types.
        /// </summary>
        internal IEnumerable<KeyValuePair<string, Type>> GetTables(Type recordType)
        {
            return Properties(recordType)
                .Where(property => !IsField(property.PropertyType) && (IsTable(property.PropertyType) || !FlattenStructure))
                .Select(property => new KeyValuePair<string, Type>(property.Name, RecordType(property.PropertyType)));
        }

        /// <summary>
        /// The value of a field of a record (<c>null</c> where a property on its path is <c>null</c> or missing).
        /// </summary>
        internal object GetValue(object record, string field)
        {
            foreach (string name in field.Split('.'))
            {
                PropertyInfo property = record == null ? null : record.GetType().GetProperty(name);
                record = property == null ? null : property.GetValue(record, null);
            }
            return record;
        }

        /// <summary>
        /// The records of a record's detail table.
        /// </summary>
        internal IEnumerable<object> GetRecords(object record, string table)
        {
            object value = GetValue(record, table);
            return value == null ? Enumerable.Empty<object>() : Records(value);
        }

        private IEnumerable<string> GetFields(Type type, string prefix, int depth)
        {
            foreach (PropertyInfo property in Properties(type))
            {
                if (IsField(property.PropertyType))
                {
                    yield return prefix + property.Name;
                }
                else if (FlattenStructure && !IsTable(property.PropertyType) && depth < MaximumRecursionDepth)
                {
                    foreach (string field in GetFields(property.PropertyType, prefix + property.Name + ".", depth + 1))
                    {
                        yield return field;
                    }
                }
            }
        }

        private static IEnumerable<object> Records(object value)
        {
            return IsTable(value.GetType()) ? ((IEnumerable)value).Cast<object>() : new[] { value };
        }

        private static IEnumerable<PropertyInfo> Properties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property => property.CanRead && property.GetIndexParameters().Length == 0);
        }

        private static Type RecordType(Type type)
        {
            if (!IsTable(type))
            {
                return type;
            }
            Type enumerable = new[] { type }.Concat(type.GetInterfaces())
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable != null ? enumerable.GetGenericArguments()[0] : typeof(object);
        }

        private static bool IsField(Type type)
        {
            return type.IsValueType || type == typeof(string);
        }

        private static bool IsTable(Type type)
        {
            return type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type);
        }
    }
}
