/*
 * XML body for birth data.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class Nascimento 
{
    [XmlIgnore]
    public DateTime? DataNascimento { get; set; }

    [XmlElement(ElementName = "dtNascto", Order = 1)] 
    public string DataNascimentoStr { get => this.DataNascimento == null ? null : this.DataNascimento.Value.Date.ToString("yyyy-MM-dd");
        set { } }

    [XmlElement(ElementName = "paisNascto", Order = 2)]
    public string PaisNascimento { get; set; }

    [XmlElement(ElementName = "paisNac", Order = 3)]
    public string PaisNacionalidade { get; set; }
}
