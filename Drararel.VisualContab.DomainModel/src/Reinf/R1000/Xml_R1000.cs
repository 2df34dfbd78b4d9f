/*
 * Root document of the contributor registration event: a Reinf element whose evtInfoContri child
 * the constructor creates up front, so callers can fill it directly.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R1000
{
    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtInfoContribuinte/v2_01_02")]
    public class Xml_R1000
    {
        [XmlElement(ElementName = "evtInfoContri")]
        public EventoInformacaoContribuinte EventoInformacaoContribuinte { get; set; }

        public Xml_R1000()
        {
            this.EventoInformacaoContribuinte = new EventoInformacaoContribuinte();
        }
    }
}
