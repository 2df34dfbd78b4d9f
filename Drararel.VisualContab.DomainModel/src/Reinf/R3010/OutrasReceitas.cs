/*
 * Holds one outrasReceitas block: a type code, a double amount and a free-text description,
 * written in that order.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R3010
{
  [Serializable]
  public class OutrasReceitas
  {
    [XmlElement(ElementName = "tpReceita", Order = 1)]
    public int TipoReceita { get; set; }

    [XmlElement(ElementName = "vlrReceita", Order = 2)]
    public double VrReceita { get; set; }

    [XmlElement(ElementName = "descReceita", Order = 3)]
    public string DescricaoReceita { get; set; }
  }
}
