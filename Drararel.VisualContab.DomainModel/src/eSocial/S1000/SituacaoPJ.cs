/*
 * A single indSitPJ integer, always written, and written as 0 when not set.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    public class SituacaoPJ
    {
        [XmlElement(ElementName = "indSitPJ", Order = 2)]
        public int IndicativoSituacaoPessoaJuridica { get; set; }
    }
}
