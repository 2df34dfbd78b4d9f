/*
 * Root of the monitoring document: an eSocial element in the event namespace that holds evtMonit.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220;

[Serializable]
[XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtMonit/v_S_01_03_00")]
public class Xml_S2220
{
    [XmlAttribute(AttributeName = "AtributoNamespace")]
    public string AtributoNamespace => "http://www.esocial.gov.br/schema/evt/evtMonit/v_S_01_03_00";
    [XmlElement(ElementName = "evtMonit")]
    public EventoMonitoramento EventoMonitoramento { get; set; }

    /// <summary>
    /// The target-typed new() creates an EventoMonitoramento, so the root always has its child.
    /// </summary>
    public Xml_S2220()
    {
        this.EventoMonitoramento = new();
    }
}
