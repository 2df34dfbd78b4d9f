/*
 * Holds only the nrRecArqBase receipt number from a totalizer reply.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    public class InformacaoTotalizador
    {
        [XmlElement(ElementName = "nrRecArqBase")]
        public string NumeroRecibo { get; set; }
    }
}
