/*
 * Base of the section symbols: it holds the owning section and the catalog identity (id, user
 * text, type, catalog, DN, DNFlag). The XML constructor reads these from attributes and
 * WriteAttributes writes them back under the same names. Assign copies them from another symbol.
 * Subclasses such as BaseValve call these members first and then extend them.
 */
namespace Talrovel.SimulationBase.Symbols
{
  using System;
  using System.Linq;
  using System.Xml;

  public class Symbol
  {
    /// <summary>
    /// Owning section; the base class only keeps this reference, and Assign shares it rather than
    /// copying it.
    /// </summary>
    protected Section section;
    
    public string ID
		{
			get
      {
				return id;
			}
			set
			{
				id = value;
			}
		}

    public string UserText
    {
      get
      {
        return userText;
      }
      set
      {
        userText = value;
      }
    }

		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public string Catalog
		{
			get
			{
				return catalog;
			}
			set
			{
				catalog = value;
			}
		}

		public Int32 DN
		{
			get; 
			set; 
		}

		public Int32 DNFlag
		{
			get; 
			set; 
		}
  
		public Section Section
    {
      get
      {
        return section;
      }    
    }

    protected string id = string.Empty;
    protected string userText = string.Empty;
    protected string type = string.Empty;
    protected string catalog = string.Empty;

    public Symbol(Section section)
    {
      this.section = section;
    }

    public Symbol(Section section, XmlNode node)
    {
      this.section = section;
      // "id" is required: without it the indexer returns null and this line throws. Every other
      // attribute is optional and keeps its default of an empty string or 0.
      id = node.Attributes["id"].Value;
      if (node.Attributes["text"] != null) userText = node.Attributes["text"].Value;
      if (node.Attributes["type"] != null) type = node.Attributes["type"].Value;
      if (node.Attributes["catalog"] != null) catalog = node.Attributes["catalog"].Value;
      // int.Parse throws FormatException on non-numeric text.
      if (node.Attributes["dn"] != null) DN = int.Parse(node.Attributes["dn"].Value);
      if (node.Attributes["dnflag"]!= null) DNFlag = int.Parse(node.Attributes["dnflag"].Value);
    }

    public Symbol()
    {
    }

    /// <summary>
    /// Writes all six attributes even when they are empty. Append replaces an existing attribute of
    /// the same name, so writing twice does not duplicate them.
    /// </summary>
    public virtual void WriteAttributes(XmlNode node)
    {
      XmlDocument doc = node.OwnerDocument;
      XmlAttribute attribut = doc.CreateAttribute("id");
      attribut.Value = id;
      node.Attributes.Append(attribut);
      attribut = doc.CreateAttribute("text");
      attribut.Value = userText;
      node.Attributes.Append(attribut);
      attribut = doc.CreateAttribute("type");
      attribut.Value = type;
      node.Attributes.Append(attribut);
      attribut = doc.CreateAttribute("catalog");
      attribut.Value = catalog;
      node.Attributes.Append(attribut);
      attribut = doc.CreateAttribute("dn");
      attribut.Value = DN.ToString();
      node.Attributes.Append(attribut);
      attribut = doc.CreateAttribute("dnflag");
      attribut.Value = DNFlag.ToString();
      node.Attributes.Append(attribut);
    }

    /// <summary>
    /// The base returns an empty list; subclasses override it to report their messages.
    /// </summary>
    public virtual DCSMessageList GetMessages()
    {
      DCSMessageList messages = new DCSMessageList();
      return messages;

    }

    public virtual void Assign(Symbol symbol)
    {
      // The section reference is shared with the source, not cloned.
      section = symbol.section;
      id = symbol.id;
      userText = symbol.userText;
      type = symbol.type;
      catalog = symbol.catalog;
      DN = symbol.DN;
      DNFlag = symbol.DNFlag;
    }

  }
}
