/*
 * Models the evtFechaEvPer element for XmlSerializer: an id attribute, then ideEvento, ideContri,
 * ideRespInf and infoFech in that order.
 */
using Drararel.VisualContab.DomainModel.eSocial;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R2099
{
  [Serializable]
  public class EventoFechamentoPeriodo
  {
    /// <summary>
    /// Creates three of the four child parts so callers can set their fields directly.
    /// IdentificacaoEvento is not created and stays null, so ideEvento is left out of the output
    /// until a caller assigns it.
    /// </summary>
    public EventoFechamentoPeriodo()
    {
      IdentificacaoEmpregador = new IdentificacaoEmpregador();
      IdentificacaoResponsavelInformacao = new IdentificacaoResponsavelInformacao();
      InformacaoFechamento = new InformacaoFechamento();
    }

    [XmlAttribute(AttributeName = "id")]
    public string Id { get; set; }

    [XmlElement(ElementName = "ideEvento", Order = 1)]
    public IdentificacaoEventoPeriodo IdentificacaoEvento { get; set; }

    [XmlElement(ElementName = "ideContri", Order = 2)]
    public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

    [XmlElement(ElementName = "ideRespInf", Order = 3)]
    public IdentificacaoResponsavelInformacao IdentificacaoResponsavelInformacao { get; set; }

    [XmlElement(ElementName = "infoFech", Order = 4)]
    public InformacaoFechamento InformacaoFechamento { get; set; }
  }
}
