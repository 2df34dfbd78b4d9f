/*
 * Holds infoTotal: the base file's receipt number and one ideEstab block, which stays null and is
 * omitted until set or read.
 */
using Drararel.VisualContab.DomainModel.Reinf.R5001;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class InformacoesTotalizadores
  {
    [XmlElement(ElementName = "nrRecArqBase", Order = 1)]
    public string NumeroRecibo { get; set; }

    [XmlElement(ElementName = "ideEstab", Order = 2)]
    public IdentificacaoEstabelecimento IdentificacaoEstabelecimento { get; set; }
  }
}
