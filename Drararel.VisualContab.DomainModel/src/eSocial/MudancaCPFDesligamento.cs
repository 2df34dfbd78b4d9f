/*
 * Holds one new CPF string, written as novoCPF when not null.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class MudancaCPFDesligamento 
{
    [XmlElement(ElementName = "novoCPF", Order = 1)]
    public string NovoCpf { get; set; }
}
