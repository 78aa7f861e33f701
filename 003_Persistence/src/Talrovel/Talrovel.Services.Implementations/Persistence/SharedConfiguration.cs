namespace Talrovel.Services.Persistence
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Xml.Linq;

  /// <summary>
  /// The settings shared with the other programs of the product, read from their XML file
  /// (<c>&lt;SharedConfiguration&gt;&lt;Section Name=".."&gt;&lt;Key Name=".." Value=".."/&gt;</c>) each time, as the other
  /// programs may change it.
  /// </summary>
  internal class SharedConfiguration : ISharedConfiguration
  {
    private readonly string _fileName;

    public SharedConfiguration(string fileName)
    {
      _fileName = fileName;
    }

    public string ReadString(string section, string key, string defaultValue)
    {
      if (!File.Exists(_fileName))
      {
        return defaultValue;
      }
      XElement entry = XDocument.Load(_fileName).Root.Elements("Section")
        .Where(s => string.Equals((string)s.Attribute("Name"), section, StringComparison.OrdinalIgnoreCase))
        .Elements("Key")
        .FirstOrDefault(k => string.Equals((string)k.Attribute("Name"), key, StringComparison.OrdinalIgnoreCase));
      return entry == null ? defaultValue : (string)entry.Attribute("Value") ?? defaultValue;
    }
  }
}
