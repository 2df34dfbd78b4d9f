/*
 * Holds RComl: an integer code and two double amounts, written in Order sequence with zeros
 * included.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class TotalizadorRetencoesComercializacao
  {
    [XmlElement(ElementName = "CRComl", Order = 1)]
    public int CodigoReceita { get; set; }

    [XmlElement(ElementName = "vlrCRComl", Order = 2)]
    public double VrCP { get; set; }

    [XmlElement(ElementName = "vlrCRComlSusp", Order = 3)]
    public double VrCPSuspensa { get; set; }
  }
}
