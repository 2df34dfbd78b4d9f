/*
 * Holds one receitaIngressos block of seven values about tickets, written in Order sequence.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R3010
{
  [Serializable]
  public class ReceitaIngressos
  {
    /// <summary>
    /// Written even when 0, since an int has no presence flag here.
    /// </summary>
    [XmlElement(ElementName = "tpIngresso", Order = 1)]
    public int TipoIngresso { get; set; }

    [XmlElement(ElementName = "descIngr", Order = 2)]
    public string DescricaoTipoIngresso { get; set; }

    [XmlElement(ElementName = "qtdeIngrVenda", Order = 3)]
    public int QtdIngressosVenda { get; set; }

    [XmlElement(ElementName = "qtdeIngrVendidos", Order = 4)]
    public int QtdIngressosVendidos { get; set; }

    [XmlElement(ElementName = "qtdeIngrDev", Order = 5)]
    public int QtdIngressosDevolvidos { get; set; }

    /// <summary>
    /// XmlSerializer writes doubles in an invariant form with a dot separator, so 12.5 becomes
    /// &lt;precoIndiv&gt;12.5&lt;/precoIndiv&gt; whatever the machine culture.
    /// </summary>
    [XmlElement(ElementName = "precoIndiv", Order = 6)]
    public double PrecoIndividual { get; set; }

    [XmlElement(ElementName = "vlrTotal", Order = 7)]
    public double VrTotalArrecadado { get; set; }
  }
}
