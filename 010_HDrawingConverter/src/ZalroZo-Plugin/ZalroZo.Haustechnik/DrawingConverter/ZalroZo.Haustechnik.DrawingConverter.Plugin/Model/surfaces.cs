using System.Linq;

/// <summary>
/// Die Stückliste der Heizflächen (Wurzel der Datei "surfaces", Namensraum http://schemas.example/hsi): ihre Positionen.
/// </summary>
[System.Serializable]
[System.ComponentModel.DesignerCategory("code")]
[System.Diagnostics.DebuggerStepThrough]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://schemas.example/hsi")]
[System.Xml.Serialization.XmlRoot(Namespace = "http://schemas.example/hsi", IsNullable = false)]
public partial class surfaces
{
	private surfacesBoqitem[] boqitemField;

	[System.Xml.Serialization.XmlElement("boqitem")]
	public surfacesBoqitem[] boqitem
	{
		get { return this.boqitemField; }
		set { this.boqitemField = value; }
	}

	/// <summary>
	/// Die Positionen der Stückliste (die Elemente "boqitem").
	/// </summary>
	[System.Xml.Serialization.XmlIgnore]
	public surfacesBoqitem[] BOQItems
	{
		get { return this.boqitemField ?? new surfacesBoqitem[0]; }
		set { this.boqitemField = value; }
	}

	/// <summary>
	/// Die Layoutelemente der Positionen (z.B. ihre Anschlussteile).
	/// </summary>
	[System.Xml.Serialization.XmlIgnore]
	public surfacesBoqitem[] LayoutelementBOQItems
	{
		get { return BOQItems.SelectMany(item => item.LayoutelementBOQItems ?? new surfacesBoqitem[0]).ToArray(); }
	}

	/// <summary>
	/// Liest die Stückliste der Heizflächen aus der Datei.
	/// </summary>
	public static surfaces Load(string filename)
	{
		return ZalroZo.Haustechnik.DrawingConverter.XmlDeserializer.GetObjectFromFile<surfaces>(filename);
	}
}

public partial class surfacesBoqitem
{
	private string idField;
	private double positionxField;
	private double positionyField;
	private surfacesBoqitem[] layoutelementField;

	/// <summary>
	/// Der Name eines Layoutelements (z.B. "AnschlussTeil").
	/// </summary>
	[System.Xml.Serialization.XmlAttribute("id")]
	public string Id
	{
		get { return this.idField; }
		set { this.idField = value; }
	}

	/// <summary>
	/// Die Lage eines Layoutelements in der Zeichnung.
	/// </summary>
	[System.Xml.Serialization.XmlAttribute]
	public double positionx
	{
		get { return this.positionxField; }
		set { this.positionxField = value; }
	}

	[System.Xml.Serialization.XmlAttribute]
	public double positiony
	{
		get { return this.positionyField; }
		set { this.positionyField = value; }
	}

	/// <summary>
	/// Die Layoutelemente der Position (Elemente "layoutelement").
	/// </summary>
	[System.Xml.Serialization.XmlElement("layoutelement")]
	public surfacesBoqitem[] LayoutelementBOQItems
	{
		get { return this.layoutelementField; }
		set { this.layoutelementField = value; }
	}

	/// <summary>
	/// Das Symbol der Position: das ihres ersten Artikels.
	/// </summary>
	[System.Xml.Serialization.XmlIgnore]
	public string SymbolBase
	{
		get { return this.article == null || this.article.Length == 0 ? null : this.article[0].symbol; }
	}

	/// <summary>
	/// Die Sub-Id (der Stift) der Position: die ihres ersten Artikels, 0 ohne Artikel.
	/// </summary>
	[System.Xml.Serialization.XmlIgnore]
	public double SubIDBase
	{
		get { return this.article == null || this.article.Length == 0 ? 0 : double.Parse(this.article[0].subid, System.Globalization.CultureInfo.InvariantCulture); }
	}
}

public partial class surfacesBoqitemArticle : ZalroZo.Haustechnik.Rohrnetz.BoqModel.IBoqItem
{
	/// <summary>
	/// Die Anbindungen der Anschlüsse (die Elemente "supply" von "manifoldsupply").
	/// </summary>
	[System.Xml.Serialization.XmlIgnore]
	public surfacesBoqitemArticleSupply[] supply
	{
		get { return this.manifoldsupply; }
	}

	/// <summary>
	/// Die Anbindung des Artikels als Position einer Stückliste (nicht Teil der Datei).
	/// </summary>
	[System.Xml.Serialization.XmlIgnore]
	public string dn { get; set; }

	[System.Xml.Serialization.XmlIgnore]
	public string dnvirtual { get; set; }

	[System.Xml.Serialization.XmlIgnore]
	public double da { get; set; }

	[System.Xml.Serialization.XmlIgnore]
	public string pipekind { get; set; }
}
