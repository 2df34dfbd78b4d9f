/*
 * Holds infoCRTom: an integer revenue code and two double amounts, each always written, zero
 * included.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class InformacoesTotalizacaoServicosTomador
  {
    [XmlElement(ElementName = "CRTom", Order = 1)]
    public int CodigoReceita { get; set; }

    [XmlElement(ElementName = "vlrCRTom", Order = 2)]
    public double VrCP { get; set; }

    [XmlElement(ElementName = "vlrCRTomSusp", Order = 3)]
    public double VrCPSuspensa { get; set; }
  }
}
