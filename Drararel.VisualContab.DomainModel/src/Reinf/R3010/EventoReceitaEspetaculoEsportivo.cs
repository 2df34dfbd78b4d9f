/*
 * Models the evtEspDesportivo event: an Id attribute, then ideEvento, ideContrib and ideEstab. The
 * constructor creates all three blocks, so a new event already carries them.
 */
using Drararel.VisualContab.DomainModel.eSocial;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R3010
{
  [Serializable]
  public class EventoReceitaEspetaculoEsportivo
  {
    public EventoReceitaEspetaculoEsportivo()
    {
      IdentificacaoEmpregador = new IdentificacaoEmpregador();
      IdentificacaoEventoRetificavel = new IdentificacaoEventoRetificavel(2);
      IdentificacaoEstabelecimento = new IdentificacaoEstabelecimento();
    }

    [XmlAttribute(AttributeName = "Id")]
    public string Id { get; set; }

    /// <summary>
    /// ideEvento is the first child element even though Id is declared before it, because
    /// attributes take no Order and always go on the start tag.
    /// </summary>
    [XmlElement(ElementName = "ideEvento", Order = 1)]
    public IdentificacaoEventoRetificavel IdentificacaoEventoRetificavel { get; set; }

    [XmlElement(ElementName = "ideContrib", Order = 2)]
    public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

    [XmlElement(ElementName = "ideEstab", Order = 3)]
    public IdentificacaoEstabelecimento IdentificacaoEstabelecimento { get; set; }
  }
}
