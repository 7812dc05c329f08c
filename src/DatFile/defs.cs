using System;

namespace DatFile
{
#pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/HPPA_Dat.xsd")]
    public enum PlanName
    {

        Mobile, Performance, IXVEVO
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/HPPA_Dat.xsd")]
    public enum PowerSourceName
    {

        AC, DC
    }

    #pragma warning restore 1591
}
