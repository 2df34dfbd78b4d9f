/*
 * XML body for the school in an internship: eight string elements, identity first and then
 * address, written in Order sequence. Values go out as given with no formatting, and null ones are
 * left out.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InstituicaoEnsino 
{
    [XmlElement(ElementName = "cnpjInstEnsino", Order = 1)]
    public string CnpjInstEnsino { get; set; }

    [XmlElement(ElementName = "nmRazao", Order = 2)]
    public string NomeRazao { get; set; }

    [XmlElement(ElementName = "dscLograd", Order = 3)]
    public string DescricaoLogradouro { get; set; }

    [XmlElement(ElementName = "nrLograd", Order = 4)]
    public string NumeroLogradouro { get; set; }

    [XmlElement(ElementName = "bairro", Order = 5)]
    public string Bairro { get; set; }

    /// <summary>
    /// The postal code is written exactly as stored.
    /// </summary>
    [XmlElement(ElementName = "cep", Order = 6)]
    public string Cep { get; set; }

    [XmlElement(ElementName = "codMunic", Order = 7)]
    public string CodigoMunicipio { get; set; }

    [XmlElement(ElementName = "uf", Order = 8)]
    public string Uf { get; set; }
}
