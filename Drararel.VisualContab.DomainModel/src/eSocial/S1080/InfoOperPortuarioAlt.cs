/*
 * Change block for a port operator, written as ideOperPortuario, dadosOperPortuario and
 * novaValidade in that order. With no constructor, each child starts null and is omitted until
 * assigned.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1080;
[Serializable]
public class InfoOperPortuarioAlt
{
    [XmlElement(ElementName = "ideOperPortuario", Order = 1)]
    public IdeOperPortuario IdeOperPortuario { get; set; }

    [XmlElement(ElementName = "dadosOperPortuario", Order = 2)]
    public DadosOperadorPortuario DadosOperPortuario { get; set; }

    [XmlElement(ElementName = "novaValidade", Order = 3)]
    public IdentificacaoPeriodo NovaValidade { get; set; }
}
