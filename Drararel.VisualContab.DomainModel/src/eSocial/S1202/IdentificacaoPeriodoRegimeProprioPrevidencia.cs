/*
 * One reference period with its establishment, written as perRef and then ideEstab. perRef is a
 * string the caller formats, with no conversion here.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1202;

[Serializable]
public class IdentificacaoPeriodoRegimeProprioPrevidencia
{
    [XmlElement(ElementName = "perRef", Order = 1)]
    public string PeriodoReferencia { get; set; }

    [XmlElement(ElementName = "ideEstab", Order = 2)]
    public IdentificacaoEstabelecimentoPeriodoAnteriorRegimeProprioPrevidencia IdentificacaoEstabelecimento { get; set; }
}
