/*
 * Describes one regOcorrs entry: an integer type, then the location, code and description as
 * strings. Each item in IdentificacaoStatus's list becomes one such element.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R5001
{
  [Serializable]
  public class OcorrenciasRegistradas
  {
    [XmlElement(ElementName = "tpOcorr", Order = 1)]
    public int TipoOcorrencia { get; set; }

    [XmlElement(ElementName = "localErroAviso", Order = 2)]
    public string LocalErroAviso { get; set; }

    [XmlElement(ElementName = "codResp", Order = 3)]
    public string CodigoResposta { get; set; }

    [XmlElement(ElementName = "dscResp", Order = 4)]
    public string DescricaoResposta { get; set; }
  }
}
