/*
 * Holds a return code, its text and the recorded occurrences.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  public class IdentificacaoStatus
  {
    [XmlElement(ElementName = "cdRetorno", Order = 1)]
    public int CodigoRetorno { get; set; }

    [XmlElement(ElementName = "descRetorno", Order = 2)]
    public string DescricaoRetorno { get; set; }

    /// <summary>
    /// XmlElement on a list writes each item as its own regOcorrs element with no wrapper, and a
    /// null or empty list writes none.
    /// </summary>
    [XmlElement(ElementName = "regOcorrs", Order = 3)]
    public List<OcorrenciasRegistradas> OcorrenciasRegistradas { get; set; }
  }
}
