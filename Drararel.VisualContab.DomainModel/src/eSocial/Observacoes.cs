/*
 * Holds one free-text note, written as observacao when not null.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class Observacoes 
{
    [XmlElement(ElementName = "observacao", Order = 1)] 
    public string Observacao { get; set; }
}
