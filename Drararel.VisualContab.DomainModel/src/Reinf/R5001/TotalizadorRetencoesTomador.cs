/*
 * Holds RTom: the provider's CNPJ, the CNO, a base amount as a string, then one infoCRTom block.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class TotalizadorRetencoesTomador
  {
    [XmlElement(ElementName = "cnpjPrestador", Order = 1)]
    public string CNPJPrestador { get; set; }

    [XmlElement(ElementName = "cno", Order = 2)]
    public string CNO { get; set; }

    [XmlElement(ElementName = "vlrTotalBaseRet", Order = 3)]
    public string CVrBCRetencaoCP { get; set; }

    /// <summary>
    /// Not created in this class, so infoCRTom is omitted on write unless a caller assigns it.
    /// </summary>
    [XmlElement(ElementName = "infoCRTom", Order = 4)]
    public InformacoesTotalizacaoServicosTomador InformacoesTotalizacaoServicosTomador { get; set; }
  }
}
