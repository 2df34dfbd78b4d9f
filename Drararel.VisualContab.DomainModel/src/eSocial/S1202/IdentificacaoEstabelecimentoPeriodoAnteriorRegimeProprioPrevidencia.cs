/*
 * Establishment for a past period under the own regime: the inscription type as a plain int, then
 * the number, then that period's remuneration, in this order.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;

[Serializable]
public class IdentificacaoEstabelecimentoPeriodoAnteriorRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "tpInsc", Order = 1)]
    public int TipoInscricao { get; set; }

    [XmlElement(ElementName = "nrInsc", Order = 2)]
    public string NumeroInscricao { get; set; }

    [XmlElement(ElementName = "remunPerAnt", Order = 3)]
    public RemuneracaoPeriodoAnteriorRegimeProprioPrevidencia RemuneracaoPeriodoAnterior { get; set; }
}
