/*
 * Holds the optional situacaoPJ and situacaoPF blocks. Either one, when left null, is not written.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    public class InformacaoComplementares
    {
        [XmlElement(ElementName = "situacaoPJ")]
        public SituacaoPJ SituacaoPessoaJuridica { get; set; }
        [XmlElement(ElementName = "situacaoPF")]
        public SituacaoPF SituacaoPessoaFisica { get; set; }
    }
}
