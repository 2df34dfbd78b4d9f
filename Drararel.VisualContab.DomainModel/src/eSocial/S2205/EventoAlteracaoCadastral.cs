/*
 * Models the registration-change event body: Id attribute, then ideEvento, ideEmpregador,
 * ideTrabalhador and alteracao in that order. The constructor builds all four children, passing 2
 * to the event identification constructor as EventoAdmissao does, so a new instance already writes
 * every element.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2205;

[Serializable]
public class EventoAlteracaoCadastral
{
    public EventoAlteracaoCadastral()
    {
        IdentificacaoEvento = new IdentificacaoEventoNaoPeriodico(2);
        IdentificacaoEmpregador = new IdentificacaoEmpregador();
        TrabalhadorAlteracao = new TrabalhadorAlteracao();
        Alteracao = new Alteracao();
    }

    [XmlAttribute(AttributeName = "Id")]
    public string Id { get; set; }

    [XmlElement(ElementName = "ideEvento", Order = 1)]
    public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

    [XmlElement(ElementName = "ideEmpregador", Order = 2)]
    public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

    [XmlElement(ElementName = "ideTrabalhador", Order = 3)]
    public TrabalhadorAlteracao TrabalhadorAlteracao { get; set; }

    [XmlElement(ElementName = "alteracao", Order = 4)]
    public Alteracao Alteracao { get; set; }
}
