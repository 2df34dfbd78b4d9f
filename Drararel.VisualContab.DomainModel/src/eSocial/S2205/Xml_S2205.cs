/*
 * Root of the registration-change document: an eSocial element in the event namespace that wraps
 * evtAltCadastral.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2205;

[Serializable]
[XmlRoot(ElementName = "eSocial",Namespace = "http://www.esocial.gov.br/schema/evt/evtAltCadastral/v_S_01_03_00")]
public class Xml_S2205
{
    /// <summary>
    /// Creating the event here gives a new root a complete element tree without further setup.
    /// </summary>
    public Xml_S2205()
    {
        EvtentoAlteracaoCadastral = new EventoAlteracaoCadastral();
    }

    [XmlAttribute(AttributeName = "AtributoNamespace")]
    public string AtributoNamespace => "http://www.esocial.gov.br/schema/evt/evtAltCadastral/v_S_01_03_00";

    [XmlElement(ElementName = "evtAltCadastral")]
    public EventoAlteracaoCadastral EvtentoAlteracaoCadastral { get; set; }
}
