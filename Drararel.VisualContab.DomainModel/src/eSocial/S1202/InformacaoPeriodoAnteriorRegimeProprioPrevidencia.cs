/*
 * Wraps the retroactive adjustment law data as ideADC, which is omitted until assigned.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;
[Serializable]
public class InformacaoPeriodoAnteriorRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "ideADC", Order = 1)]
    public IdentificacaoLeiReajusteRetroativo IdentificacaoLeiReajusteRetroativo { get; set; }
}
