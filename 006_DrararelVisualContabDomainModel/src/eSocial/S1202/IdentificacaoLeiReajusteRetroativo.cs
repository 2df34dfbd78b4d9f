using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;

/// <summary>
/// Dates here use day-month-year, unlike the year-first dates elsewhere.
/// </summary>
[Serializable]
public class IdentificacaoLeiReajusteRetroativo
{
    [XmlIgnore]
    public DateTime DtLei { get; set; }

    /// <summary>
    /// Getter-only, so XmlSerializer leaves it out when serializing. A date of 5 March 2024 would
    /// give "05-03-2024".
    /// </summary>
    [XmlElement(ElementName = "dtLei", Order = 1)]
    public string DataLeiStr
    {
        get
        {
            return DtLei.ToString("dd-MM-yyyy");
        }
    }

    [XmlElement(ElementName = "nrLei", Order = 2)]
    public string NumeroLei { get; set; }

    [XmlIgnore]
    public DateTime DtEf { get; set; }

    /// <summary>
    /// Same getter-only case and day-first format as DataLeiStr.
    /// </summary>
    [XmlElement(ElementName = "dtEf", Order = 3)]
    public string DataProducaoEfeitoStr
    {
        get
        {
            return DtEf.ToString("dd-MM-yyyy");
        }
    }

    [XmlElement(ElementName = "idePeriodo", Order = 4)]
    public IdentificacaoPeriodoRegimeProprioPrevidencia IdentificacaoPeriodo { get; set; }
}
