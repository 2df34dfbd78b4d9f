using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

/// <summary>
/// Data for statutory servants.
/// </summary>
[Serializable]
public class InformacaoEstatutario
{
    [XmlElement(ElementName = "indProvim", Order = 1)]
    public int IndProvim { get; set; }

    [XmlElement(ElementName = "tpProv", Order = 2)]
    public int TpProv { get; set; }

    /// <summary>
    /// The three dates below are rendered day-month-year with hyphens, for example 05-03-2021. They
    /// are read-only string twins of these DateTime values.
    /// </summary>
    [XmlIgnore]
    public DateTime DtNomeacao { get; set; }

    /// <summary>
    /// Day first, which differs from the year-first format used in most other classes here.
    /// </summary>
    [XmlElement(ElementName = "dtNomeacao", Order = 3)]
    public string DtNomeacaoStr => this.DtNomeacao.ToString("dd-MM-yyyy");

    [XmlIgnore]
    public DateTime DtPosse { get; set; }

    [XmlElement(ElementName = "dtPosse", Order = 4)]
    public string DtPosseStr  => this.DtPosse.ToString("dd-MM-yyyy");

    [XmlIgnore]
    public DateTime DtExercicio { get; set; }

    [XmlElement(ElementName = "dtExercicio", Order = 5)]
    public string DtExercicioStr =>this.DtExercicio.ToString("dd-MM-yyyy");

    [XmlElement(ElementName = "tpPlanRP", Order = 6)]
    public int TpPlanRP { get; set; }

    /// <summary>
    /// Null leaves infoDecJud out.
    /// </summary>
    [XmlElement(ElementName = "infoDecJud", Order = 7)]
    public InformacaoDecisaoJudicial InformacaoDecisaoJudicial { get; set; }
}
