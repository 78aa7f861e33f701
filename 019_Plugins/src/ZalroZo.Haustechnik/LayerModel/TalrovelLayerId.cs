namespace ZalroZo.Haustechnik {

    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="http://talrovel.de/TalrovelLayer.xsd")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://talrovel.de/TalrovelLayer.xsd", IsNullable = false)]
    public enum TalrovelLayerId {
        
        /// <remarks/>
        DENDOBJ,
        
        /// <remarks/>
        DENDOBJ_Beschriftung,
        
        /// <remarks/>
        TWOBJ,
        
        /// <remarks/>
        KW,
        
        /// <remarks/>
        WW,
        
        /// <remarks/>
        ZK,
        
        /// <remarks/>
        TWOBJ_Beschriftung,
        
        /// <remarks/>
        KW_Beschriftung,
        
        /// <remarks/>
        WW_Beschriftung,
        
        /// <remarks/>
        ZK_Beschriftung,
        
        /// <remarks/>
        AWOBJ,
        
        /// <remarks/>
        SW,
        
        /// <remarks/>
        RW,
        
        /// <remarks/>
        LT,
        
        /// <remarks/>
        AMW,
        
        /// <remarks/>
        DR,
        
        /// <remarks/>
        NE,
        
        /// <remarks/>
        AWOBJ_Beschriftung,
        
        /// <remarks/>
        SW_Beschriftung,
        
        /// <remarks/>
        RW_Beschriftung,
        
        /// <remarks/>
        LT_Beschriftung,
        
        /// <remarks/>
        AMW_Beschriftung,
        
        /// <remarks/>
        DR_Beschriftung,
        
        /// <remarks/>
        NE_Beschriftung,
        
        /// <remarks/>
        HZOBJ,
        
        /// <remarks/>
        VL,
        
        /// <remarks/>
        RL,
        
        /// <remarks/>
        HZOBJ_Beschriftung,
        
        /// <remarks/>
        VL_Beschriftung,
        
        /// <remarks/>
        RL_Beschriftung,
        
        /// <remarks/>
        HL_AW,
        
        /// <remarks/>
        HL_IW,
        
        /// <remarks/>
        HL_WD,
        
        /// <remarks/>
        HL_AF,
        
        /// <remarks/>
        HL_IF,
        
        /// <remarks/>
        HL_DF,
        
        /// <remarks/>
        HL_AT,
        
        /// <remarks/>
        HL_IT,
        
        /// <remarks/>
        HL_DE,
        
        /// <remarks/>
        HL_DD,
        
        /// <remarks/>
        HL_BD,
        
        /// <remarks/>
        HL_BA,
        
        /// <remarks/>
        HL_FB,
        
        /// <remarks/>
        HL_AB,
        
        /// <remarks/>
        HL_DA,
        
        /// <remarks/>
        HL_GA,
        
        /// <remarks/>
        HL_GW,
        
        /// <remarks/>
        HL_RS,
        
        /// <remarks/>
        HL_RLT_ZU,
        
        /// <remarks/>
        HL_RLT_AB,
        
        /// <remarks/>
        HL_RLT_UES,
        
        /// <remarks/>
        HL_RLT_UES_UP,
        
        /// <remarks/>
        HL_RLT_UES_DOWN,
        
        /// <remarks/>
        HL_WR,
        
        /// <remarks/>
        HL_PRDA,
        
        /// <remarks/>
        HL_PRGA,
        
        /// <remarks/>
        HL_KONSTR,
        
        /// <remarks/>
        NGOBJ,
        
        /// <remarks/>
        NG,
        
        /// <remarks/>
        NGOBJ_Beschriftung,
        
        /// <remarks/>
        NG_Beschriftung,
        
        /// <remarks/>
        GS,
        
        /// <remarks/>
        Beschriftung,
        
        /// <remarks/>
        METADATEN,
        
        /// <remarks/>
        Zeichnungsrahmen,
        
        /// <remarks/>
        Texte,
        
        /// <remarks/>
        Viewport,
        
        /// <remarks>Der Layer der Geschossrahmen (Talrovel-Zeichnungen).</remarks>
        GeschossRahmenGsw,
        
        /// <remarks>Kein bekannter Layer.</remarks>
        Unknown,
    }
}
