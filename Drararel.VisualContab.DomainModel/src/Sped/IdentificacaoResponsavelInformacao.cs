/*
 * Responsible person block of name, CPF, phone and email in fixed order. Each is a plain string,
 * and XmlSerializer leaves out any that is null.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Sped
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
