/*
 * XML root eSocial for the own-regime remuneration event. The child element takes the property
 * name, evtRmnRPPS, and the constructor creates it empty.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;

[Serializable]
[XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtRmnRPPS/v_S_01_03_00")]
public class Xml_S1202
{

    public Xml_S1202()
    {
        evtRmnRPPS = new EventoRemuneracaoTrabalhadorRegimeProprioPrevidencia();
    }

    public EventoRemuneracaoTrabalhadorRegimeProprioPrevidencia evtRmnRPPS { get; set; }
}
