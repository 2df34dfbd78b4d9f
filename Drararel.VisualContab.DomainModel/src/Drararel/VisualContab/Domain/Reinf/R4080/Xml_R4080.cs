/*
 * Root of the R4080 document: a Reinf element in the event's schema namespace, wrapping evtRetRec.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf.R4080
{
    [Serializable, XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evt4080RetencaoRecebimento/v2_01_02")]
    public class Xml_R4080
    {
        [XmlElement(ElementName = "evtRetRec")]
        public EventoRetencaoRecebimento EventoRetencaoRecebimento { get; set; }

        /// <summary>
        /// Building the event here gives callers a ready contributor inside
        /// EventoRetencaoRecebimento.
        /// </summary>
        public Xml_R4080()
        {
            EventoRetencaoRecebimento = new EventoRetencaoRecebimento();
        }
    }
}
