/*
 * Holds the ideRespInf block as four strings in the sequence set by Order. Each is written as
 * given, and a null property leaves its element out.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R2099
{
  [Serializable]
  public class IdentificacaoResponsavelInformacao
  {
    [XmlElement(ElementName = "nmResp", Order = 1)]
    public string Nome { get; set; }

    [XmlElement(ElementName = "cpfResp", Order = 2)]
    public string Cpf { get; set; }

    [XmlElement(ElementName = "telefone", Order = 3)]
    public string Telefone { get; set; }

    [XmlElement(ElementName = "email", Order = 4)]
    public string Email { get; set; }
  }
}
