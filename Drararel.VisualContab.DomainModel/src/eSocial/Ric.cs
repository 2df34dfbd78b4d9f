/*
 * Maps RIC document data to nrRic, orgaoEmissor and dtExped, in Order 1 to 3, with the date stored
 * as a DateTime and written through a string property.
 */
using Drararel.Framework.Core.Convert;
using System;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.Interfaces;

namespace Drararel.VisualContab.DomainModel.eSocial;

/// <summary>
/// RIC identity document data.
/// </summary>
[Serializable]
public class Ric 
{
    [XmlElement(ElementName = "nrRic", Order = 1)]
    public string NumeroRic { get; set; }

    [XmlElement(ElementName = "orgaoEmissor", Order = 2)]
    public string OrgaoEmissor { get; set; }

    /// <summary>
    /// Ignored by XmlSerializer so the date appears only once, as the text that DataExpedicaoStr
    /// builds; deserializing leaves it at its default because that setter is empty.
    /// </summary>
    [XmlIgnore]
    public DateTime DataExpedicao { get; set; }

    /// <summary>
    /// Year-month-day. An unset date gives 0001-01-01.
    /// </summary>
    [XmlElement(ElementName = "dtExped", Order = 3)]
    public string DataExpedicaoStr { get => this.DataExpedicao.ToString("yyyy-MM-dd");
        set { } }
}
