/*
 * Holds RRecEspetDesp: a revenue code string and three double amounts.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class TotalizadorReceitaEspetaculoDesportivo
  {
    public TotalizadorReceitaEspetaculoDesportivo()
    {
      // A new instance already carries this code, so callers need not set it. On read,
      // XmlSerializer builds the object through this constructor and then replaces the code with
      // any value present.
      CodigoReceita = "115101";
    }

    [XmlElement(ElementName = "CRRecEspetDesp", Order = 1)]
    public string CodigoReceita { get; set; }

    [XmlElement(ElementName = "vlrReceitaTotal", Order = 2)]
    public double VrReceita { get; set; }

    [XmlElement(ElementName = "vlrCRRecEspetDesp", Order = 3)]
    public double VrCP { get; set; }

    [XmlElement(ElementName = "vlrCRRecEspetDespSusp", Order = 4)]
    public double VrCPSuspensa { get; set; }
  }
}
