/*
 * Root event for the port operator table: an Id attribute, then the ideEvento, ideEmpregador and
 * infoOperPortuario elements. There is no constructor, so all three children start null and are
 * omitted until set.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1080;

[Serializable]
public class EvtTabOperPort
{
    [XmlAttribute(AttributeName = "Id")]
    public string Id { get; set; }

    [XmlElement(ElementName = "ideEvento", Order = 1)]
    public IdentificacaoEvento IdeEvento { get; set; }

    [XmlElement(ElementName = "ideEmpregador", Order = 2)]
    public IdentificacaoEmpregador IdeEmpregador { get; set; }

    [XmlElement(ElementName = "infoOperPortuario", Order = 3)]
    public InfoOperPortuario InfoOperPortuario { get; set; }
}
