/*
 * Stores a registration type and number, written as tpInsc then nrInsc. An unset TipoInscricao is
 * still written, as 0.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2200;

[Serializable]
public class IdentificacaoEstabelecimentoVinculado
{
    [XmlElement(ElementName = "tpInsc", Order = 1)]
    public int TipoInscricao { get; set; }

    [XmlElement(ElementName = "nrInsc", Order = 2)]
    public string NumeroInscricao { get; set; }
}
