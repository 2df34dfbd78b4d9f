using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;

/// <summary>
/// Dates here use year-month-day, like the year-first dates elsewhere.
/// </summary>
[Serializable]
public class IdentificacaoLeiReajusteRetroativo
{
    [XmlIgnore]
    public DateTime DtLei { get; set; }

    /// <summary>
    /// Has a setter, so XmlSerializer includes it when serializing. A date of 5 March 2024 would
    /// give "2024-03-05".
    /// </summary>
    [XmlElement(ElementName = "dtLei", Order = 1)]
    public string DataLeiStr
    {
        get
        {
            return DtLei.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
        set
        {
            DtLei = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }

    [XmlElement(ElementName = "nrLei", Order = 2)]
    public string NumeroLei { get; set; }

    [XmlIgnore]
    public DateTime DtEf { get; set; }

    /// <summary>
    /// Same setter and year-first format as DataLeiStr.
    /// </summary>
    [XmlElement(ElementName = "dtEf", Order = 3)]
    public string DataProducaoEfeitoStr
    {
        get
        {
            return DtEf.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
        set
        {
            DtEf = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }

    [XmlElement(ElementName = "idePeriodo", Order = 4)]
    public IdentificacaoPeriodoRegimeProprioPrevidencia IdentificacaoPeriodo { get; set; }
}
