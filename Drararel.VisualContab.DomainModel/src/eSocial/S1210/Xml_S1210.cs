/*
 * XML root eSocial for the payments event, holding the event as evtPgtos. The constructor creates
 * the event so callers can fill it directly.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1210;

[Serializable]
[XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtPgtos/v_S_01_03_00")]
public class Xml_S1210
{
    public Xml_S1210()
    {
        EventoPagamento = new EventoPagamento();
    }

    [XmlElement("evtPgtos")]
    public EventoPagamento EventoPagamento { get; set; }
}
