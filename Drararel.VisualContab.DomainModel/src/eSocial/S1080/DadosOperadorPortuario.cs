using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1080;

/// <summary>
/// Rate fields are int, so fractional values cannot be held.
/// </summary>
[Serializable]
public class DadosOperadorPortuario
{
    [XmlElement(ElementName = "aliqRat", Order = 1)]
    public int AliquotaRat { get; set; }

    [XmlElement(ElementName = "fap", Order = 2)]
    public int Fap { get; set; }

    [XmlElement(ElementName = "aliqRatAjust", Order = 3)]
    public int AliquotaRatAjustada { get; set; }
}
