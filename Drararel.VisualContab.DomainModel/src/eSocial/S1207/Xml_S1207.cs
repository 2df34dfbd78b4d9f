/*
 * XML root eSocial for the own-regime beneficiary event.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1207;

[Serializable]
[XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtBenPrRP/v_S_01_03_00")]
public class Xml_S1207
{
    public Xml_S1207() 
    {
        // Creating the event here lets callers fill its fields right away.
        EvtBenPrRP = new EventoRemuneracaoBeneficiarioRegimeProprioPrevidencia();
    }

    /// <summary>
    /// The XmlElement attribute sets the element name to evtBenPrRP.
    /// </summary>
    [XmlElement(ElementName = "evtBenPrRP")]
    public EventoRemuneracaoBeneficiarioRegimeProprioPrevidencia EvtBenPrRP { get; set; }

}
