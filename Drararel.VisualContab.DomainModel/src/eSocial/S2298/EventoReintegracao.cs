/*
 * Root and body of the reinstatement event. Xml_S2298 maps to the eSocial root element in the
 * evtReintegr namespace and creates an EventoReintegracao on construction. That event's own
 * constructor creates all four children, so a fresh root serializes with every child element
 * present, ready to fill.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2298
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtReintegr/v_S_01_03_00")]
    public class Xml_S2298
    {
        [XmlElement(ElementName = "evtReintegr")]
        public EventoReintegracao EventoReintegracao { get; set; }

        public Xml_S2298()
        {
            EventoReintegracao = new EventoReintegracao();
        }
    }

    [Serializable]
    public class EventoReintegracao
    {

        [XmlAttribute]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "ideVinculo", Order = 3)]
        public IdentificacaoVinculo IdentificacaoVinculo { get; set; }

        [XmlElement(ElementName = "infoReintegr", Order = 4)]
        public InformacaoReintegracao InformacaoReintegracao { get; set; }

        /// <summary>
        /// Because the children are created up front, callers can assign nested values without
        /// building each child first. Setting a child back to null drops its element from the
        /// output.
        /// </summary>
        public EventoReintegracao()
        {
            IdentificacaoEmpregador = new IdentificacaoEmpregador();
            IdentificacaoEvento = new IdentificacaoEventoNaoPeriodico();
            IdentificacaoVinculo = new IdentificacaoVinculo();
            InformacaoReintegracao = new InformacaoReintegracao();
        }
    }
}
