/*
 * Body of the own-regime beneficiary event: an Id attribute, then ideEvento, ideEmpregador and
 * ideBenef. There is no constructor, so each child is null and omitted until assigned.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1207;

[Serializable]
public class EventoRemuneracaoBeneficiarioRegimeProprioPrevidencia
{
    [XmlAttribute(AttributeName = "Id")]
    public string Id { get; set; }

    [XmlElement(ElementName = "ideEvento", Order = 1)]
    public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

    [XmlElement(ElementName = "ideEmpregador", Order = 2)]
    public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

    [XmlElement(ElementName = "ideBenef", Order = 3)]
    public IdentificacaoBeneficiarioRegimeProprioPrevidencia IdentificacaoBeneficio { get; set; }
}
