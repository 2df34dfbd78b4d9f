/*
 * The monitoring responsible's CPF, name, CRM number and CRM state, written as cpfResp, nmResp,
 * nrCRM and ufCRM.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220;

[Serializable]
public class ResponsavelMonitoramento
{

    /// <summary>
    /// A null CPF writes no cpfResp element.
    /// </summary>
    [XmlElement(ElementName = "cpfResp", Order = 1)]
    [DefaultValue(null)]
    public string Cpf { get; set; }

    [XmlElement(ElementName = "nmResp", Order = 2)]
    public string Nome { get; set; }

    [XmlElement(ElementName = "nrCRM", Order = 3)]
    public string NumeroCRM { get; set; }

    [XmlElement(ElementName = "ufCRM", Order = 4)]
    public string UfCRM { get; set; }
}
