/*
 * XML body for one pay item. Numeric values live in decimal or nullable properties and are written
 * through string twins. The twins format them as US English two-decimal numbers and strip the
 * thousands separator. Because the setters are empty, values read from XML are not kept.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class ItensRemuneracao 
{
    [XmlElement(ElementName = "codRubr", Order = 1)] 
    public string CodigoRubrica { get; set; }

    [XmlElement(ElementName = "ideTabRubr", Order = 2)]
    public string IdentificacaoTabelaRubrica { get; set; }

    [XmlIgnore]
    public decimal QuantidadeRubrica { get; set; }

    [XmlElement(ElementName = "qtdRubr", Order = 3)]
    public string QuantidadeRubricaStr { get => 
               QuantidadeRubrica.Equals(0) ? "1" : QuantidadeRubrica.ToString("N2", new CultureInfo("en-us")).Replace(",",""); 
        set { } }

    [XmlIgnore]
    public decimal FatorRubrica { get; set; }

    [XmlElement(ElementName = "fatorRubr", Order = 4)]
    public string FatorRubricaStr { get =>
               FatorRubrica <= 0 ? null : FatorRubrica.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
        set { } }

    [XmlIgnore]
    public decimal ValorUnitario { get; set; }

    [XmlIgnore]
    public string ValorUnitarioStr { get => ValorUnitario.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
        set { } }

    [XmlIgnore]
    public decimal ValorRubrica { get; set; }

    [XmlElement(ElementName = "vrRubr", Order = 6)]
    public string ValorRubricaStr { get => ValorRubrica.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
        set { } }

    [XmlIgnore]
    public int? IndicativoApuracaoIR { get; set; }

    [XmlElement(ElementName = "indApurIR", Order = 7)]
    [DefaultValue(null)]
    public string IndicativoApuracaoIRStr { get =>
               IndicativoApuracaoIR == null ? null : IndicativoApuracaoIR.Value.ToString();
        set { } }

    [XmlElement(ElementName = "descFolha", Order = 8)]
    public DescontoFolha DescontoFolha { get; set; }
}
