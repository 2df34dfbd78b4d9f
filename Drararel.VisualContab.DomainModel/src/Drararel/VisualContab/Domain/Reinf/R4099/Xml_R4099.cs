/*
 * Root of the R4099 document: a Reinf element in its own schema namespace, wrapping evtFech.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf.R4099
{
    [Serializable, XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evt4099FechamentoDirf/v2_01_02")]
    public class Xml_R4099
    {
        [XmlElement(ElementName = "evtFech")]
        public EventoFechamento EventoFechamento { get; set; }

        /// <summary>
        /// Building the closing event here gives callers a ready contributor to fill.
        /// </summary>
        public Xml_R4099()
        {
            EventoFechamento = new EventoFechamento();
        }
    }
}
