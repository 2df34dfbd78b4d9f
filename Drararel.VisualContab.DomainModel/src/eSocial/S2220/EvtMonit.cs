using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220;

/// <summary>
/// Root payload of the monitoring event. Id is an attribute and each element is written under its
/// schema name, for example "ideEvento".
/// </summary>
[Serializable]
public class EvtMonit
{
    [XmlAttribute("Id")]
    public string Id { get; set; }

    [XmlElement(ElementName = "ideEvento", Order = 2)]
    public IdentificacaoEventoNaoPeriodico IdeEvento { get; set; }

    [XmlElement(ElementName = "ideEmpregador", Order = 3)]
    public IdentificacaoEmpregador IdeEmpregador { get; set; }

    [XmlElement(ElementName = "ideVinculo", Order = 4)]
    public IdentificacaoVinculo IdeVinculo { get; set; }

    [XmlElement(ElementName = "aso", Order = 5)]
    public AtestadoSaudeOcupacional Aso { get; set; }
}
