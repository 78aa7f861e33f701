/*
 * Builds a lookup from type full name to type for every type marked with DataContractAttribute in
 * loaded assemblies whose full name contains "Talrovel", and uses it to turn serialized type names
 * back into types. The scan runs once, on first lookup, and the result is shared by all instances.
 * Reads rebuild a full name from the XML namespace and type name and fall back to the known-type
 * resolver. Writes always defer to the known-type resolver. The string overload of ResolveName
 * lets a caller look up a type from a stored full name.
 */
using Talrovel.Services.Persistence;

namespace Talrovel.Services.Persistence
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Reflection;
  using System.Runtime.Serialization;
  using System.Xml;

 
  /// <summary>
  /// Represents an implementation of the <see cref="DataContractResolver"/>.
  /// </summary>
  internal class MyDataContractResolver : DataContractResolver
  {
    #region Fields
    /// <summary>
    /// Lazy runs the assembly scan on first access only, so assemblies loaded after that first
    /// lookup are never registered.
    /// </summary>
    private static Lazy<Dictionary<String, Type>> _RegisteredDataContractTypes = 
      new Lazy<Dictionary<String,Type>>(RegisterDataContractTypes);
    #endregion


    #region Properties
    private static Dictionary<String, Type> RegisteredDataContractTypes
    {
      get { return _RegisteredDataContractTypes.Value; }
    }
    #endregion

    #region Methods
    private static Dictionary<String, Type> RegisterDataContractTypes()
    {
      var dictionary = new Dictionary<String, Type>();

      var assemblies = AppDomain.CurrentDomain.GetAssemblies()
        .Where(assembly => assembly.FullName.Contains("Talrovel"));
      // Types that cannot be loaded here (e.g. WPF types under Mono) cannot be data contracts of this process.
      var datacontracts = assemblies.SelectMany(item => { try { return item.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
        .Where(type => type.GetCustomAttributes(typeof(DataContractAttribute), false).Any())
        .Select(type => new { Fullname = type.FullName, Type = type });

      foreach (var item in datacontracts)
      {
        // Full names must be unique across the scanned assemblies, because a duplicate makes Add
        // throw.
        dictionary.Add(item.Fullname, item.Type);
      }

      return dictionary;
    }

    public override Type ResolveName(String typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
    {
      // The key is the text after the last '/' of the namespace, a dot, and the type name, so a
      // namespace ending in /Talrovel.Model and the name Options give Talrovel.Model.Options. A
      // namespace without '/' is used whole, since LastIndexOf returns -1.
      var name = typeNamespace.Substring(typeNamespace.LastIndexOf('/') + 1) + "." + typeName;
      Type type;
      if (RegisteredDataContractTypes.TryGetValue(name, out type))
      {
        return type;
      }
      // Names that are not registered go to the known-type resolver, which is passed no further
      // resolver.
      return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
    }

    public Type ResolveName(String fullname)
    {
      // Unlike the override, there is no fallback: an unregistered name makes the indexer throw
      // KeyNotFoundException.
      return RegisteredDataContractTypes[fullname];
    }

    public override bool TryResolveType(Type type, Type declaredType, 
      DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
    {
      // Writing keeps the default contract names, so only reading goes through the registered
      // lookup.
      return knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace);
    }
    #endregion
  }
}
