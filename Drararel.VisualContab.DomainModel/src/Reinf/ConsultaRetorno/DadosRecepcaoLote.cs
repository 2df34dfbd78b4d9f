/*
 * Shapes part of a batch reply for XmlSerializer. DadosRecepcaoLote holds an id attribute and an
 * evento element read into EventoTotalizador, which nests ideRecRetorno and its StatusEvento.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    public class DadosRecepcaoLote
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlElement("evento")]
        public EventoTotalizador EventoTotalizador { get; set; }

        /// <summary>
        /// Creating the nested EventoTotalizador up front lets callers set its fields without first
        /// checking for null.
        /// </summary>
        public DadosRecepcaoLote()
        {
            this.EventoTotalizador = new EventoTotalizador();
        }
    }

    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtTotal/v2_01_02")]
    public class EventoTotalizador
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlElement("ideRecRetorno")]
        public ideRecRetorno ideRecRetorno { get; set; }
    }

    public class ideRecRetorno
    {
        /// <summary>
        /// This property has no XmlElement attribute, so the serializer matches it by its own name,
        /// ideStatus.
        /// </summary>
        public StatusEvento ideStatus { get; set; }
    }
}
