/*
 * A health service identification: CNES code, contact form, email and doctor, written in that
 * order.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220;
[Serializable]
public class IdeServSaude
{

    [XmlElement(ElementName = "codCNES", Order = 1)]
    public string CodCNES { get; set; }

    [XmlElement(ElementName = "frmCtt", Order = 2)]
    public string FrmCtt { get; set; }

    [XmlElement(ElementName = "email", Order = 3)]
    public string Email { get; set; }

    /// <summary>
    /// No ElementName is given, so the element takes the property name, Medico.
    /// </summary>
    [XmlElement(Order = 4)]
    public Medico Medico { get; set; }
}
