/*
 * Body of the own-regime remuneration event: an Id attribute, then ideEvento of the non-periodic
 * type, ideEmpregador and ideTrabalhadorRPPS. Each child starts null and is omitted until set.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;
[Serializable]
public class EventoRemuneracaoTrabalhadorRegimeProprioPrevidencia
{
    [XmlAttribute(AttributeName = "Id")]
    public string Id { get; set; }

    [XmlElement(ElementName = "ideEvento", Order = 1)]
    public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

    [XmlElement(ElementName = "ideEmpregador", Order = 2)]
    public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

    [XmlElement(ElementName = "ideTrabalhadorRPPS", Order = 3)]
    public IdentificacaoTrabalhadorRegimeProprioPrevidencia IdentificacaoTrabalhador { get; set; }
}
