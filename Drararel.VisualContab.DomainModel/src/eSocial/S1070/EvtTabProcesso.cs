/*
 * Root event for the process table, written with an Id attribute followed by the ideEvento,
 * ideEmpregador and infoProcesso elements.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1070;
/// <summary>
/// Id is an attribute, as in the other events.
/// </summary>
[Serializable]
public class EvtTabProcesso
{
    public EvtTabProcesso()
    {
        // Passes 1 to InfoProcesso's constructor, so infoProcesso exists from the start. IdeEvento
        // and IdeEmpregador stay null and are left out until assigned.
        this.InfoProcesso = new InfoProcesso(1);
    }

    [XmlAttribute(AttributeName = "Id")]
    public string Id { get; set; }

    [XmlElement(ElementName = "ideEvento", Order = 2)]
    public IdentificacaoEvento IdeEvento { get; set; }

    [XmlElement(ElementName = "ideEmpregador", Order = 3)]
    public IdentificacaoEmpregador IdeEmpregador { get; set; }

    [XmlElement(ElementName = "infoProcesso", Order = 4)]
    public InfoProcesso InfoProcesso { get; set; }
}
