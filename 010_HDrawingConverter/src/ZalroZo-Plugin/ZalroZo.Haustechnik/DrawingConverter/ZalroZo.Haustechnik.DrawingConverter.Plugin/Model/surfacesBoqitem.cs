[System.Serializable]
[System.ComponentModel.DesignerCategory("code")]
[System.Diagnostics.DebuggerStepThrough]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://schemas.example/hsi")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.1")]
public partial class surfacesBoqitem
{
	private string dnField;
	private string dnvirtualField;
	private double daField;
	private string pipekindField;
	private string controlField;
	private string constructionField;
	private string layerField;
	private string insulationkindField;
	private surfacesBoqitemArticle[] articleField;
	private string buildingField;
	private string floorField;
	private string roomField;
	private string indexField;

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string dn
	{
		get { return this.dnField; }
		set { this.dnField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string dnvirtual
	{
		get { return this.dnvirtualField; }
		set { this.dnvirtualField = value; }
	}

	public double da
	{
		get { return this.daField; }
		set { this.daField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string pipekind
	{
		get { return this.pipekindField; }
		set { this.pipekindField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string control
	{
		get { return this.controlField; }
		set { this.controlField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string construction
	{
		get { return this.constructionField; }
		set { this.constructionField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string layer
	{
		get { return this.layerField; }
		set { this.layerField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string insulationkind
	{
		get { return this.insulationkindField; }
		set { this.insulationkindField = value; }
	}

	[System.Xml.Serialization.XmlElement("article")]
	public surfacesBoqitemArticle[] article
	{
		get { return this.articleField; }
		set { this.articleField = value; }
	}

	[System.Xml.Serialization.XmlAttribute]
	public string building
	{
		get { return this.buildingField; }
		set { this.buildingField = value; }
	}

	[System.Xml.Serialization.XmlAttribute]
	public string floor
	{
		get { return this.floorField; }
		set { this.floorField = value; }
	}

	[System.Xml.Serialization.XmlAttribute]
	public string room
	{
		get { return this.roomField; }
		set { this.roomField = value; }
	}

	[System.Xml.Serialization.XmlAttribute]
	public string index
	{
		get { return this.indexField; }
		set { this.indexField = value; }
	}
}

[System.Serializable]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://schemas.example/hsi")]
public partial class surfacesBoqitemArticle
{
	private string symbolField;
	private string subidField;
	private string descField;
	private surfacesBoqitemArticleSupply[] manifoldsupplyField;
	private string maconnectioncountField;
	private string maconnectionmaxdnField;
	private string maconnectionmaxdnvirtualField;
	private string madnField;
	private string madnvirtualField;
	private double countField;
	private string[] additionField;
	private string tecdesc1Field;
	private string tecdesc2Field;
	private string tecdesc3Field;
	private string tecdesc4Field;
	private string tecdesc5Field;
	private double factorField;
	private string ordernumberField;
	private string datanormidField;
	private string catalogField;

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string symbol
	{
		get { return this.symbolField; }
		set { this.symbolField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string subid
	{
		get { return this.subidField; }
		set { this.subidField = value; }
	}

	public string desc
	{
		get { return this.descField; }
		set { this.descField = value; }
	}

	[System.Xml.Serialization.XmlArrayItem("supply", IsNullable = false)]
	public surfacesBoqitemArticleSupply[] manifoldsupply
	{
		get { return this.manifoldsupplyField; }
		set { this.manifoldsupplyField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string maconnectioncount
	{
		get { return this.maconnectioncountField; }
		set { this.maconnectioncountField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string maconnectionmaxdn
	{
		get { return this.maconnectionmaxdnField; }
		set { this.maconnectionmaxdnField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string maconnectionmaxdnvirtual
	{
		get { return this.maconnectionmaxdnvirtualField; }
		set { this.maconnectionmaxdnvirtualField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string madn
	{
		get { return this.madnField; }
		set { this.madnField = value; }
	}

	[System.Xml.Serialization.XmlElement(DataType = "integer")]
	public string madnvirtual
	{
		get { return this.madnvirtualField; }
		set { this.madnvirtualField = value; }
	}

	public double count
	{
		get { return this.countField; }
		set { this.countField = value; }
	}

	[System.Xml.Serialization.XmlArrayItem("item", DataType = "integer", IsNullable = false)]
	public string[] addition
	{
		get { return this.additionField; }
		set { this.additionField = value; }
	}

	public string tecdesc1
	{
		get { return this.tecdesc1Field; }
		set { this.tecdesc1Field = value; }
	}

	public string tecdesc2
	{
		get { return this.tecdesc2Field; }
		set { this.tecdesc2Field = value; }
	}

	public string tecdesc3
	{
		get { return this.tecdesc3Field; }
		set { this.tecdesc3Field = value; }
	}

	public string tecdesc4
	{
		get { return this.tecdesc4Field; }
		set { this.tecdesc4Field = value; }
	}

	public string tecdesc5
	{
		get { return this.tecdesc5Field; }
		set { this.tecdesc5Field = value; }
	}

	public double factor
	{
		get { return this.factorField; }
		set { this.factorField = value; }
	}

	public string ordernumber
	{
		get { return this.ordernumberField; }
		set { this.ordernumberField = value; }
	}

	public string datanormid
	{
		get { return this.datanormidField; }
		set { this.datanormidField = value; }
	}

	public string catalog
	{
		get { return this.catalogField; }
		set { this.catalogField = value; }
	}
}

[System.Serializable]
[System.ComponentModel.DesignerCategory("code")]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.1")]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://schemas.example/hsi")]
public class surfacesBoqitemArticleSupply
{
	private string dnField;
	private string dnvirtualField;
	private double daField;
	private bool daFieldSpecified;
	private string pipekindField;

	[System.Xml.Serialization.XmlAttribute(DataType = "integer")]
	public string dn
	{
		get { return this.dnField; }
		set { this.dnField = value; }
	}

	[System.Xml.Serialization.XmlAttribute(DataType = "integer")]
	public string dnvirtual
	{
		get { return this.dnvirtualField; }
		set { this.dnvirtualField = value; }
	}

	[System.Xml.Serialization.XmlAttribute]
	public double da
	{
		get { return this.daField; }
		set { this.daField = value; }
	}

	[System.Xml.Serialization.XmlIgnore]
	public bool daSpecified
	{
		get { return this.daFieldSpecified; }
		set { this.daFieldSpecified = value; }
	}

	[System.Xml.Serialization.XmlAttribute(DataType = "integer")]
	public string pipekind
	{
		get { return this.pipekindField; }
		set { this.pipekindField = value; }
	}
}
