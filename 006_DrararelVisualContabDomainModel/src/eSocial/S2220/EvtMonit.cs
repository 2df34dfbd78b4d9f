using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220;

/// <summary>
/// Root payload of the monitoring event. With no ElementName given, each element is written under
/// its property name, for example "Id" and "IdeEvento".
/// </summary>
[Serializable]
public class EvtMonit
{
    [XmlElement(Order = 1)]
    public string Id { get; set; }

    [XmlElement(Order = 2)]
    public IdentificacaoEventoNaoPeriodico IdeEvento { get; set; }

    [XmlElement(Order = 3)]
    public IdentificacaoEmpregador IdeEmpregador { get; set; }

    [XmlElement(Order = 4)]
    public IdentificacaoVinculo IdeVinculo { get; set; }

    [XmlElement(Order = 5)]
    public AtestadoSaudeOcupacional Aso { get; set; }
}
