using Drararel.VisualContab.Domain.Reinf.R4080;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    /// <summary>
    /// Establishment block for receipts, naming the paying source.
    /// </summary>
    public class IdentificacaoEstabelecimentoRecebimento : IdentificacaoEstabelecimentoBase
    {
        /// <summary>
        /// Informações sobre o estabelecimento, identificando de modo único os recebimentos do cliente, relativa ao Grupo 3
        /// </summary>
        [XmlElement(ElementName = "ideFont")]
        public IdentificacaoFontePagadora IdentificacaoFontePagadora { get; set; }
    }
}
