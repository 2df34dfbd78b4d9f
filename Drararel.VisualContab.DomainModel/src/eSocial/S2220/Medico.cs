/*
 * A doctor's name, CRM number and CRM state, written as nmMed, nrCRM and ufCRM; null strings are
 * omitted.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220;

[Serializable] 
public class Medico
{
    [XmlElement(ElementName = "nmMed", Order = 1)]
    public string Nome { get; set; }

    [XmlElement(ElementName = "nrCRM", Order = 2)]
    public string NumeroCRM { get; set; }

    [XmlElement(ElementName = "ufCRM", Order = 3)]
    public string UfCRM { get; set; }
}
