/*
 * XML body for one invoice. The date and money values are held typed and written through string
 * twins. Amounts use US English two-decimal format with the thousands comma removed, so 1234.5
 * gives "1234.50". Because the setters are empty, none of these values survive a read back from
 * XML.
 */
using Drararel.Framework.Core.Convert;
using System;
using System.Globalization;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.Interfaces;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class Nfs
{
    [XmlElement(ElementName = "serie", Order = 0)]
    public string Serie { get; set; }

    [XmlElement(ElementName = "nrDocto", Order = 1)]
    public string NumeroDocumento { get; set; }

    [XmlIgnore]
    public DateTime DataEmissao { get; set; }

    [XmlElement(ElementName = "dtEmisNF", Order = 2)]
    public string DataEmissaoStr { get =>  this.DataEmissao.ToString("yyyy-MM-dd");
        set { } }      

    [XmlIgnore]
    public double ValorBruto { get; set; }

    /// <summary>
    /// ValorBruto is a double while the other amounts are decimals, but all of them share the same
    /// output format.
    /// </summary>
    [XmlElement(ElementName = "vlrBruto", Order = 3)]
    public string ValorBrutoStr { get => this.ValorBruto.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
        set { } }

    [XmlIgnore]
    public decimal ValorCPDescPR { get; set; }

    [XmlElement(ElementName = "vrCPDescPR", Order = 4)]
    public string ValorCPDescPRStr { get => this.ValorCPDescPR.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
        set { } }

    [XmlIgnore]
    public decimal ValorRatDescPR { get; set; }

    [XmlElement(ElementName = "vrRatDescPR", Order = 5)]
    public string ValorRatDescPRStr { get => this.ValorRatDescPR.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
        set { } }

    [XmlIgnore]
    public decimal ValorSenarDesc { get; set; }

    [XmlElement(ElementName = "vrSenarDesc", Order = 6)]
    public string ValorSenarDescStr { get => this.ValorSenarDesc.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
        set { } }
}
