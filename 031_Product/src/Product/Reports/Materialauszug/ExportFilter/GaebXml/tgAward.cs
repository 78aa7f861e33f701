namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.GaebXml {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.gaeb.de/GAEB_DA_XML/200407")]
    public class tgAward {
        
        private tgAwardDP dPField;
        
        private tgAwardInfo awardInfoField;
        
        private tgBoQ boQField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tgAwardDP DP {
            get {
                return this.dPField;
            }
            set {
                this.dPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tgAwardInfo AwardInfo {
            get {
                return this.awardInfoField;
            }
            set {
                this.awardInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tgBoQ BoQ {
            get {
                return this.boQField;
            }
            set {
                this.boQField = value;
            }
        }
    }
}
