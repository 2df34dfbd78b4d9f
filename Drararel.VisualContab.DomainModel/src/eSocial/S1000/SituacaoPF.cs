/*
 * A single indSitPF integer, always written, and written as 0 when not set.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    public class SituacaoPF
    {
        [XmlElement(ElementName = "indSitPF",Order = 1)]
        public int IndicativoSituacaoPessoaFisica { get; set; }
    }
}
