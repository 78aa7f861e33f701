/*
 * Holds dimensioning parameters with built-in defaults, reads overrides from child elements of a
 * parameter node, writes them back and copies them between instances. Reading and writing both use
 * the en-US culture, so numbers such as 2.5 round-trip as "2.5" whatever the machine's locale. A
 * null node keeps every default, and a missing child keeps the default of that field only. Each
 * field is listed in the constructor, WriteXml and Assign, so a new parameter must be added in all
 * three.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Talrovel.SimulationBase {
  /// <summary>
  /// Configuration parameters related to the dimensioning tools.
  /// </summary>
  internal class DCSDataParams {
    public int twwa = 50;
    public int twza = 30;
    public double vMax = 1;
    public double maxTempDiff = 5.0;

    public double vMaxFlushingSystem = 3;
    public double MaxFlushingtime = 3600;

    public DCSDataParams() { }

    public DCSDataParams(XmlNode paramnode) {
      // A null node leaves the object with all default values.
      if (paramnode == null) return;
      CultureInfo culture = new CultureInfo("en-US");
      XmlNode testnode = paramnode.SelectSingleNode("twwa");
      // Int32.Parse and Double.Parse throw on malformed or out-of-range text, and the constructor
      // then fails instead of falling back to the default.
      if (testnode != null) this.twwa = Int32.Parse(testnode.InnerText, culture);
      testnode = paramnode.SelectSingleNode("twza");
      if (testnode != null) this.twza = Int32.Parse(testnode.InnerText, culture);
      testnode = paramnode.SelectSingleNode("vmax");
      if (testnode != null) this.vMax = Double.Parse(testnode.InnerText, culture);
      testnode = paramnode.SelectSingleNode("maxtempdiff");
      if (testnode != null) this.maxTempDiff = Double.Parse(testnode.InnerText, culture);
      testnode = paramnode.SelectSingleNode("vmaxflushingsystem");
      if (testnode != null) this.vMaxFlushingSystem = Double.Parse(testnode.InnerText, culture);
      testnode = paramnode.SelectSingleNode("maxflushingtime");
      if (testnode != null) this.MaxFlushingtime = Double.Parse(testnode.InnerText, culture);
    }

    /// <summary>
    /// Appends six elements to paramnode without removing existing ones. Calling this twice
    /// therefore duplicates them, and the constructor would read only the first match of each.
    /// </summary>
    public void WriteXml(XmlNode paramnode) {
      CultureInfo culture = new CultureInfo("en-US");
      XmlDocument ownerDocument = paramnode.OwnerDocument;
      XmlNode twwanode = ownerDocument.CreateElement("twwa");
      twwanode.InnerText = this.twwa.ToString(culture);
      paramnode.AppendChild(twwanode);
      XmlNode twzanode = ownerDocument.CreateElement("twza");
      twzanode.InnerText = this.twza.ToString(culture);
      paramnode.AppendChild(twzanode);
      XmlNode vmaxnode = ownerDocument.CreateElement("vmax");
      vmaxnode.InnerText = this.vMax.ToString(culture);
      paramnode.AppendChild(vmaxnode);
      XmlNode maxtempdiffnode = ownerDocument.CreateElement("maxtempdiff");
      maxtempdiffnode.InnerText = this.maxTempDiff.ToString(culture);
      paramnode.AppendChild(maxtempdiffnode);
      XmlNode vmaxfnode = ownerDocument.CreateElement("vmaxflushingsystem");
      vmaxfnode.InnerText = this.vMaxFlushingSystem.ToString(culture);
      paramnode.AppendChild(vmaxfnode);
      XmlNode vmaxtnode = ownerDocument.CreateElement("maxflushingtime");
      vmaxtnode.InnerText = this.MaxFlushingtime.ToString(culture);
      paramnode.AppendChild(vmaxtnode);
    }

    /// <summary>
    /// Copy parameters
    /// </summary>
    public void Assign(DCSDataParams pa) {
      // Copies every field of pa field by field, and pa must not be null.
      this.twwa = pa.twwa;
      this.twza = pa.twza;
      this.vMax = pa.vMax;
      this.maxTempDiff = pa.maxTempDiff;

      this.vMaxFlushingSystem = pa.vMaxFlushingSystem;
      this.MaxFlushingtime = pa.MaxFlushingtime;
    }



  }
}
