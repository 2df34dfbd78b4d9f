using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1070;
/// <summary>
/// Id is a child element here, not an attribute as in the other events.
/// </summary>
[Serializable]
public class EvtTabProcesso
{
    public EvtTabProcesso()
    {
        // Always built with the argument 1.
        this.InfoProcesso = new InfoProcesso(1);
    }

    [XmlElement(Order = 1)]
    public string Id { get; set; }

    [XmlElement(Order = 2)]
    public IdentificacaoEvento IdeEvento { get; set; }

    [XmlElement(Order = 3)]
    public IdentificacaoEmpregador IdeEmpregador { get; set; }

    [XmlElement(Order = 4)]
    public InfoProcesso InfoProcesso { get; set; }
}
