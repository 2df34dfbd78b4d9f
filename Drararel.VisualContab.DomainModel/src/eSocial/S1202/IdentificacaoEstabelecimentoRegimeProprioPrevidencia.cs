/*
 * Establishment for the current period under the own regime. tpInsc is a plain int that is always
 * written, as 0 when unset, followed by nrInsc and remunPerApur.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;
[Serializable]
public class IdentificacaoEstabelecimentoRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "tpInsc", Order = 1)]
    public int TipoInscricao { get; set; }

    [XmlElement(ElementName = "nrInsc", Order = 2)]
    public string NumeroInscricao { get; set; }

    [XmlElement(ElementName = "remunPerApur", Order = 3)]
    public RemuneracaoPeriodoApuracaoRegimeProprioPrevidencia RemuneracaoTrabalhadorPeriodoApuracao { get; set; }
}
