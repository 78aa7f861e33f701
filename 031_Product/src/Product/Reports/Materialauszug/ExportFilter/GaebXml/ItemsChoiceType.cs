namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.GaebXml {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.gaeb.de/GAEB_DA_XML/200407", IncludeInSchema=false)]
    public enum ItemsChoiceType {
        
        /// <remarks/>
        Image,
        
        /// <remarks/>
        br,
        
        /// <remarks/>
        div,
        
        /// <remarks/>
        ol,
        
        /// <remarks/>
        p,
        
        /// <remarks/>
        page,
        
        /// <remarks/>
        span,
        
        /// <remarks/>
        table,
        
        /// <remarks/>
        ul,
    }
}
