/*
 * Changed employment data: tpRegPrev, then infoRegimeTrab and infoContrato. The constructor
 * creates both objects so they always serialize. The Order values 1, 5 and 6 only set relative
 * position.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2206;

[Serializable]
public class VinculoAlteracao
{
    public VinculoAlteracao()
    {
        InformacaoRegimeTrabalhista = new InformacaoRegimeTrabalhista();       
        InformacaoContrato = new InformacaoContrato();
    }

    [XmlElement(ElementName = "tpRegPrev", Order = 1)]
    public int TipoRegimePrevidencia { get; set; }

    [XmlElement(ElementName = "infoRegimeTrab", Order = 5)]
    public InformacaoRegimeTrabalhista InformacaoRegimeTrabalhista { get; set; }

    [XmlElement(ElementName = "infoContrato", Order = 6)]
    public InformacaoContrato InformacaoContrato { get; set; }
}
