/*
 * One payment entry. It turns the DateTime date and the double net value into the strings written
 * to XML, and keeps two detail objects out of the XML.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1210;

[Serializable]
public class InformacaoPagamento
{
    [XmlIgnore]
    public DateTime DataPagamento { get; set; }

    /// <summary>
    /// Formats as year-month-day, so day 10 of June 2024 gives "2024-06-10". An unset DataPagamento
    /// gives "0001-01-01". The setter ignores input.
    /// </summary>
    [XmlElement(ElementName = "dtPgto", Order = 1)]
    public string DataPagamentoStr
    {
        get
        {
            return DataPagamento.ToString("yyyy-MM-dd");
        }
        set
        {

        }
    }

    [XmlElement(ElementName = "tpPgto", Order = 2)]
    public int TipoPagamento { get; set; }

    [XmlElement(ElementName = "perRef", Order = 3)]
    public string PeriodoReferencia { get; set; }

    [XmlElement(ElementName = "ideDmDev", Order = 4)]
    public string IdentificacaoDemonstrativoValor { get; set; }

    [XmlIgnore]
    public double ValorLiquido { get; set; }

    /// <summary>
    /// Uses the same en-US N2 formatting with commas removed, so 2500.5 gives "2,500.50" and then
    /// "2500.50".
    /// </summary>
    [XmlElement(ElementName = "vrLiq", Order = 5)]
    public string ValorLiquidoStr
    {
        get
        {
            return ValorLiquido.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
        }
        set
        {

        }
    }

    /// <summary>
    /// XmlIgnore keeps both detail objects out of the serialized payment.
    /// </summary>
    [XmlIgnore]
    public DetalhamentoPagamentoBeneficioPrevidenciario? DetalhamentoPagamentoBeneficioPrevidenciario { get; set; }

    [XmlIgnore]
    public IdentificacaoPagamentoExterior? IdentificacaoPagamentoExterior { get; set; }
}
