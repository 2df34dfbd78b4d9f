/*
 * Maps the court data to the ufVara, codMunic and idVara elements, in that order. The two ints are
 * always written, so an unset one appears as 0.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1070;
[Serializable]
public class DadosProcessoJudicial
{
    [XmlElement(ElementName = "ufVara", Order = 1)]
    public string UfVara { get; set; }

    [XmlElement(ElementName = "codMunic", Order = 2)]
    public int CodigoMunicipio { get; set; }

    [XmlElement(ElementName = "idVara", Order = 3)]
    public int IdentificacaoVara { get; set; }
}
