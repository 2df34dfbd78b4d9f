/*
 * Models the contract-change event body: Id attribute, then ideEvento, ideEmpregador, ideVinculo
 * and altContratual. The constructor creates all four children. Unlike the admission and
 * registration-change events, it calls the parameterless IdentificacaoEventoNaoPeriodico
 * constructor, so whatever that constructor sets applies here.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2206;

[Serializable]
public class EventoAlteracaoContratual
{
    public EventoAlteracaoContratual()
    {
        IdentificacaoEvento = new IdentificacaoEventoNaoPeriodico();
        IdentificacaoEmpregador = new IdentificacaoEmpregador();
        IdentificacaoVinculo = new IdentificacaoVinculo();
        AlteracaoContratual = new AlteracaoContratual();
    }

    [XmlAttribute(AttributeName = "Id")]
    public string Id { get; set; }

    [XmlElement(ElementName = "ideEvento", Order = 1)]
    public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

    [XmlElement(ElementName = "ideEmpregador", Order = 2)]
    public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

    [XmlElement(ElementName = "ideVinculo", Order = 3)]
    public IdentificacaoVinculo IdentificacaoVinculo { get; set; }

    [XmlElement(ElementName = "altContratual", Order = 4)]
    public AlteracaoContratual AlteracaoContratual { get; set; }
}
