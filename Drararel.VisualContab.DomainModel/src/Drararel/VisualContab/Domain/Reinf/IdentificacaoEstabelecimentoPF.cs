/*
 * Establishment for the PF withholding event, adding the ideBenef element with a person
 * beneficiary.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    public class IdentificacaoEstabelecimentoPF : IdentificacaoEstabelecimentoBase
    {
        /// <summary>
        /// Beneficiário - pessoa física
        /// </summary>
        [XmlElement(ElementName = "ideBenef")]
        public IdentificacaoBeneficiarioPF IdentificacaoBeneficiario { get; set; } = null!;
    }
}
