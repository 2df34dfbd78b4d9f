/*
 * Maps the infoFech block of the closing event as nine string elements in a fixed order. Each
 * value is written verbatim, and a null one leaves its element out of the output.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R2099
{
  [Serializable]
  public class InformacaoFechamento
  {
    [XmlElement(ElementName = "evtServTm", Order = 1)]
    public string ContratouServicoComRetencaoPrevidencia { get; set; }

    [XmlElement(ElementName = "evtServPr", Order = 2)]
    public string PrestouServicoComRetencaoPrevidencia { get; set; }

    [XmlElement(ElementName = "evtAssDespRec", Order = 3)]
    public string AssociacaoDesportivaRecursosRecebidos { get; set; }

    [XmlElement(ElementName = "evtAssDespRep", Order = 4)]
    public string AssociacaoDesportivaRepassesEfetuados { get; set; }

    [XmlElement(ElementName = "evtComProd", Order = 5)]
    public string ProdutorRuralComercializacao { get; set; }

    [XmlElement(ElementName = "evtCPRB", Order = 6)]
    public string InformacaoApuracaoCPRB { get; set; }

    [XmlElement(ElementName = "evtAquis", Order = 7)]
    public string InformacaoAquisicaoProducaoRuralPF { get; set; }

    [XmlElement(ElementName = "evtPagtos", Order = 8)]
    public string InformacaoPagamentosDiversos { get; set; }

    /// <summary>
    /// DefaultValue(null) makes XmlSerializer skip the element whenever the property is null, so
    /// compSemMovto appears only when a caller sets it.
    /// </summary>
    [XmlElement(ElementName = "compSemMovto", Order = 9)]
    [DefaultValue(null)]
    public string CompetenciaSemMovimento { get; set; }
  }
}
