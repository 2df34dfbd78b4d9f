/*
 * One payment statement under the own pension regime, written as ideDmDev, infoPerApur and
 * infoPerAnt in that order. The period parts are null and omitted until assigned.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;

public class DemonstrativoValorTrabalhadorRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "ideDmDev", Order = 1)]
    public string IdentificacaoDemonstrativo { get; set; }

    [XmlElement(ElementName = "infoPerApur", Order = 2)]
    public InformacaoPeriodoApuracaoRegimeProprioPrevidencia InformacaoPeriodoApuracao { get; set; }

    [XmlElement(ElementName = "infoPerAnt", Order = 3)]
    public InformacaoPeriodoAnteriorRegimeProprioPrevidencia InformacaoPeriodoAnterior { get; set; }
}
