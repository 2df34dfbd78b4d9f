/*
 * Establishment for the PJ withholding event, adding the ideBenef element with a legal-entity
 * beneficiary.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    public class IdentificacaoEstabelecimentoPJ : IdentificacaoEstabelecimentoBase
    {
        /// <summary>
        /// Beneficiário - pessoa jurídica
        /// </summary>
        [XmlElement(ElementName = "ideBenef")]
        public IdentificacaoBeneficiarioPJ IdentificacaoBeneficiario { get; set; } = null!;
    }
}
