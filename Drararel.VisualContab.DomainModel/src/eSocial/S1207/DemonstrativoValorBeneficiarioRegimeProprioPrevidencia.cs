/*
 * One benefit payment statement: benefit type, benefit number, statement id and items, in that
 * order. tpBenef is an int and so is always written.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1207;

[Serializable]
public class DemonstrativoValorBeneficiarioRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "tpBenef", Order = 1)]
    public int TipoBeneficio { get; set; }

    [XmlElement(ElementName = "nrBenefic", Order = 2)]
    public string NumeroBeneficio { get; set; }

    [XmlElement(ElementName = "ideDmDev", Order = 3)]
    public string IdentificadorDemonstrativoValores { get; set; }

    /// <summary>
    /// This holds a single object, so at most one itens element is written.
    /// </summary>
    [XmlElement(ElementName = "itens", Order = 4)]
    public ItemDemonstrativoValorBeneficiarioRegimeProprioPrevidencia ItensDemonstrativoValores { get; set; }

}
