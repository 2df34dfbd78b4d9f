/*
 * Holds one codConv string; when CodConv is null the element is left out.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InfoTrabInterm 
{
    [XmlElement(ElementName = "codConv", Order = 1)]
    public string CodConv { get; set; }
}
