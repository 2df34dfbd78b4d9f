using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  public class InformacoesProcessamentoEventos
  {
    /// <summary>
    /// Despite the property name, this maps the delivery protocol number element.
    /// </summary>
    [XmlElement(ElementName = "nrProtEntr", Order = 1)]
    public string TipoOcorrencia { get; set; }

    [XmlIgnore]
    public DateTime DataHoraProcessamento { get; set; }

    /// <summary>
    /// "hh" is a 12-hour clock with no AM/PM marker, so 14:05 and 02:05 both give "02:05". The
    /// setter reads that same pattern, or a general date and time such as xs:dateTime.
    /// </summary>
    [XmlElement(ElementName = "dhProcess", Order = 2)]
    public string DataHoraProcessamentoStr { get => DataHoraProcessamento.ToString("dd-MM-yyyy hh:mm:ss"); set => DataHoraProcessamento = ParseDataHora(value); }

    private static DateTime ParseDataHora(string value) =>
      DateTime.TryParseExact(value, "dd-MM-yyyy hh:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)
      || DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out d) ? d : default;

    [XmlElement(ElementName = "tpEv", Order = 3)]
    public string TipoEvento { get; set; }

    [XmlElement(ElementName = "idEv", Order = 4)]
    public string IdEvento { get; set; }

    [XmlElement(ElementName = "hash", Order = 5)]
    public string Hash { get; set; }
  }
}
