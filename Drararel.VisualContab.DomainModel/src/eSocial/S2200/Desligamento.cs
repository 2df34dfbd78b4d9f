using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2200;

[Serializable]
public class Desligamento
{
    [XmlIgnore]
    public DateTime DataDesligamento { get; set; }

    /// <summary>
    /// Like the other dates, this one uses year-month-day, for example 2024-03-05. It has
    /// a setter, so XmlSerializer writes it.
    /// </summary>
    [XmlElement(ElementName = "dtDeslig", Order = 1)]
    public string DtDesligStr
    {
        get => DataDesligamento.ToString("yyyy-MM-dd");
        set => DataDesligamento = DateTime.Parse(value);
    }
}
