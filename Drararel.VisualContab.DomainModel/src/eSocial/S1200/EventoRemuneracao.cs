/*
 * Remuneration event body: an Id attribute, then event, employer and worker identification, then
 * the payment statements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1200;

[Serializable]
public class EventoRemuneracao
{
    /// <summary>
    /// Starting with an empty list lets callers Add statements without a null check. An empty list
    /// writes no dmDev element.
    /// </summary>
    public EventoRemuneracao()
    {
        DemonstrativoValorDevido = new List<DemonstrativoValorTrabalhador>();
    }

    [XmlAttribute(AttributeName = "Id")]
    public string Id { get; set; }

    [XmlElement(ElementName = "ideEvento", Order = 1)]
    public IdentificacaoEventoPeriodico IdentificacaoEvento { get; set; }

    [XmlElement(ElementName = "ideEmpregador", Order = 2)]
    public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

    [XmlElement(ElementName = "ideTrabalhador", Order = 3)]
    
    public IdentificacaoTrabalhadorRemuneracao IdentificacaoTrabalhador { get; set; }

    /// <summary>
    /// XmlElement on a List writes each item as its own dmDev sibling, with no wrapper element
    /// around them.
    /// </summary>
    [XmlElement(ElementName = "dmDev", Order = 4)]
    public List<DemonstrativoValorTrabalhador> DemonstrativoValorDevido { get; set; }
}
