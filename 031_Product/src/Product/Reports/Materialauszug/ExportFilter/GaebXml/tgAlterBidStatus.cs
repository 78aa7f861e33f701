namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.GaebXml {
    using System.Xml.Serialization;

    /// <summary>
    /// Simple type for the MW AlterBidStatus, to limit the values that can be entered. 
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.gaeb.de/GAEB_DA_XML/200407")]
    public enum tgAlterBidStatus {
        
        /// <remarks/>
        Identical,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("N/A")]
        NA,
        
        /// <remarks/>
        Modified,
        
        /// <remarks/>
        New,
    }
}
