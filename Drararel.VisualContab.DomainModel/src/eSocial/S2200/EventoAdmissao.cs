/*
 * Models the admission event body for XML serialization: Id is an attribute, followed by
 * ideEvento, ideEmpregador, trabalhador and vinculo in that order. The constructor creates all
 * four children, so a new instance writes every element before any field is set.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2200;

[Serializable]
public class EventoAdmissao
{
    public EventoAdmissao()
    {
        IdentificacaoEventoPeriodico = new IdentificacaoEventoNaoPeriodico(2);
        IdentificacaoEmpregador = new IdentificacaoEmpregador();
        Trabalhador = new Trabalhador();
        Vinculo = new Vinculo();
    }

    [XmlAttribute(AttributeName = "Id")]
    public string Id { get; set; }

    [XmlElement(ElementName = "ideEvento", Order = 1)]
    public IdentificacaoEventoNaoPeriodico IdentificacaoEventoPeriodico { get; set; }

    [XmlElement(ElementName = "ideEmpregador", Order = 2)]
    public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

    [XmlElement(ElementName = "trabalhador", Order = 3)]
    public Trabalhador Trabalhador { get; set; }

    [XmlElement(ElementName = "vinculo", Order = 4)]
    public Vinculo Vinculo { get; set; }
}
