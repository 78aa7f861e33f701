[System.Serializable]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://schemas.example/LayerMapping.xsd")]
[System.Diagnostics.DebuggerStepThrough]
[System.Xml.Serialization.XmlRoot(Namespace = "http://schemas.example/LayerMapping.xsd", IsNullable = false)]
[System.ComponentModel.DesignerCategory("code")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.1")]
public class layermappings
{
	private layermappingsLayermapping[] layermappingField;

	[System.Xml.Serialization.XmlElement("layermapping")]
	public layermappingsLayermapping[] layermapping
	{
		get { return this.layermappingField; }
		set { this.layermappingField = value; }
	}
}

[System.Serializable]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://schemas.example/LayerMapping.xsd")]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.1")]
[System.ComponentModel.DesignerCategory("code")]
public class layermappingsLayermapping
{
	private string talrovelLayerField;
	private string studioLayerField;
	private bool erdreichverlegtField;

	[System.Xml.Serialization.XmlAttribute]
	public string TalrovelLayer
	{
		get { return this.talrovelLayerField; }
		set { this.talrovelLayerField = value; }
	}

	[System.Xml.Serialization.XmlAttribute]
	public string StudioLayer
	{
		get { return this.studioLayerField; }
		set { this.studioLayerField = value; }
	}

	[System.Xml.Serialization.XmlAttribute]
	public bool Erdreichverlegt
	{
		get { return this.erdreichverlegtField; }
		set { this.erdreichverlegtField = value; }
	}
}
