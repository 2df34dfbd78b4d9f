/*
 * Carries one int, tpPlanRP, which is written even when it is 0.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2206;

[Serializable]
public class InformacaoEstatutarioAlteracao
{
    [XmlElement(ElementName = "tpPlanRP", Order = 1)]
    public int TpPlanRP { get; set; }
}
