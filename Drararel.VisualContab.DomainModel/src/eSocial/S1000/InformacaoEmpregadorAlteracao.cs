/*
 * Alteration variant: it inherits idePeriodo and infoCadastro, then adds novaValidade as the third
 * element.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    public class InformacaoEmpregadorAlteracao : InformacaoEmpregadorBaseIncAlt
    {
        [XmlElement(ElementName = "novaValidade", Order = 3)]
        public IdentificacaoPeriodo NovaValidade { get; set; }
    }
}
