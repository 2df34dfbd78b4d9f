/*
 * Holds RRecRepAD: the association's CNPJ, the total passed on, a revenue code and two further
 * amounts, one double and one string.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class TotalizadorRetencoesReceitasRepassadasAssociacoesDesportivas
  {
    public TotalizadorRetencoesReceitasRepassadasAssociacoesDesportivas()
    {
      // New instances start with this code. On read the constructor runs first, so any CRRecRepAD
      // in the XML replaces it.
      CodigoReceita = "115102";
    }

    [XmlElement(ElementName = "cnpjAssocDesp", Order = 1)]
    public string CNPJ { get; set; }

    [XmlElement(ElementName = "vlrTotalRep", Order = 2)]
    public double VrTotalRepasse { get; set; }

    [XmlElement(ElementName = "CRRecRepAD", Order = 3)]
    public string CodigoReceita { get; set; }

    [XmlElement(ElementName = "vlrCRRecRepAD", Order = 4)]
    public double VrCPReferenteCodigoReceita { get; set; }

    [XmlElement(ElementName = "vlrCRRecRepADSusp", Order = 5)]
    public string VrRetencaoSuspensa { get; set; }
  }
}
