using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1070;
/// <summary>
/// Suspension of a tax demand granted in the case (infoSusp); the decision date goes out as
/// yyyy-MM-dd.
/// </summary>
[Serializable]
public class InfoSusp
{
    [XmlElement(ElementName = "codSusp", Order = 1)]
    public string CodigoSuspensao { get; set; }

    [XmlElement(ElementName = "indSusp", Order = 2)]
    public string IndicativoSuspensao { get; set; }

    [XmlIgnore]
    public DateTime DataDecisao { get; set; }

    [XmlElement(ElementName = "dtDecisao", Order = 3)]
    public string DataDecisaoStr { get => DataDecisao.ToString("yyyy-MM-dd"); set { } }

    [XmlElement(ElementName = "indDeposito", Order = 4)]
    public string IndicativoDeposito { get; set; }
}
