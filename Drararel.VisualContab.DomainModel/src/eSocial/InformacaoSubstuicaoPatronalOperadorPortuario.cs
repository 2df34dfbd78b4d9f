/*
 * Holds one CNPJ string, written as cnpjOpPortuario; null leaves the element out.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InformacaoSubstuicaoPatronalOperadorPortuario 
{
    [XmlElement(ElementName = "cnpjOpPortuario", Order = 1)]
    public string CnpjOperadorPortuario { get; set; }
}
