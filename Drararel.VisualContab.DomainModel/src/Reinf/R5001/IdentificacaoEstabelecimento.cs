/*
 * Models ideEstab in the totals event: the inscription type as an enum with an int twin for
 * XmlSerializer, then the inscription number and seven optional totalizer blocks.
 */
using Drararel.Framework.Core.Enumerador;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class IdentificacaoEstabelecimento
  {
    /// <summary>
    /// XmlIgnore keeps the enum itself out of the XML, so the int twin below is the only form that
    /// is read or written. If this is never set it holds 0, and tpInsc is written as 0.
    /// </summary>
    [XmlIgnore]
    public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }

    /// <summary>
    /// The setter maps the value back, so on deserialization the read tpInsc value reaches
    /// TipoInscricao.
    /// </summary>
    [XmlElement(ElementName = "tpInsc", Order = 1)]
    public int TipoInscricaoInteiro { get => (int)TipoInscricao; set => TipoInscricao = (Enumeradores.TipoInscricaoESocial)value; }

    [XmlElement(ElementName = "nrInsc", Order = 2)]
    public string NumeroInscricao { get; set; }

    /// <summary>
    /// None of the seven blocks is created here. Each stays null and is omitted on write, and on
    /// read only the blocks present in the XML are filled.
    /// </summary>
    [XmlElement(ElementName = "RTom", Order = 3)]
    public TotalizadorRetencoesTomador TotalizadorRetencoesTomador { get; set; }

    [XmlElement(ElementName = "RPrest", Order = 4)]
    public TotalizadorRetencoesPrestador TotalizadorRetencoesPrestador { get; set; }

    [XmlElement(ElementName = "RRecRepAD", Order = 5)]
    public TotalizadorRetencoesReceitasRepassadasAssociacoesDesportivas TotalizadorRetencoesReceitasRepassadasAssociacoesDesportivas { get; set; }

    [XmlElement(ElementName = "RComl", Order = 6)]
    public TotalizadorRetencoesComercializacao TotalizadorRetencoesComercializacao { get; set; }

    [XmlElement(ElementName = "RAquis", Order = 7)]
    public TotalizadorContribuicaoSobreAquisicaoProducao TotalizadorContribuicaoSobreAquisicaoProducao { get; set; }

    [XmlElement(ElementName = "RCPRB", Order = 8)]
    public TotalizadorCPRB TotalizadorCPRB { get; set; }

    [XmlElement(ElementName = "RRecEspetDesp", Order = 9)]
    public TotalizadorReceitaEspetaculoDesportivo TotalizadorReceitaEspetaculoDesportivo { get; set; }
  }
}
