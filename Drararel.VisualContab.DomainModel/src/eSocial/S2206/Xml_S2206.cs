/*
 * Root of the contract-change document: an eSocial element in the event namespace that wraps
 * evtAltContratual.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2206;

[Serializable]
[XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtAltContratual/v_S_01_03_00")]
public class Xml_S2206
{
    /// <summary>
    /// Building the event here gives a new root its child element without further setup.
    /// </summary>
    public Xml_S2206()
    {
        EventoAlteracaoContratual = new EventoAlteracaoContratual();
    }

    [XmlAttribute(AttributeName = "AtributoNamespace")]
    public string AtributoNamespace => "http://www.esocial.gov.br/schema/evt/evtAltContratual/v_S_01_03_00";

    [XmlElement(ElementName = "evtAltContratual")]
    public EventoAlteracaoContratual EventoAlteracaoContratual { get; set; }
}
