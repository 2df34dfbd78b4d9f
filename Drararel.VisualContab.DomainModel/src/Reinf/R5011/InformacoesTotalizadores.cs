/*
 * Holds the infoTotal block of the contributor totals: the receipt number, an existence indicator
 * as an int that is always written, and five optional totalizer blocks that stay null until set or
 * read.
 */
using Drararel.VisualContab.DomainModel.Reinf.R5001;
using Drararel.VisualContab.DomainModel.Reinf.R5011;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5011
{
  [Serializable]
  public class InformacoesTotalizadores
  {
    [XmlElement(ElementName = "nrRecArqBase", Order = 1)]
    public string NumeroRecibo { get; set; }

    [XmlElement(ElementName = "indExistInfo", Order = 2)]
    public int IndicativoExistenciaInformacoes { get; set; }

    [XmlElement(ElementName = "RTom", Order = 3)]
    public TotalizadorRetencoesTomador TotalizadorRetencoesTomador { get; set; }

    [XmlElement(ElementName = "RPrest", Order = 4)]
    public TotalizadorRetencoesPrestador TotalizadorRetencoesPrestador { get; set; }

    /// <summary>
    /// This name resolves to the R5011 class, which has only the code and two amounts, because a
    /// type in the enclosing namespace takes precedence over one imported by a using directive.
    /// </summary>
    [XmlElement(ElementName = "RRecRepAD", Order = 5)]
    public TotalizadorRetencoesReceitasRepassadasAssociacoesDesportivas TotalizadorRetencoesReceitasRepassadasAssociacoesDesportivas { get; set; }

    [XmlElement(ElementName = "RComl", Order = 6)]
    public TotalizadorRetencoesComercializacao TotalizadorRetencoesComercializacao { get; set; }

    [XmlElement(ElementName = "RCPRB", Order = 7)]
    public TotalizadorCPRB TotalizadorCPRB { get; set; }
  }
}
