/*
 * Person-beneficiary payment group. Each InformacaoPagamentoPF becomes its own infoPgto element
 * after the inherited nature and observation fields.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    public class IdentificacaoPagamento : IdentificacaoPagamentoBase
    {
        /// <summary>
        /// Informações dos pagamentos efetuados
        /// </summary>
        [XmlElement(ElementName = "infoPgto")]
        public List<InformacaoPagamentoPF> InformacaoPagamentoPF { get; set; } = null!;
    }
}
