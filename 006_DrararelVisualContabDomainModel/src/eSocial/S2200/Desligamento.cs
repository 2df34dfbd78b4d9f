using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2200;

[Serializable]
public class Desligamento
{
    [XmlIgnore]
    public DateTime DataDesligamento { get; set; }

    /// <summary>
    /// Unlike the other dates, this one uses day-month-year, for example 05-03-2024. It is
    /// getter-only, so XmlSerializer does not write it.
    /// </summary>
    [XmlElement(ElementName = "dtDeslig", Order = 1)]
    public string DtDesligStr => DataDesligamento.ToString("dd-MM-yyyy");
}
