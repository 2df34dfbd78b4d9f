/*
 * XML body for statutory-servant details. Unlike most classes here, the date twins work both ways.
 * The getters format the DateTime values with the invariant culture, and the setters parse them
 * back exactly, so deserialization restores the dates. The int codes are always written, as 0 when
 * unset, and the court-decision child only when assigned.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InformacaoEstatutario
{
    [XmlElement(ElementName = "indProvim", Order = 1)]
    public int IndProvim { get; set; }

    [XmlElement(ElementName = "tpProv", Order = 2)]
    public int TpProv { get; set; }

    /// <summary>
    /// The three dates below are rendered year-month-day with hyphens, for example 2021-03-05. They
    /// are string twins of these DateTime values.
    /// </summary>
    [XmlIgnore]
    public DateTime DtNomeacao { get; set; }

    /// <summary>
    /// Year first, like the format used in most other classes here.
    /// </summary>
    [XmlElement(ElementName = "dtNomeacao", Order = 3)]
    public string DtNomeacaoStr
    {
        get => this.DtNomeacao.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        // Text that does not match yyyy-MM-dd, such as 05/03/2021, throws FormatException, and
        // null throws ArgumentNullException.
        set => this.DtNomeacao = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    [XmlIgnore]
    public DateTime DtPosse { get; set; }

    [XmlElement(ElementName = "dtPosse", Order = 4)]
    public string DtPosseStr
    {
        // An unset DtPosse is written as 0001-01-01.
        get => this.DtPosse.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        set => this.DtPosse = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    [XmlIgnore]
    public DateTime DtExercicio { get; set; }

    [XmlElement(ElementName = "dtExercicio", Order = 5)]
    public string DtExercicioStr
    {
        get => this.DtExercicio.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        set => this.DtExercicio = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    [XmlElement(ElementName = "tpPlanRP", Order = 6)]
    public int TpPlanRP { get; set; }

    [XmlElement(ElementName = "infoDecJud", Order = 7)]
    public InformacaoDecisaoJudicial InformacaoDecisaoJudicial { get; set; }
}
