/*
 * Keeps a keyed in-memory store of objects that is read from one XML file on first use and written
 * back on request. It also reads and writes single objects to their own files next to that file,
 * using either DataContractSerializer or XmlSerializer. Store keys are the type's full name
 * followed by the upper-cased key. GetObject and SetObject open the store lazily, and
 * SaveRepository writes each entry with its key and type name so that OpenRepository can rebuild
 * it through MyDataContractResolver. A parent repository supplies fallbacks when an object or file
 * is missing here.
 */
using Talrovel.Services.Persistence;

namespace Talrovel.Services.Persistence
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Text;
  using System.Xml;
  using System.Xml.Linq;
  using System.Xml.Serialization;
  using System.Runtime.Serialization;

 

  /// <summary>
  /// Represents an implementation of the <see cref="IObjectRepository"/>.
  /// </summary>
  internal class ObjectRepository : IObjectRepository
  {
    #region Fields
    private const string KeyName = "Key";
    private const string ObjectsName = "Objects";
    private const string TypeName = "Type";

    private const string _DefaultFileExtension = ".storage";
    #endregion

    #region Properties
    public virtual string DefaultFileExtension
    {
      get { return _DefaultFileExtension; }
    }
 
    public String FileName { get; private set; }

    public String FilePath { get; set; }

    /// <summary>
    /// Null means the store is not loaded; after Close, the next GetObject or SetObject reloads it
    /// from disk, discarding unsaved changes.
    /// </summary>
    public Dictionary<string, object> ObjectDictionary { get; set; }

    public IObjectRepository ParentRepository { get; set; }
    #endregion

    #region Constructors & Destructors
    public ObjectRepository(String fileName)
    {
      this.FileName = fileName;
      // Relative names of single-object files are resolved against this directory.
      this.FilePath = Path.GetDirectoryName(fileName);
    }
    #endregion

    #region Methods
    public void Close()
    {
      this.ObjectDictionary = null;
    }

    public virtual T GetObject<T>(string key = "", bool createIfNotExists = true) where T : class, new()
    {
      if (this.ObjectDictionary == null)
      {
        this.OpenRepository();
      }

      object value;
      // GetObject<Settings>("main") looks up the Settings full name followed by "MAIN"; the
      // default empty key gives the bare full name.
      if (this.ObjectDictionary.TryGetValue(typeof(T).FullName + key.ToUpper(), out value))
      {
        return (T)value;
      }

      if (this.ParentRepository != null)
      {
        // The parent is asked not to create anything, so it returns only an object it already has.
        value = this.ParentRepository.GetObject<T>(key, false);
      }

      // When nothing is found and createIfNotExists is false, value is still null and null is
      // returned.
      if (createIfNotExists)
      {
        if (value == null)
        {
          value = new T();
        }
        // A parent's object is stored here as the same instance, so later lookups no longer reach
        // the parent.
        this.SetObject(value, key);
      }

      return (T)value;
    }

    public T LoadObject<T>(String fileName = null) where T : class, new()
    {
      T obj = default(T);
      // A rooted name is used as given; otherwise LoadObject<Settings>("a") reads Settings(a).xml
      // under FilePath.
      var fullpath = this.GetFilePath(!string.IsNullOrEmpty(fileName) && Path.IsPathRooted(fileName) ? fileName : this.GetFileName(typeof(T), fileName));
      if (!File.Exists(fullpath))
      {
        if (this.ParentRepository != null)
        {
          return this.ParentRepository.LoadObject<T>(fileName);
        }
        else
        {
          return new T();
        }
      }

      try
      {
        using (FileStream fileStream = new FileStream(fullpath, FileMode.Open))
        {
          using (var reader = XmlDictionaryReader.CreateTextReader(fileStream, new XmlDictionaryReaderQuotas()))
          {
            obj = (T)new DataContractSerializer(typeof(T), 
              (IEnumerable<Type>)null, int.MaxValue, false, true, null, new MyDataContractResolver()).ReadObject(reader);    
          }
        }
      }
      catch (Exception)
      {
        // Any read or parse failure replaces the file with a freshly serialized default object, so
        // the old content is lost.
        obj = new T();
        // Clear the file so it can write successfully.
        this.SaveObject(obj, fileName);    
      }

      return obj;
    }

    public virtual T LoadObjectUsingXmlSerialization<T>(String fileName = null, Type[] typesToSerialize = null) where T : class, new()
    {
      // The default name is the short type name, without the "(name)" decoration that LoadObject
      // uses.
      fileName = fileName ?? typeof(T).Name;
      var fullpath = this.GetFilePath(fileName);
     
      if (!File.Exists(fullpath))
      {
        // Unlike LoadObject, this method does not fall back to the parent repository.
        return new T();
      }

      T obj;
      var serializer = new XmlSerializer(typeof(T), (typesToSerialize ?? new Type[0]));
      try
      {
        using (FileStream fileStream = new FileStream(fullpath, FileMode.Open))
        {
          obj = serializer.Deserialize(fileStream) as T;
        }
      }
      catch (Exception)
      {
        obj = new T();
        // Clear the file so it can write successfully.
        this.SaveObjectUsingXmlSerialization(obj, fileName, typesToSerialize);
      }

      return obj;
    }

    
    public void OpenRepository()
    {
      // The store is reset first, so a missing file yields an empty store rather than null.
      this.ObjectDictionary = new Dictionary<string, object>();
      
      if (!File.Exists(this.FileName))
        return;

      var xDocument = XDocument.Load(this.FileName);
      // The root must be named Objects; otherwise objects is null and the loop throws outside the
      // try.
      var objects = xDocument.Element(ObjectsName);
      var resolver = new MyDataContractResolver();

      foreach (var item in objects.Elements())
      {
        XAttribute keyAttribute = item.Attribute(KeyName);
        XAttribute typeAttribute = item.Attribute(TypeName);

        // Entries that fail to resolve or deserialize are dropped silently, so the next
        // SaveRepository no longer writes them.
        try
        {
          var reader = item.FirstNode.CreateReader();
          var obj = new DataContractSerializer(
            resolver.ResolveName(typeAttribute.Value), null, int.MaxValue, false, true, null, new MyDataContractResolver()).ReadObject(reader, true);
          // A repeated key makes Add throw, so only the first entry with that key is kept.
          this.ObjectDictionary.Add(keyAttribute.Value, obj);
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Save an object.
    /// 
    /// Use a known filename or an absolute path to quickly save an object.
    /// </summary>
    /// <typeparam name="T">The type of the object being saved.</typeparam>
    /// <param name="objectToSave">The object being saved.</param>
    /// <param name="fileName">(Optional) The name of the file the object is to be stored in or an absolute path.</param>
    public virtual void SaveObject(Object objectToSave, String fileName = null, IEnumerable<Type> knownTypes = null)
    {
      // The same naming as LoadObject means that saving with fileName "a" is later found by
      // LoadObject<T>("a").
      if (string.IsNullOrEmpty(fileName) || !Path.IsPathRooted(fileName))
      {
        fileName = this.GetFileName(objectToSave.GetType(), fileName);
      }

      // FileMode.Create truncates an existing file.
      using (FileStream fileStream = new FileStream(this.GetFilePath(fileName), FileMode.Create))
      {
        using (XmlDictionaryWriter xmlWriter = XmlDictionaryWriter.CreateTextWriter(fileStream))
        {
          new DataContractSerializer(objectToSave.GetType(), knownTypes ?? new Type[]{}).WriteObject(xmlWriter, objectToSave);
        }
      }
    }

    public virtual void SaveObjectUsingXmlSerialization(Object objectToSave, String fileName = null,
       Type[] typesToSerialize = null)
    {
      // Rooted names pass through GetFilePath unchanged, and relative ones get ".xml" appended.
      var fullpath = GetFilePath(fileName ?? objectToSave.GetType().Name);
      var settings = new XmlWriterSettings { Indent = true, IndentChars = "  " }; // for readable output

      // Create the XmlSerializer instance
      using (XmlWriter writer = XmlWriter.Create(fullpath, settings))
      {
        XmlSerializer serializer = new XmlSerializer(objectToSave.GetType(), (typesToSerialize ?? new Type[0]));
        serializer.Serialize(writer, objectToSave);
      }
    }

    /// <summary>
    /// Save the repository store.
    /// </summary>
    public void SaveRepository()
    {
      this.SaveRepositoryAs(this.FileName);
    }

    public void SaveRepositoryAs(String fileName)
    {
      // Nothing is written if the store was never opened or has been closed.
      if (this.ObjectDictionary == null)
        return;

      var xDocument = new XDocument();
      XElement objects = new XElement(ObjectsName);
      xDocument.Add(objects);

      foreach (var item in this.ObjectDictionary)
			{
        // The Type attribute holds the runtime full name, which is the key that the resolver's
        // string lookup expects on reload.
        XElement xelement = new XElement("Object", new XAttribute(KeyName, item.Key), new XAttribute(TypeName, item.Value.GetType().FullName), 
          XElement.Parse(Serialize(item.Value)));
        objects.Add(xelement);
			}

      // The file is written as UTF-16, and XDocument.Load detects that encoding when reading it
      // back.
      XmlTextWriter tw = new XmlTextWriter(fileName, Encoding.Unicode);
      xDocument.WriteTo(tw);
      tw.Close();
    }

    /// <summary>
    /// Store an object for later retrive via an optional key.
    /// </summary>
    /// <param name="objectTosave">The object being saved.</param>
    /// <param name="key">(Optional) The unique key for the object to be stored.</param>
    public virtual void SetObject(object objectTosave, string key = "")
    {
      // The key uses the runtime type, so storing a derived instance files it under the derived
      // name, and GetObject of the base type will not find it.
      key = objectTosave.GetType().FullName + key.ToUpper();
      if (this.ObjectDictionary == null)
      {
        this.OpenRepository();
      }
      if (this.ObjectDictionary.ContainsKey(key))
      {
        this.ObjectDictionary[key] = objectTosave;
        return;
      }

      this.ObjectDictionary.Add(key, objectTosave);
    }

    protected string GetFileName(Type type, String filename)
    {
      if (string.IsNullOrEmpty(filename))
      {
        return type.Name;
      }

      return string.Format("{0}({1})", type.Name, filename);
    }

    protected string GetFilePath(String fileName)
    {
      // A relative "Settings" becomes Settings.xml inside FilePath; rooted paths get no extension.
      return Path.IsPathRooted(fileName) ? fileName : Path.Combine(this.FilePath, fileName) + ".xml";
    }

    protected static String Serialize<T>(T obj)
    {
      StringWriter sw = new StringWriter();
      // The graph is limited to Int16.MaxValue (32767) items, a tighter limit than the loader's
      // int.MaxValue.
      new DataContractSerializer(obj.GetType(), null, Int16.MaxValue, false, true, null).
        WriteObject(new XmlTextWriter(sw), obj);
      var result = sw.ToString();
      return result;
    }
    #endregion
  }
}
