/*
 * Current-period remuneration under the own regime, written as registration, category, items and
 * collective health data. The items are not created up front, so a null ItensRemuneracao writes no
 * itensRemun.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;
[Serializable]
public class RemuneracaoPeriodoApuracaoRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "matricula", Order = 1)]
    public string Matricula { get; set; }

    [XmlElement(ElementName = "codCateg", Order = 2)]
    public int CodigoCategoria { get; set; }

    [XmlElement(ElementName = "itensRemun", Order = 3)]
    public ItensRemuneracao ItensRemuneracao { get; set; }

    [XmlElement(ElementName = "infoSaudeColet", Order = 4)]
    public InformacaoSaudeColetiva InformacaoSaudeColetiva { get; set; }
}
