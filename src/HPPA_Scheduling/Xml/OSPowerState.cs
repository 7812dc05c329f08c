using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;

namespace HPPA_Scheduling.Xml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/Schedule.xsd")]
    public enum OSPowerState {
        
        On,
        
        Standby,
        
        Hibernate,
    }

}
