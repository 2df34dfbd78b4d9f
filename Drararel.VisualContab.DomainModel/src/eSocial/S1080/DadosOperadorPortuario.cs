/*
 * Carries three numeric values that XmlSerializer writes as the aliqRat, fap and aliqRatAjust
 * elements, in that order.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1080;

[Serializable]
public class DadosOperadorPortuario
{
    /// <summary>
    /// An int, unlike the other two, so it cannot hold a fraction.
    /// </summary>
    [XmlElement(ElementName = "aliqRat", Order = 1)]
    public int AliquotaRat { get; set; }

    [XmlElement(ElementName = "fap", Order = 2)]
    public double Fap { get; set; }

    [XmlElement(ElementName = "aliqRatAjust", Order = 3)]
    public double AliquotaRatAjustada { get; set; }
}
