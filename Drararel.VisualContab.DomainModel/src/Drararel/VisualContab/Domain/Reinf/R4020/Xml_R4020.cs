/*
 * Root of the R4020 document: a Reinf element in the event's schema namespace, wrapping evtRetPJ.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf.R4020
{
    [Serializable, XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evt4020PagtoBeneficiarioPJ/v2_01_02")]
    public class Xml_R4020
    {
        [XmlElement(ElementName = "evtRetPJ")]
        public EventoRetencaoPJ EventoRetencaoPessoaJuridica { get; set; }

        /// <summary>
        /// Building the event here lets callers fill its contributor without creating intermediate
        /// objects first.
        /// </summary>
        public Xml_R4020()
        {
            EventoRetencaoPessoaJuridica = new EventoRetencaoPJ();
        }
    }
}
