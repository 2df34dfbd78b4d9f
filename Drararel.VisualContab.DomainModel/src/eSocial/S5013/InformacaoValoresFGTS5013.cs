/*
 * Maps the S5013 FGTS deposit values: each dpsPerApur element becomes one list entry with a tpDps
 * type text and a vrFGTS amount.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S5013
{
    public class InformacaoValoresFGTS5013
    {
        /// <summary>
        /// Null until assigned.
        /// </summary>
        [XmlElement(ElementName = "dpsPerApur")]
        public List<ValorPeriodoApuracaoFgts> ValorPeriodoApuracaoFgts { get; set; }
    }

    public class ValorPeriodoApuracaoFgts 
    {
        [XmlElement(ElementName = "tpDps")]
        public string Tipo { get; set; }
        [XmlElement(ElementName = "vrFGTS")]
        public double ValorFGTS { get; set; }
    }
}
