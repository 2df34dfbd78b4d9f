/*
 * Shape of a totalizing event: an id attribute, then ideEvento, ideContrib, ideRecRetorno,
 * infoRecEv and infoTotal. No constructor creates the children, so absent ones stay null.
 * ideEvento uses the IdentificacaoEvento declared here, which holds only perApur as raw text. That
 * class takes precedence within this namespace over the Reinf one and its defaults.
 */
using Drararel.VisualContab.DomainModel.Reinf.R5001;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5011
{
    public class EventoTotalContribuicao
    {
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento")]
        public IdentificacaoEvento IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideContrib")]
        public IdentificacaoEmpregadorAssociacaoRepasse IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "ideRecRetorno")]
        public InformacoesReciboRetorno InformacoesReciboRetorno { get; set; }

        [XmlElement(ElementName = "infoRecEv")]
        public R5001.InformacoesProcessamentoEventos InformacoesProcessamentoEventos { get; set; }

        [XmlElement(ElementName = "infoTotal")]
        public InformacoesTotalizadores InformacoesTotalizadores { get; set; }
    }

    public class IdentificacaoEvento
    {
        [XmlElement(ElementName = "perApur", Order = 1)]
        public string PeriodoApuracaoStr { get; set; }
    }
}
