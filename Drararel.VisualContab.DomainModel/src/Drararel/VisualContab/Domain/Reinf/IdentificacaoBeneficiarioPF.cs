using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    /// <summary>
    /// Beneficiary who is an individual; each list becomes repeated sibling elements, and a null
    /// list writes no element at all.
    /// </summary>
    public class IdentificacaoBeneficiarioPF : IdentificacaoBeneficiarioBase
    {
        /// <summary>
        /// CPF do beneficiário
        /// </summary>
        [XmlElement(ElementName = "cpfBenef")]
        public string CpfCnpj { get; set; } = null!;

        /// <summary>
        /// Nome do beneficiário
        /// </summary>
        [XmlElement(ElementName = "nmBenef")]
        public string Nome { get; set; } = null!;

        /// <summary>
        /// Informações dos dependentes LISTA
        /// </summary>
        [XmlElement(ElementName = "ideDep")]
        public List<DependenteBeneficiario> Dependentes { get; set; } = null!;

        /// <summary>
        /// Each item becomes one repeated idePgto element, with no wrapping list element.
        /// </summary>
        [XmlElement(ElementName = "idePgto")]
        public List<IdentificacaoPagamento> IdentificacaoPagamento { get; set; } = null!;

        /// <summary>
        /// Informações da operadora de planos de saúde Lista
        /// </summary>
        [XmlElement(ElementName = "ideOpSaude")]
        public List<IdentificacaoOperadoraSaude> IdentificacaoOperadoraSaude { get; set; } = null!;
    }
}
