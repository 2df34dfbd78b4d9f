/*
 * Models the evtTotal event for XmlSerializer: an Id attribute and five child blocks in Order
 * sequence.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class EventoTotal
  {
    /// <summary>
    /// Only ideContrib and ideRecRetorno are created here. ideEvento, infoRecEv and infoTotal stay
    /// null, so they are omitted on write until assigned and are filled on read when present.
    /// </summary>
    public EventoTotal()
    {
      IdentificacaoEmpregador = new IdentificacaoEmpregadorAssociacaoRepasse();
      InformacoesReciboRetorno = new InformacoesReciboRetorno();
    }

    [XmlAttribute(AttributeName = "Id")]
    public string Id { get; set; }

    [XmlElement(ElementName = "ideEvento", Order = 1)]
    public IdentificacaoEvento IdentificacaoEvento { get; set; }

    [XmlElement(ElementName = "ideContrib", Order = 2)]
    public IdentificacaoEmpregadorAssociacaoRepasse IdentificacaoEmpregador { get; set; }

    [XmlElement(ElementName = "ideRecRetorno", Order = 3)]
    public InformacoesReciboRetorno InformacoesReciboRetorno { get; set; }

    [XmlElement(ElementName = "infoRecEv", Order = 4)]
    public InformacoesProcessamentoEventos InformacoesProcessamentoEventos { get; set; }

    [XmlElement(ElementName = "infoTotal", Order = 5)]
    public InformacoesTotalizadores InformacoesTotalizadores { get; set; }
  }
}
