/*
 * Inclusion block for a port operator, written as identification and then data.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1080;
[Serializable]
public class InfoOperPortuarioInc
{
    /// <summary>
    /// Creating both children here lets callers set fields directly, and both elements are always
    /// written.
    /// </summary>
    public InfoOperPortuarioInc()
    {
        this.IdeOperPortuario = new IdeOperPortuario();
        DadosOperPortuario = new DadosOperadorPortuario();
    }

    [XmlElement(ElementName = "ideOperPortuario", Order = 1)]
    public IdeOperPortuario IdeOperPortuario { get; set; }

    [XmlElement(ElementName = "dadosOperPortuario", Order = 2)]
    public DadosOperadorPortuario DadosOperPortuario { get; set; }
}
