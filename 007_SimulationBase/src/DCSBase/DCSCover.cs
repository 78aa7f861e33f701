/*
 * Holds a project's cover sheet text (denotation, date, author and address data) and moves it to
 * and from XML. The XML constructor reads each field from the child element of the same name
 * through GetValue, which turns any missing child into an empty string. Write builds a new "cover"
 * element under a parent and appends one child per field in a fixed order, through
 * SelectSingleNode-free SetValue calls. The fields have no setters, so values come only from the
 * XML constructor or stay empty.
 */
using System;
using System.Xml;

namespace Talrovel.SimulationBase {
  /// <summary>
  /// Cover sheet information of a project: denotation, date, author and address data.
  /// </summary>
  public class DCSCover {
    string denotation = String.Empty;
    string date = String.Empty;
    string madeby = String.Empty;
    string title = String.Empty;
    string name = String.Empty;
    string firstname = String.Empty;
    string street = String.Empty;
    string state = String.Empty;
    string zip = String.Empty;
    string city = String.Empty;
    string competentofficial = String.Empty;
    string phone = String.Empty;
    string fax = String.Empty;

    public string Denotation { get { return denotation; } }
    public string Date { get { return date; } }
    public string Madeby { get { return madeby; } }
    public string Title { get { return title; } }
    public string Name { get { return name; } }
    public string Firstname { get { return firstname; } }
    public string Street { get { return street; } }
    public string State { get { return state; } }
    public string Zip { get { return zip; } }
    public string City { get { return city; } }
    public string Competentofficial { get { return competentofficial; } }
    public string Phone { get { return phone; } }
    public string Fax { get { return fax; } }
    /// <summary>
    /// Joins state, zip and city, skipping empty parts with their separators: State "A", Zip
    /// "12345", City "B" gives "A - 12345 B", while an empty state and zip give just "B".
    /// </summary>
    public string CityEx { get {
        string ret = String.Empty;
        if (this.State != String.Empty) ret = ret + this.State + " - ";
        if (this.Zip != String.Empty) ret = ret + this.Zip + " ";
        ret = ret + this.city;
        return ret;
      } }

    /// <summary>
    /// SelectSingleNode returns null when no child matches, so reading InnerText throws and the
    /// catch returns an empty string. The catch also covers a null node or an invalid XPath key.
    /// </summary>
    private string GetValue(XmlNode node, string key) {
      try {
        return node.SelectSingleNode(key).InnerText;
      }
      catch { return String.Empty; }
    }

    public DCSCover() { }

    /// <summary>
    /// Initialization from datasource
    /// </summary>
    public DCSCover(XmlNode cover) {
      denotation = GetValue(cover, "denotation");
      date = GetValue(cover, "date");
      madeby = GetValue(cover, "madeby");
      title = GetValue(cover, "title");
      name = GetValue(cover, "name");
      firstname = GetValue(cover, "firstname");
      street = GetValue(cover, "street");
      state = GetValue(cover, "state");
      zip = GetValue(cover, "zip");
      city = GetValue(cover, "city");
      competentofficial = GetValue(cover, "competentofficial");
      phone = GetValue(cover, "phone");
      fax = GetValue(cover, "fax");
    }
    /// <summary>
    /// Creates the element in the node's owner document, so the node must belong to a document. A
    /// null value leaves the element without text. The new element is returned so that Write can
    /// nest the field elements under it.
    /// </summary>
    private XmlNode SetValue(XmlNode node, string key, string value) {
      XmlElement elem = node.OwnerDocument.CreateElement(key);
      if (value != null) elem.InnerText = value;
      node.AppendChild(elem);
      return elem;
    }

    public void Write(XmlNode parent) {
      // The "cover" element gets empty text and then the field children, matching the child names
      // the XML constructor reads.
      XmlNode node = SetValue(parent, "cover", string.Empty);
      SetValue(node, "denotation", denotation);
      SetValue(node, "date", date);
      SetValue(node, "madeby", madeby);
      SetValue(node, "title", title);
      SetValue(node, "name", name);
      SetValue(node, "firstname", firstname);
      SetValue(node, "street", street);
      SetValue(node, "state", state);
      SetValue(node, "zip", zip);
      SetValue(node, "city", city);
      SetValue(node, "competentofficial", competentofficial);
      SetValue(node, "phone", phone);
      SetValue(node, "fax", fax);
    }
  }
}
