/*
 * Identifies the beneficiary by CPF and carries one payment statement as dmDev, written in that
 * order.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1207;

[Serializable]
public class IdentificacaoBeneficiarioRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "cpfBenef", Order = 1)]
    public string CpfBeneficiario { get; set; }

    [XmlElement(ElementName = "dmDev", Order = 2)]
    public DemonstrativoValorBeneficiarioRegimeProprioPrevidencia DemonstrativoValores { get; set; }
}
