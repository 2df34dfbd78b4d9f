/*
 * Another call-up event shape. The first three children match EventoConvocacaoIntermitente, but
 * infoConvInterm uses a different details type. Here jornada and localTrab sit directly under the
 * event as Order 5 and 6 instead of inside infoConvInterm.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    [Serializable]
    public class EventoConvocacaoTrabalhoIntermitente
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

        [XmlElement(ElementName = "infoConvInterm", Order = 4)]
        public InformacaoConvocacaoTrabalhoIntermitente InformacaoConvocacaoTrabalhoIntermitente { get; set; }

        [XmlElement(ElementName = "jornada", Order = 5)]
        public Jornada Jornada { get; set; }

        [XmlElement(ElementName = "localTrab", Order = 6)]
        public LocalTrabalho LocalTrabalho { get; set; }
    }
}
