using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    /// <summary>
    /// Fields shared by the individual and company payment blocks; natRend is always written, even
    /// when it is zero.
    /// </summary>
    public class IdentificacaoPagamentoBase
    {
        /// <summary>
        /// Natureza do rendimento, conforme tabela 01.
        /// </summary>
        [XmlElement(ElementName = "natRend")]
        public int NaturezaRendimento { get; set; }

        /// <summary>
        /// Observações relacionadas às informações do bloco Pagamento. Neste campo o declarante poderá informar, por exemplo, o código e descrição da natureza do rendimento em notação interna da empresa. Este campo é opcional, mas se preenchido, possui limite máximo de 200 caracteres.
        /// </summary>
        [XmlElement(ElementName = "observ")]
        public string? Observacao { get; set; }
    }
}
