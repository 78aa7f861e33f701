using System;
using System.Xml.Serialization;
using System.IO;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.GaebXml
{
    // 
    // Der Quellcode wurde automatisch generiert von xsd, Version=4.0.30319.18034.
    // 

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.gaeb.de/GAEB_DA_XML/200407")]
    [System.Xml.Serialization.XmlRootAttribute("GAEB", Namespace="http://www.gaeb.de/GAEB_DA_XML/200407", IsNullable=false)]
    public class tgGAEB {
    
        private tgGAEBInfo gAEBInfoField;
        private tgPrjInfo prjInfoField;
        private tgAward awardField;
    
        private tgAddText[] addTextField;
    
        private string spaceField;
    
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tgGAEBInfo GAEBInfo {
            get {
                return this.gAEBInfoField;
            }
            set {
                this.gAEBInfoField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tgPrjInfo PrjInfo {
            get {
                return this.prjInfoField;
            }
            set {
                this.prjInfoField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public tgAward Award {
            get {
                return this.awardField;
            }
            set {
                this.awardField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute("AddText", Order=3)]
        public tgAddText[] AddText {
            get {
                return this.addTextField;
            }
            set {
                this.addTextField = value;
            }
        }
    
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.w3.org/XML/1998/namespace")]
        public string space {
            get {
                return this.spaceField;
            }
            set {
                this.spaceField = value;
            }
        }

        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(tgGAEB));
                }
                return serializer;
            }
        }

        public virtual string Serialize()
        {
            StreamReader reader = null;
            MemoryStream memoryStream =null;
            try
            {
                memoryStream = new MemoryStream();
                Serializer.Serialize(memoryStream, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                reader = new StreamReader(memoryStream);
                return reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
        }

        public static bool Deserialize(string xml, out tgGAEB obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(xml);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string xml, out tgGAEB obj)
        {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }

        public static tgGAEB Deserialize(string xml)
        {
            System.IO.StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(xml);
                return ((tgGAEB)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader!= null)
                {
                    stringReader.Dispose();
                }
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                this.SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xmlString = this.Serialize();
                System.IO.FileInfo xmlFile  =new FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Dispose();
                }
            }
        }

        public static bool LoadFromFile(string fileName, out tgGAEB obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out tgGAEB obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static tgGAEB LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return tgGAEB.Deserialize(xmlString);
            }
            finally
            {
                if (file != null)
                {
                    file.Dispose();
                }
                if (sr != null)
                {
                    sr.Dispose();
                }
            }
        }

        #region Serializer
        
        private static XmlSerializer serializer;
        #endregion
    }
}
