/*
 * One exam: date, procedure, optional note, order and result indicator, written in Order 1 to 5.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220;

[Serializable]
public class Exame
{
    [XmlIgnore]
    public DateTime DataExame { get; set; }

    /// <summary>
    /// Derived from DataExame, which is not nullable, so an unset date is written as 0001-01-01.
    /// </summary>
    [XmlElement(ElementName = "dtExm", Order = 1)]
    public string DataExameStr
    {
        get => DataExame.ToString("yyyy-MM-dd");
        set { }
    }

    [XmlElement(ElementName = "procRealizado", Order = 2)]
    public string ProcRealizado { get; set; }

    /// <summary>
    /// A null ObsProc writes no obsProc element.
    /// </summary>
    [XmlElement(ElementName = "obsProc", Order = 3)]
    [DefaultValue(null)]
    public string ObsProc { get; set; }

    [XmlElement(ElementName = "ordExame", Order = 4)]
    public int OrdExame { get; set; }

    [XmlElement(ElementName = "indResult", Order = 5)]
    public int IndicacaoResultado { get; set; }
}
