/*
 * Holds the two work-place variants, general and domestic. Each is written only when assigned, so
 * if both are null the element is empty.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class LocalTrabalho 
{
    [XmlElement(ElementName = "localTrabGeral", Order = 1)]
    public LocalTrabalhoGeral LocalTrabalhoGeral { get; set; }

    [XmlElement(ElementName = "localTempDom", Order = 2)]
    public LocalTrabalhoDomestico LocalTrabalhoDomestico { get; set; }
}
