/*
 * XML root eSocial for the port operator event. With no XmlElement attribute, the child element
 * takes the property name, evtTabOperPort.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1080;
[Serializable]
[XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtTabOperPort/v04_02_01")]
public class Xml_S1080
{
    public Xml_S1080()
    {
        evtTabOperPort = new EvtTabOperPort();
    }

    public EvtTabOperPort evtTabOperPort { get; set; }
}
