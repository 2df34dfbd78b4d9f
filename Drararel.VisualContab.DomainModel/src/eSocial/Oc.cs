using Drararel.Framework.Core.Convert;
using System;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.Interfaces;

namespace Drararel.VisualContab.DomainModel.eSocial;

/// <summary>
/// Professional body registration.
/// </summary>
[Serializable]
public class Oc
{
    /// <summary>
    /// Numero do orgão de classe
    /// </summary>
    [XmlElement(ElementName = "nrOc", Order = 1)] 
    public string NumeroOc { get; set; }

    [XmlElement(ElementName = "orgaoEmissor", Order = 2)] 
    public string OrgaoEmissor { get; set; }

    [XmlIgnore]
    public DateTime DataExpedicao { get; set; }

    /// <summary>
    /// Written as year-month-day, for example 2021-03-05, and time is ignored.
    /// </summary>
    [XmlElement(ElementName = "dtExped", Order = 3)]
    public string DtExpedStr { get => this.DataExpedicao.ToString("yyyy-MM-dd");
        set { } }

    [XmlIgnore]
    public DateTime DataValidade { get; set; }

    /// <summary>
    /// The same year-first format. An unset value yields 0001-01-01.
    /// </summary>
    [XmlElement(ElementName = "dtValid", Order = 4)]
    public string DataValidadeStr { get => this.DataValidade.ToString("yyyy-MM-dd"); set { } }
}
