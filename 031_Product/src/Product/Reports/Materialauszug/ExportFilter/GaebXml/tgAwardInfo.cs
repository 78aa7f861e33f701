namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.GaebXml {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.gaeb.de/GAEB_DA_XML/200407")]
    public class tgAwardInfo {
        
        private string curField;
        
        private string curLblField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Cur {
            get {
                return this.curField;
            }
            set {
                this.curField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CurLbl {
            get {
                return this.curLblField;
            }
            set {
                this.curLblField = value;
            }
        }
    }
}
