namespace ZalroZo.Haustechnik.LayerModel.Data {
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrovel.de/LayerMappings.xsd")]
    public enum LineType {
        
        /// <remarks/>
        Continuous,
        
        /// <remarks/>
        CENTER,
        
        /// <remarks/>
        DASHDOT,
        
        /// <remarks/>
        DASHED,
        
        /// <remarks/>
        HIDDEN,
        
        /// <remarks/>
        HIDDEN2,
        
        /// <remarks/>
        BORDER,
        
        /// <remarks/>
        BORDER2,
        
        /// <remarks/>
        BORDERX2,
        
        /// <remarks/>
        CENTER2,
        
        /// <remarks/>
        CENTERX2,
        
        /// <remarks/>
        DASHDOT2,
        
        /// <remarks/>
        DASHDOTX2,
        
        /// <remarks/>
        DASHED2,
        
        /// <remarks/>
        DASHEDX2,
        
        /// <remarks/>
        DIVIDE,
        
        /// <remarks/>
        DIVIDE2,
        
        /// <remarks/>
        DIVIDEX2,
        
        /// <remarks/>
        DOT,
        
        /// <remarks/>
        DOT2,
        
        /// <remarks/>
        DOTX2,
        
        /// <remarks/>
        HIDDENX2,
        
        /// <remarks/>
        PHANTOM,
        
        /// <remarks/>
        PHANTOM2,
        
        /// <remarks/>
        PHANTOMX2,
        
        /// <remarks/>
        DASHED0,
        
        /// <remarks/>
        DOT0,
        
        /// <remarks/>
        DASHDOT0,
        
        /// <remarks/>
        DASHDOTDOT0,
        
        /// <remarks/>
        INVISIBLE,
        
        /// <remarks/>
        USER_DASHED,
        
        /// <remarks/>
        USER_DASHDOT,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrovel.de/LayerMappings.xsd")]
    public enum LineWeight {
        
        /// <remarks/>
        LW_0,
        
        /// <remarks/>
        LW_5,
        
        /// <remarks/>
        LW_9,
        
        /// <remarks/>
        LW_13,
        
        /// <remarks/>
        LW_15,
        
        /// <remarks/>
        LW_18,
        
        /// <remarks/>
        LW_20,
        
        /// <remarks/>
        LW_25,
        
        /// <remarks/>
        LW_30,
        
        /// <remarks/>
        LW_35,
        
        /// <remarks/>
        LW_40,
        
        /// <remarks/>
        LW_50,
        
        /// <remarks/>
        LW_53,
        
        /// <remarks/>
        LW_60,
        
        /// <remarks/>
        LW_70,
        
        /// <remarks/>
        LW_80,
        
        /// <remarks/>
        LW_90,
        
        /// <remarks/>
        LW_100,
        
        /// <remarks/>
        LW_106,
        
        /// <remarks/>
        LW_120,
        
        /// <remarks/>
        LW_140,
        
        /// <remarks/>
        LW_158,
        
        /// <remarks/>
        LW_200,
        
        /// <remarks/>
        LW_211,
    }
}
