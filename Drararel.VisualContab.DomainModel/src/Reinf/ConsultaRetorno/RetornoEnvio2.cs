/*
 * Models the per-event reply inside a batch result. RetornoEnvio2 has four properties that all map
 * to an element named Reinf, each in a different XML namespace. The serializer fills only the
 * property whose namespace matches the incoming element and leaves the others null.
 * RetornoEnvioReinf likewise has one property per event kind, and EventoRetorno pairs the status
 * block with the receipt information.
 */
using Drararel.VisualContab.Domain.Reinf.ConsultaRetorno;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    public class RetornoEnvio2
    {
        /// <summary>
        /// To learn which event kind arrived, test which of these four properties is non-null.
        /// </summary>
        [XmlElement(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtRet/v2_01_02")]
        public RetornoEnvioReinf Reinf { get; set; }

        [XmlElement(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtTotalContrib/v2_01_02")]
        public RetornoEnvioReinf Reinf2 { get; set; }

        [XmlElement(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtTotal/v2_01_02")]
        public RetornoEnvioReinf ReinfTotal { get; set; }

        [XmlElement(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtRetCons/v2_01_02")]
        public RetornoEnvioReinf ReinfRetCons { get; set; }
    }

    public class RetornoEnvioReinf
    {
        [XmlElement(ElementName = "evtRet")]
        public EventoRetorno EventoRetorno { get; set; }

        /// <summary>
        /// evtTotal and evtTotalContrib share the Totalizador type. The XmlRoot on Totalizador has
        /// no effect here, because it is read as a child element.
        /// </summary>
        [XmlElement(ElementName = "evtTotal")]
        public Totalizador EventoTotalizador { get; set; }

        [XmlElement(ElementName = "evtTotalContrib")]
        public Totalizador EventoTotalizadorContribuicao { get; set; }

        [XmlElement(ElementName = "evtRetCons")]
        public RetornoConsolidado EventoRetornoConsolidado { get; set; }
    }

    public class EventoRetorno
    {
        [XmlElement(ElementName = "ideRecRetorno")]
        public RecRetorno RecRetorno { get; set; }

        [XmlElement(ElementName = "infoRecEv")]
        public InformacaoRecebimentoEvento InformacaoRecebimentoEvento { get; set; }
    }

    public class RecRetorno
    {
        [XmlElement(ElementName = "ideStatus")]
        public StatusEvento Status { get; set; }
    }
}
