using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

/// <summary>
/// Person responsible for records.
/// </summary>
[Serializable]
public class RespReg 
{
    [XmlIgnore]
    public DateTime DtIni { get; set; }

    /// <summary>
    /// Both dates are read-only and written day-month-year, for example 05-03-2021.
    /// </summary>
    [XmlElement(ElementName = "dtIni", Order = 1)]
    public string DtIniStr  => this.DtIni.ToString("dd-MM-yyyy"); 

    [XmlIgnore]
    public DateTime DtFim { get; set; }

    [XmlElement(ElementName = "dtFim", Order = 2)]
    public string DtFimStr => this.DtFim.ToString("dd-MM-yyyy");

    /// <summary>
    /// This is text, so leading zeros are kept.
    /// </summary>
    [XmlElement(ElementName = "nisResp", Order = 3)] 
    public string NisResp { get; set; }

    [XmlElement(ElementName = "nrOc", Order = 4)]
    public string NrOc { get; set; }

    [XmlElement(ElementName = "ufOC", Order = 5)]
    public string UfOC { get; set; }
}
