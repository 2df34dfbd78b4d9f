/*
 * Identifies a legal-entity beneficiary by CNPJ and name, with that beneficiary's payments.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    public class IdentificacaoBeneficiarioPJ : IdentificacaoBeneficiarioBase
    {
        /// <summary>
        /// CNPJ do beneficiário
        /// </summary>
        [XmlElement(ElementName = "cnpjBenef")]
        public string CpfCnpj { get; set; }

        /// <summary>
        /// Nome do beneficiário
        /// </summary>
        [XmlElement(ElementName = "nmBenef")]
        public string Nome { get; set; }

        /// <summary>
        /// XmlElement on a list writes one idePgto element per item with no wrapper element. A null
        /// list writes none.
        /// </summary>
        [XmlElement(ElementName = "idePgto")]
        public List<IdentificacaoPagamentoPJ> IdentificacaoPagamento { get; set; }
    }
}
