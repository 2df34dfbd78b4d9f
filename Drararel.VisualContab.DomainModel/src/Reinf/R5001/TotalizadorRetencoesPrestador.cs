/*
 * Holds RPrest: the taker's inscription type and number and five amounts, all stored as strings.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class TotalizadorRetencoesPrestador
  {
    [XmlElement(ElementName = "tpInscTomador", Order = 1)]
    public string TipoInscricao { get; set; }

    [XmlElement(ElementName = "nrInscTomador", Order = 2)]
    public string NumeroInscricao { get; set; }

    /// <summary>
    /// Because the amounts are strings, they are written exactly as given with no number
    /// formatting, and a null amount leaves its element out instead of writing 0.
    /// </summary>
    [XmlElement(ElementName = "vlrTotalBaseRet", Order = 3)]
    public string VrBCRetencaoCP { get; set; }

    [XmlElement(ElementName = "vlrTotalRetPrinc", Order = 4)]
    public string VrTotalRetencao { get; set; }

    [XmlElement(ElementName = "vlrTotalRetAdic", Order = 5)]
    public string VrTotalRetencaoAdicional { get; set; }

    [XmlElement(ElementName = "vlrTotalNRetPrinc", Order = 6)]
    public string VrTotalNaoRetido { get; set; }

    [XmlElement(ElementName = "vlrTotalNRetAdic", Order = 7)]
    public string VrTotalNaoRetidoAdicional { get; set; }
  }
}
