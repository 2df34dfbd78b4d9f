/*
 * XML body for disability details, made of eight string elements written in Order sequence. Each
 * value goes out as given, with no mapping or checks here, and any property left null drops its
 * element.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InformacaoDeficiencia 
{
    [XmlElement(ElementName = "defFisica", Order = 1)]
    public string DeficienciaFisica { get; set; }

    [XmlElement(ElementName = "defVisual", Order = 2)]
    public string DeficienciaVisual { get; set; }

    [XmlElement(ElementName = "defAuditiva", Order = 3)]
    public string DeficienciaAuditiva { get; set; }

    [XmlElement(ElementName = "defMental", Order = 4)]
    public string DeficienciaMental { get; set; }

    [XmlElement(ElementName = "defIntelectual", Order = 5)]
    public string DeficienciaIntelectual { get; set; }

    [XmlElement(ElementName = "reabReadap", Order = 6)]
    public string ReabReadap { get; set; }

    [XmlElement(ElementName = "infoCota", Order = 7)]
    public string InformacaoCota { get; set; }

    /// <summary>
    /// Free text; null leaves out the observacao element.
    /// </summary>
    [XmlElement(ElementName = "observacao", Order = 8)]
    public string Observacao { get; set; }
}
