/*
 * Holds RCPRB: an integer code and two double amounts, written in that order with zeros included.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class TotalizadorCPRB
  {
    [XmlElement(ElementName = "CRCPRB", Order = 1)]
    public int CodigoReceita { get; set; }

    [XmlElement(ElementName = "vlrCRCPRB", Order = 2)]
    public double VrCP { get; set; }

    [XmlElement(ElementName = "vlrCRCPRBSusp", Order = 3)]
    public double VrCPSuspensa { get; set; }
  }
}
