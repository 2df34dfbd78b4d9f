/*
 * Three strings, nisResp, nrConsClasse and ufConsClasse, written in that order; any one left null
 * writes no element.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220;


[Serializable]
public class RespMonit
{

    [XmlElement(ElementName = "nisResp", Order = 1)]
    public string NisResp { get; set; }

    [XmlElement(ElementName = "nrConsClasse", Order = 2)]
    public string NrConsClasse { get; set; }

    [XmlElement(ElementName = "ufConsClasse", Order = 3)]
    public string UfConsClasse { get; set; }
}
