/*
 * Holds one quarantine end date.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class Quarentena
{
    [XmlIgnore]
    public DateTime DataFimQuarentena { get; set; }

    [XmlElement(ElementName = "dtFimQuar", Order = 4)]
    public string DataFimQuarentenaStr
    {
        get => this.DataFimQuarentena.ToString("yyyy-MM-dd");
        // Read back with the culture-dependent DateTime.Parse rather than an exact format; null
        // throws ArgumentNullException.
        set => this.DataFimQuarentena = DateTime.Parse(value);
    }
}
