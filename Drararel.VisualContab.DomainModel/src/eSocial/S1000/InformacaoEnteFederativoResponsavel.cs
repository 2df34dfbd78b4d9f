/*
 * Two-element block written as ideEFR, then cnpjEFR, with both values kept as strings. A null
 * value omits its element.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    public class InformacaoEnteFederativoResponsavel
    {
        [XmlElement(ElementName = "ideEFR", Order = 1)]
        public string Identificador { get; set; }
        [XmlElement(ElementName = "cnpjEFR", Order = 2)]
        public string Cnpj { get; set; }
    }
}
