/*
 * Wraps the ideStatus element of a totalizer reply so that Totalizador can read its return code
 * and occurrences.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    public class IdentificacaoRecebimentoRetorno
    {
        [XmlElement(ElementName = "ideStatus")]
        public StatusEvento IdentificacaoStatus { get; set; }
    }
}
