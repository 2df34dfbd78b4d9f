/*
 * XML body for a responsible person's period and registration. Unlike most classes here, both date
 * twins parse on set, so deserialization restores DtIni and DtFim.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class RespReg 
{
    [XmlIgnore]
    public DateTime DtIni { get; set; }

    /// <summary>
    /// Both dates are written year-month-day, for example 2021-03-05.
    /// </summary>
    [XmlElement(ElementName = "dtIni", Order = 1)]
    public string DtIniStr { get => this.DtIni.ToString("yyyy-MM-dd"); set => this.DtIni = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture); }

    [XmlIgnore]
    public DateTime DtFim { get; set; }

    /// <summary>
    /// Formatted without a culture argument but parsed exactly with the invariant culture. Text not
    /// shaped like 2021-03-05 throws FormatException, and an unset DtFim is written as 0001-01-01.
    /// </summary>
    [XmlElement(ElementName = "dtFim", Order = 2)]
    public string DtFimStr { get => this.DtFim.ToString("yyyy-MM-dd"); set => this.DtFim = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture); }

    [XmlElement(ElementName = "nisResp", Order = 3)] 
    public string NisResp { get; set; }

    [XmlElement(ElementName = "nrOc", Order = 4)]
    public string NrOc { get; set; }

    [XmlElement(ElementName = "ufOC", Order = 5)]
    public string UfOC { get; set; }
}
