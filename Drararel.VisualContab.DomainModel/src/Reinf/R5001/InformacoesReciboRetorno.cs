/*
 * Wraps the ideStatus block. The empty constructor creates nothing, so IdentificacaoStatus stays
 * null until it is set or read.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  public class InformacoesReciboRetorno
  {
    public InformacoesReciboRetorno()
    {
    }

    [XmlElement(ElementName = "ideStatus")]
    public IdentificacaoStatus IdentificacaoStatus { get; set; }
  }
}
