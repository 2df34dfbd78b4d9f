using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class IdentificacaoEvento
  {
    /// <summary>
    /// Only the string form below is mapped; this property is filled through it when reading XML.
    /// </summary>
    [XmlIgnore]
    public DateTime PeriodoApuracao { get; set; }

    /// <summary>
    /// The setter parses input, so a read perApur value reaches PeriodoApuracao. Example:
    /// 2023-05-01 is written as "2023-05".
    /// </summary>
    [XmlElement(ElementName = "perApur", Order = 1)]
    public string PeriodoApuracaoStr { get => PeriodoApuracao.ToString("yyyy-MM", CultureInfo.InvariantCulture); set => PeriodoApuracao = DateTime.TryParseExact(value, "yyyy-MM", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : default; }
  }
}
