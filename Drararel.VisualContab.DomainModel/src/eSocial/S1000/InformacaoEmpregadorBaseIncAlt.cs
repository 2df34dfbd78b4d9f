/*
 * Adds infoCadastro after the inherited idePeriodo. It is used directly for inclusao and serves as
 * the base of alteracao.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    public class InformacaoEmpregadorBaseIncAlt : InformacaoEmpregadorBase
    {
        [XmlElement(ElementName = "infoCadastro", Order = 2)]
        public InformacaoCadastro InformacaoCadastro { get; set; }
    }
}
