/*
 * Identifies a worker under the own regime and carries one payment statement: CPF, NIS, dependent
 * count, court case and dmDev, in that order.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;

[Serializable]
public class IdentificacaoTrabalhadorRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "cpfTrab", Order = 1)]
    public string Cpf { get; set; }

    [XmlElement(ElementName = "nisTrab", Order = 2)]
    public string Nis { get; set; }

    /// <summary>
    /// This is an int, so a worker with no dependents is written as 0 rather than left out.
    /// </summary>
    [XmlElement(ElementName = "qtdDepFP", Order = 3)]
    public int QuantidadeDependentes { get; set; }

    [XmlElement(ElementName = "procJudTrab", Order = 4)]
    public ProcessoJudicialTrabalhista ProcessoJudicial { get; set; }

    [XmlElement(ElementName = "dmDev", Order = 5)]
    public DemonstrativoValorTrabalhadorRegimeProprioPrevidencia DemonstrativoValores { get; set; }
}
