using Talrovel.Services.Persistence;

namespace Talrovel.Services.Persistence
{
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;


  /// <summary>
  /// Represents a user repository implementation.
  /// </summary>
  internal class UserRepository : ObjectRepository, IUserRepository
  {
    #region Constructors & Destructors

    /// <summary>
    /// Initialize an instance of <see cref="UserRepository"/>.
    /// </summary>
    public UserRepository(String fileName)
      : base(fileName)
    {

    }
    #endregion

    #region XML entities and shared configuration

    private const string XmlEntitiesFileName = "XmlEntities.xml";
    private const string SharedConfigurationFileName = "SharedConfiguration.xml";

    /// <summary>
    /// The XML store of the entities of other programs: <c>XmlEntities.xml</c> beside the repository, one
    /// <c>Module</c> element per module holding <c>Entity</c> elements (type name, handle of their object, the
    /// entity serialized as XML).
    /// </summary>
    private string XmlEntitiesFile
    {
      // With no FilePath the file is resolved against the current directory.
      get { return Path.Combine(this.FilePath ?? string.Empty, XmlEntitiesFileName); }
    }

    public IEnumerable<T> LoadEntitiesOfXml<T>(int moduleId, string handle)
    {
      if (!File.Exists(this.XmlEntitiesFile))
      {
        return new List<T>();
      }
      var serializer = new XmlSerializer(typeof(T));
      // Only the first child of each Entity element is deserialized, and its element name must
      // match what XmlSerializer expects for T.
      return GetEntityElements(XDocument.Load(this.XmlEntitiesFile), moduleId, typeof(T).Name, handle)
        .Select(element => (T)serializer.Deserialize(element.Elements().First().CreateReader()))
        .ToList();
    }

    public void DeleteEntitiesOfXml<T>(int moduleId, T entity) where T : IXmlEntity
    {
      // A null entity or a missing file does nothing.
      if (entity == null || !File.Exists(this.XmlEntitiesFile))
      {
        return;
      }
      XDocument document = XDocument.Load(this.XmlEntitiesFile);
      // ToList materializes the matches first, so removing them does not disturb the lazy query.
      GetEntityElements(document, moduleId, entity.GetType().Name, entity.Handle).ToList().ForEach(element => element.Remove());
      document.Save(this.XmlEntitiesFile);
    }

    /// <summary>
    /// The settings shared with the other programs: <c>SharedConfiguration.xml</c> beside the repository.
    /// </summary>
    public ISharedConfiguration SharedConfiguration
    {
      // Each access creates a new instance.
      get { return new SharedConfiguration(Path.Combine(this.FilePath ?? string.Empty, SharedConfigurationFileName)); }
    }

    private static IEnumerable<XElement> GetEntityElements(XDocument document, int moduleId, string typeName, string handle)
    {
      // The module Id is compared as an invariant string, so moduleId 7 matches Id="7" but not
      // "07". The type name is matched exactly as the short name without namespace, while the
      // handle is matched ignoring case.
      return document.Root.Elements("Module")
        .Where(module => (string)module.Attribute("Id") == moduleId.ToString(CultureInfo.InvariantCulture))
        .Elements("Entity")
        .Where(entity => (string)entity.Attribute("Type") == typeName && string.Equals((string)entity.Attribute("Handle"), handle, StringComparison.OrdinalIgnoreCase));
    }

    #endregion
  }
}
