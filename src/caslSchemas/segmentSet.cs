#pragma warning disable 1591

namespace caslSchemas {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="schemas-hp-com.casl")]
    public enum onOffType {
        
        on,
        
        off,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="schemas-hp-com.casl")]
    public enum busType {
        
        PCI,
        
        USB,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="schemas-hp-com.casl")]
    public enum technologyTypeValue {
        
        WWAN,
        
        WLAN,
        
        Bluetooth,
        
        GPS,
    }
}

#pragma warning restore 1591
