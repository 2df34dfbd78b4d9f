/*
 * Root of the S-1000 employer-information event. Constructing it builds the
 * EventoInformacaoEmpregador chain with both identification blocks ready. infoEmpregador is left
 * for the caller to set before XmlSerializer writes the document.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtInfoEmpregador/v_S_01_03_00")]
    public class Xml_S1000
    {
        /// <summary>
        /// Getter-only property that returns the same namespace URI as the XmlRoot above.
        /// </summary>
        [XmlAttribute(AttributeName = "AtributoNamespace")]
        public string AtributoNamespace
        {
            get
            {
                return "http://www.esocial.gov.br/schema/evt/evtInfoEmpregador/v_S_01_03_00";
            }
        }

        [XmlElement(ElementName = "evtInfoEmpregador")]
        public EventoInformacaoEmpregador EventoInformacaoEmpregador { get; set; }

        public Xml_S1000()
        {
            EventoInformacaoEmpregador = new EventoInformacaoEmpregador();
        }
    }
}
