using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class IdentificacaoEvento
  {
    /// <summary>
    /// Only the string form below is mapped, so this property is not filled when reading XML.
    /// </summary>
    [XmlIgnore]
    public DateTime PeriodoApuracao { get; set; }

    /// <summary>
    /// The setter discards input, so a read perApur value never reaches PeriodoApuracao. Example:
    /// 2023-05-01 is written as "01-05-2023".
    /// </summary>
    [XmlElement(ElementName = "perApur", Order = 1)]
    public string PeriodoApuracaoStr { get => PeriodoApuracao.ToString("dd-MM-yyyy"); set => _ = value; }
  }
}
