/*
 * Identifies the establishment and allocation that a worker is paid under. It turns the enum
 * inscription type and the optional day count into the values written to XML.
 */
using Drararel.Framework.Core.Enumerador;
using System;
using System.Xml.Serialization;
using static Drararel.Framework.Core.Enumerador.Enumeradores;

namespace Drararel.VisualContab.DomainModel.eSocial.S1200;
[Serializable]
public class IdentificacaoEstabelecimentoLotacao
{
    [XmlIgnore]
    public TipoInscricaoESocial TipoInscricao { get; set; }

    /// <summary>
    /// Writes the enum's underlying int as tpInsc. The setter is empty, so reading XML leaves
    /// TipoInscricao at its default.
    /// </summary>
    [XmlElement(ElementName = "tpInsc", Order = 1)]
    public int TipoInscricaoInteiro
    {
        get
        {
            return (int)TipoInscricao;
        }
        set
        {

        }
    }

    [XmlElement(ElementName = "nrInsc", Order = 2)]
    public string NumeroInscricao { get; set; }

    [XmlElement(ElementName = "codLotacao", Order = 3)]
    public string CodigoLotacao { get; set; }

    [XmlIgnore]
    public int? QuantidadeDiasAvulso { get; set; }

    /// <summary>
    /// A null QuantidadeDiasAvulso returns null, and qtdDiasAv is left out. A value of 12 is
    /// written as "12".
    /// </summary>
    [XmlElement(ElementName = "qtdDiasAv", Order = 4)]
    [System.ComponentModel.DefaultValue(null)]
    public string? QuantidadeDiasAvulsoStr
    {
        get
        {
            if (QuantidadeDiasAvulso == null)
                return null;
            return QuantidadeDiasAvulso.Value.ToString();
        }
        set
        {

        }
    }

    [XmlElement(ElementName = "remunPerApur", Order = 5)]
    public RemuneracaoPeriodoApuracao RemuneracaoPeriodoApuracao { get; set; }

    /// <summary>
    /// Leaves RemuneracaoPeriodoApuracao null, so remunPerApur appears only after a caller assigns
    /// it.
    /// </summary>
    public IdentificacaoEstabelecimentoLotacao()
    {

    }

}
