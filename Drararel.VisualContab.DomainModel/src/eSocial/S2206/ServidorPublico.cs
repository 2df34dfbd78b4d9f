/*
 * Carries one int, mtvAlter, which is written as 0 when unset.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2206;

[Serializable]
public class ServidorPublico
{
    [XmlElement(ElementName = "mtvAlter", Order = 1)]
    public int MtvAlter { get; set; }
}
