/*
 * Exclusion block that carries only the operator identification, written as ideOperPortuario once
 * assigned.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1080;
[Serializable]
public class InfoOperPortuarioExc
{
    [XmlElement(ElementName = "ideOperPortuario", Order = 1)]
    public IdeOperPortuario IdeOperPortuario { get; set; }
}
