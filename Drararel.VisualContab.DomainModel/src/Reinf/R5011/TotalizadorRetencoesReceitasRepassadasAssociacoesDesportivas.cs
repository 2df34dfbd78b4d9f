/*
 * Holds RRecRepAD for the contributor totals: a revenue code preset by the constructor, then a
 * double amount and a string amount.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5011
{
  [Serializable]
  public class TotalizadorRetencoesReceitasRepassadasAssociacoesDesportivas
  {
    public TotalizadorRetencoesReceitasRepassadasAssociacoesDesportivas()
    {
      CodigoReceita = "115102";
    }

    [XmlElement(ElementName = "CRRecRepAD", Order = 1)]
    public string CodigoReceita { get; set; }

    [XmlElement(ElementName = "vlrCRRecRepAD", Order = 2)]
    public double VrCPReferenteCodigoReceita { get; set; }

    /// <summary>
    /// As a string, this amount is written verbatim and left out when null.
    /// </summary>
    [XmlElement(ElementName = "vlrCRRecRepADSusp", Order = 3)]
    public string VrRetencaoSuspensa { get; set; }
  }
}
