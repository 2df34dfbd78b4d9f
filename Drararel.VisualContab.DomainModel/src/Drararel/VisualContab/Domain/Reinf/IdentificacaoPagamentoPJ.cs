using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    /// <summary>
    /// Payment block for a company; unlike the individual form it holds a single infoPgto, not a
    /// list.
    /// </summary>
    public class IdentificacaoPagamentoPJ : IdentificacaoPagamentoBase
    {
        /// <summary>
        /// Informações sobre o pagamento das remunerações
        /// </summary>
        [XmlElement(ElementName = "infoPgto")]
        public InformacaoPagamentoPJ InformacaoPagamentoPJ { get; set; } = null!;
    }
}
