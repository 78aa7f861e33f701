namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.GaebXml {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.gaeb.de/GAEB_DA_XML/200407")]
    public class tgBoQBkdn {
        
        private tgBoQBkdnType typeField;
        
        private string lblBoQBkdnField;
        
        private string lengthField;
        
        private tgYesNo numField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tgBoQBkdnType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string LblBoQBkdn {
            get {
                return this.lblBoQBkdnField;
            }
            set {
                this.lblBoQBkdnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger", Order=2)]
        public string Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public tgYesNo Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
}
