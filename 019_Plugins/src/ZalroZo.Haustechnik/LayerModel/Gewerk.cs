namespace ZalroZo.Haustechnik
{
    using System;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrovel.de/TalrovelLayer.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://talrovel.de/TalrovelLayer.xsd", IsNullable=false)]
    public enum Gewerk {
        /// <summary>
        /// Gewerk TW
        /// </summary>
        TW,
        
        /// <summary>
        /// Gewerk AW
        /// </summary>
        AW,
        
        /// <summary>
        /// Gewerk HZ
        /// </summary>
        HZ,
        
        /// <summary>
        /// Gewerk HH
        /// </summary>
        HH,
        
        /// <summary>
        /// Gewerk NG
        /// </summary>
        NG,
        
        /// <summary>
        /// Gewerk ALL
        /// </summary>
        ALL,

        /// <summary>
        /// Allgemein (kein Fachgewerk)
        /// </summary>
        General,
    }
}
