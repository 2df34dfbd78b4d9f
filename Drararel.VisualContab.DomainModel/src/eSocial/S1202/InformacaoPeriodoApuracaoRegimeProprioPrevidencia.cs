/*
 * Wraps the current period's establishment as ideEstab. It starts null and is written only once
 * assigned.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;
[Serializable]
public class InformacaoPeriodoApuracaoRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "ideEstab", Order = 1)]
    public IdentificacaoEstabelecimentoRegimeProprioPrevidencia IdentificacaoEstabelecimento { get; set; }
}
