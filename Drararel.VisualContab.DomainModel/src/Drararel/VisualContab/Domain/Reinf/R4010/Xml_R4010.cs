/*
 * Root of the R4010 document: a Reinf element in the event's schema namespace, wrapping evtRetPF.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf.R4010
{
    [Serializable, XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evt4010PagtoBeneficiarioPF/v2_01_02")]
    public class Xml_R4010
    {
        [XmlElement(ElementName = "evtRetPF")]
        public EventoRetencaoPF EventoRetencaoPessoaFisica { get; set; }

        /// <summary>
        /// Building the event here lets callers fill its contributor without creating intermediate
        /// objects first.
        /// </summary>
        public Xml_R4010()
        {
            EventoRetencaoPessoaFisica = new EventoRetencaoPF();
        }
    }
}
