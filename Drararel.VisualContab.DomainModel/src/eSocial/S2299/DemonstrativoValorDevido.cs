/*
 * One dmDev entry of the termination payments: an identifier, then the current-period,
 * earlier-period and intermittent-work blocks. The Order values 1, 3, 4 and 5 only set relative
 * order, so the gap at 2 produces nothing.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2299
{
    [Serializable]
    public class DemonstrativoValorDevido
    {
        [XmlElement(ElementName = "ideDmDev", Order = 1)]
        public string IdentificadorDemonstrativoValor { get; set; }
        [XmlElement(ElementName = "infoPerApur", Order = 3)]
        public InformacaoPeriodoApuracaoDesligamento InformacaoPeriodoApuracao { get; set; }
        [XmlElement(ElementName = "infoPerAnt", Order = 4)]
        public InformacaoPeriodoAnteriorDesligamento InformacaoPeriodoAnterior { get; set; }
        [XmlElement(ElementName = "infoTrabInterm", Order = 5)]
        public InfoTrabInterm InformacaoTrabalhoIntermitente { get; set; }
    }
}
