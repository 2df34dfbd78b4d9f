/*
 * Models the accident-report event body: Id attribute, then ideEvento, ideEmpregador, ideVinculo
 * and cat, in that order.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2210
{
    [Serializable()]
    public class EventoCAT
    {
        /// <summary>
        /// Creates the event, employer and report parts. IdentificacaoVinculo is left null, so
        /// ideVinculo is written only after a caller assigns it.
        /// </summary>
        public EventoCAT()
        {
            this.IdentificacaoEvento = new IdentificacaoEventoNaoPeriodico();
            this.IdentificacaoEmpregador = new IdentificacaoEmpregador();
            this.ComunicacaoAcidenteTrabalho = new ComunicacaoAcidenteTrabalho();
        }

        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "ideVinculo", Order = 3)]
        public IdentificacaoVinculo IdentificacaoVinculo { get; set; }

        [XmlElement(ElementName = "cat", Order = 4)]
        public ComunicacaoAcidenteTrabalho ComunicacaoAcidenteTrabalho { get; set; }

    }
}
