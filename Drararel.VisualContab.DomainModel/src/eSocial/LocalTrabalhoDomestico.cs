/*
 * XML body for a domestic worker's address: eight string elements, from street type to state,
 * written as given in Order sequence. Each one is left out when null.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class LocalTrabalhoDomestico
{
    [XmlElement(ElementName = "tpLograd", Order = 1)]
    public string TpLograd { get; set; }

    [XmlElement(ElementName = "dscLograd", Order = 2)]
    public string DscLograd { get; set; }

    [XmlElement(ElementName = "nrLograd", Order = 3)]
    public string NrLograd { get; set; }

    [XmlElement(ElementName = "complemento", Order = 4)]
    public string Complemento { get; set; }

    [XmlElement(ElementName = "bairro", Order = 5)] 
    public string Bairro { get; set; }

    /// <summary>
    /// These address element names match the ones InstituicaoEnsino uses for the same fields.
    /// </summary>
    [XmlElement(ElementName = "cep", Order = 6)]
    public string Cep { get; set; }

    [XmlElement(ElementName = "codMunic", Order = 7)]
    public string CodMunic { get; set; }

    [XmlElement(ElementName = "uf", Order = 8)] 
    public string Uf { get; set; }
}
