/*
 * XML root eSocial for the remuneration event, holding the event as evtRemun.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1200;

[Serializable]
[XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtRemun/v_S_01_03_00")]
public class Xml_S1200
{
    public Xml_S1200()
    {
        // Creating the event here lets callers fill it directly without a null check.
        this.EventoRemuneracao = new EventoRemuneracao();
    }

    /// <summary>
    /// Returns the same namespace URI that XmlRoot gives.
    /// </summary>
    [XmlAttribute(AttributeName = "AtributoNamespace")]
    public string AtributoNamespace { get { return "http://www.esocial.gov.br/schema/evt/evtRemun/v_S_01_03_00"; } }

    [XmlElement(ElementName = "evtRemun")]
    public EventoRemuneracao EventoRemuneracao { get; set; }
}
