namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.GaebXml {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.gaeb.de/GAEB_DA_XML/200407")]
    public class tgBoQInfo {
        
        private string nameField;
        
        private string lblBoQField;
        
        private tgBoQInfoOutlCompl outlComplField;
        
        private tgBoQBkdn[] boQBkdnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string LblBoQ {
            get {
                return this.lblBoQField;
            }
            set {
                this.lblBoQField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tgBoQInfoOutlCompl OutlCompl {
            get {
                return this.outlComplField;
            }
            set {
                this.outlComplField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BoQBkdn", Order=3)]
        public tgBoQBkdn[] BoQBkdn {
            get {
                return this.boQBkdnField;
            }
            set {
                this.boQBkdnField = value;
            }
        }
    }
}
