/*
 * Describes an intermittent-work call-up event for XmlSerializer: the Id attribute plus four child
 * elements written in fixed Order 1 to 4 (ideEvento, ideEmpregador, ideVinculo, infoConvInterm). A
 * child property left null is omitted from the output.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    [Serializable]
    public class EventoConvocacaoIntermitente
    {
        /// <summary>
        /// With no name given, the attribute is written as Id.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEventoNaoPeriodico { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "ideVinculo", Order = 3)]
        public IdentificacaoVinculo IdentificacaoVinculo { get; set; }

        [XmlElement(ElementName = "infoConvInterm", Order = 4)]
        public InformacaoConvocacaoIntermitente InformacaoConvocacaoIntermitente { get; set; }
    }
}
