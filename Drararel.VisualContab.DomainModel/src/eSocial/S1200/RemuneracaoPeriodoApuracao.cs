/*
 * Remuneration for the current period at one establishment. The registration number and the
 * Simples indicator are written only when they are set.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1200;

[Serializable]
public class RemuneracaoPeriodoApuracao
{
    public RemuneracaoPeriodoApuracao()
    {

    }

    [XmlElement(ElementName = "matricula", Order = 1)]
    [System.ComponentModel.DefaultValue(null)]
    public string? Matricula { get; set; }

    [XmlIgnore]
    public int? IndicadorSimples { get; set; }

    /// <summary>
    /// A null IndicadorSimples gives null and no indSimples element. A value of 1 becomes "1".
    /// </summary>
    [XmlElement(ElementName = "indSimples", Order = 2)]
    [System.ComponentModel.DefaultValue(null)]
    public string? IndicadorSimplesStr
    {
        get
        {
            if (IndicadorSimples == null)
                return null;
            return IndicadorSimples.ToString();
        }
        set
        {

        }
    }

    /// <summary>
    /// The constructor does not create this list. While it is null no itensRemun is written; once
    /// set, each item becomes its own itensRemun element.
    /// </summary>
    [XmlElement(ElementName = "itensRemun", Order = 3)]
    public List<ItensRemuneracao> ItensRemuneracao { get; set; }

    [XmlElement(ElementName = "infoAgNocivo", Order = 4)]
    public InformacaoAgenteNocivo InformacaoAgenteNocivo { get; set; }
}
