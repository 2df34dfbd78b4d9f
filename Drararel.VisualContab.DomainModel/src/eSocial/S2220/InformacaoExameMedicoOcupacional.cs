/*
 * Groups the exam type with the certificate and the monitoring responsible, written as
 * tpExameOcup, aso and respMonit; the two objects write nothing while null.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220;

[Serializable]
public class InformacaoExameMedicoOcupacional
{
    [XmlElement(ElementName = "tpExameOcup", Order = 1)]

    public int Tipo { get; set; }

    [XmlElement(ElementName = "aso", Order = 4)]        
    public Aso Aso { get; set; }

    [XmlElement(ElementName = "respMonit", Order = 5)]
    public ResponsavelMonitoramento ResponsavelMonitoramento { get; set; }

}
