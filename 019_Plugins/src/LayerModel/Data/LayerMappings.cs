namespace ZalroZo.Haustechnik.LayerModel.Data {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Collections.ObjectModel;
    using ZalroZo.Haustechnik.GewerkModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://talrovel.de/LayerMappings.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://talrovel.de/LayerMappings.xsd", IsNullable=false)]
    public class LayerMappings : System.ComponentModel.INotifyPropertyChanged {
        
        private bool _HasChanges;
        
        private ObservableCollection<LayerMapping> layerMappingField;
        
        [XmlIgnore]
        public bool HasChanges {
            get {
                return this._HasChanges;
            }
            set {
                this._HasChanges = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LayerMapping", Order=0)]
        public ObservableCollection<LayerMapping> LayerMapping {
            get {
                return this.layerMappingField;
            }
            set {
                if (Object.ReferenceEquals(this.layerMappingField, value) != true) {
                    this.layerMappingField = value;
                    this.OnPropertyChanged("LayerMapping");
                }
            }
        }
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((LayerMappings.serializer == null)) {
                    LayerMappings.serializer = new System.Xml.Serialization.XmlSerializer(typeof(LayerMappings));
                }
                return LayerMappings.serializer;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public LayerMappings() {
            this.layerMappingField = new ObservableCollection<LayerMapping>();
        }
        
        public virtual void OnPropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        public virtual string Serialize() {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            Serializer.Serialize(sw, this);
            return sw.ToString();
        }
        
        public static bool Deserialize(string xml, out LayerMappings obj, out System.Exception exception) {
            exception = null;
            obj = default(LayerMappings);
            try {
                obj = Deserialize(xml);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string xml, out LayerMappings obj) {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }
        
        public static LayerMappings Deserialize(string xml) {
            System.IO.StringReader stream = null;
            try {
                stream = new System.IO.StringReader(xml);
                return ((LayerMappings)(Serializer.Deserialize(System.Xml.XmlReader.Create(stream))));
            }
            finally {
                if ((stream != null)) {
                    stream.Dispose();
                }
            }
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter sw = System.IO.File.CreateText(fileName);
            XmlSerializer serializer = new XmlSerializer(this.GetType(), "http://talrovel.de/LayerMappings.xsd");
            serializer.Serialize(sw, this);
            sw.Flush();
            sw.Close();
        }
        
        public static bool LoadFromFile(string fileName, out LayerMappings obj, out System.Exception exception) {
            exception = null;
            obj = default(LayerMappings);
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out LayerMappings obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static LayerMappings LoadFromFile(string fileName) {
            using (System.IO.FileStream file = System.IO.File.OpenRead(fileName)) {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(LayerMappings), "http://talrovel.de/LayerMappings.xsd");
                return ((LayerMappings)(serializer.Deserialize(System.Xml.XmlReader.Create(file))));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrovel.de/LayerMappings.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://talrovel.de/LayerMappings.xsd", IsNullable=true)]
    public class LayerMapping : System.ComponentModel.INotifyPropertyChanged {
        
        private string denCadLayerIdField;
        
        private string userDefinedLayerIdField;
        
        private string userSelectedColorIdField;
        
        private LineType userSelectedLineTypeIdField;
        
        private LineWeight userSelectedLineWeightIdField;
        
        public LayerMapping() {
            this.userSelectedColorIdField = "#FF000000";
            this.userSelectedLineTypeIdField = LineType.Continuous;
            this.userSelectedLineWeightIdField = LineWeight.LW_25;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DenCadLayerId {
            get {
                return this.denCadLayerIdField;
            }
            set {
                this.denCadLayerIdField = value;
                this.OnPropertyChanged("DenCadLayerId");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UserDefinedLayerId {
            get {
                return this.userDefinedLayerIdField;
            }
            set {
                this.userDefinedLayerIdField = value;
                this.OnPropertyChanged("UserDefinedLayerId");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("#FF000000")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UserSelectedColorId {
            get {
                return this.userSelectedColorIdField;
            }
            set {
                this.userSelectedColorIdField = value;
                this.OnPropertyChanged("UserSelectedColorId");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(LineType.Continuous)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LineType UserSelectedLineTypeId {
            get {
                return this.userSelectedLineTypeIdField;
            }
            set {
                this.userSelectedLineTypeIdField = value;
                this.OnPropertyChanged("UserSelectedLineTypeId");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(LineWeight.LW_25)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LineWeight UserSelectedLineWeightId {
            get {
                return this.userSelectedLineWeightIdField;
            }
            set {
                this.userSelectedLineWeightIdField = value;
                this.OnPropertyChanged("UserSelectedLineWeightId");
            }
        }
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((LayerMapping.serializer == null)) {
                    LayerMapping.serializer = new System.Xml.Serialization.XmlSerializer(typeof(LayerMapping));
                }
                return LayerMapping.serializer;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual void OnPropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        public virtual string Serialize() {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            Serializer.Serialize(sw, this);
            return sw.ToString();
        }
        
        public static bool Deserialize(string xml, out LayerMapping obj, out System.Exception exception) {
            exception = null;
            obj = default(LayerMapping);
            try {
                obj = Deserialize(xml);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string xml, out LayerMapping obj) {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }
        
        public static LayerMapping Deserialize(string xml) {
            System.IO.StringReader stream = null;
            try {
                stream = new System.IO.StringReader(xml);
                return ((LayerMapping)(Serializer.Deserialize(System.Xml.XmlReader.Create(stream))));
            }
            finally {
                if ((stream != null)) {
                    stream.Dispose();
                }
            }
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter sw = System.IO.File.CreateText(fileName);
            XmlSerializer serializer = new XmlSerializer(this.GetType(), "http://talrovel.de/LayerMappings.xsd");
            serializer.Serialize(sw, this);
            sw.Flush();
            sw.Close();
        }
        
        public static bool LoadFromFile(string fileName, out LayerMapping obj, out System.Exception exception) {
            exception = null;
            obj = default(LayerMapping);
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out LayerMapping obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static LayerMapping LoadFromFile(string fileName) {
            using (System.IO.FileStream file = System.IO.File.OpenRead(fileName)) {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(LayerMapping), "http://talrovel.de/LayerMappings.xsd");
                return ((LayerMapping)(serializer.Deserialize(System.Xml.XmlReader.Create(file))));
            }
        }
        
        private string autoCadLayerTypeField;
        
        /// <summary>
        /// The type of the AutoCAD layer the studio layer is exported to (set in the drawing exporter's grid).
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AutoCadLayerType {
            get {
                return this.autoCadLayerTypeField;
            }
            set {
                this.autoCadLayerTypeField = value;
                this.OnPropertyChanged("AutoCadLayerType");
            }
        }
    }
}
