/*
 * Root and body of the termination event. Xml_S2299 maps to the eSocial root in the evtDeslig
 * namespace and creates its EventoDesligamento in the constructor. EventoDesligamento leaves its
 * four children null, so a caller must set each one or that element is omitted.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2299
{
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtDeslig/v_S_01_03_00")]
    [Serializable]
    public class Xml_S2299
    {
        [XmlElement(ElementName = "evtDeslig")]
        public EventoDesligamento EventoDesligamento { get; set; }

        public Xml_S2299()
        {
            EventoDesligamento = new EventoDesligamento();
        }
    }

    [Serializable]
    public class EventoDesligamento
    {
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// The type is the non-periodic identification, written as ideEvento.
        /// </summary>
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEventoPeriodico { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "ideVinculo", Order = 3)]
        public IdentificacaoVinculo IdentificacaoVinculo { get; set; }

        [XmlElement(ElementName = "infoDeslig", Order = 4)]
        public InformacaoDesligamento InformacaoDesligamento { get; set; }
    }
}
