/*
 * Software-house block written as cnpjSoftHouse, nmRazao, nmCont, telefone and email, in the Order
 * sequence.
 */
using System;
using System.Xml.Serialization;
using Drararel.Framework.Core.Utils;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    public class SoftwareHouse
    {
        [XmlElement(ElementName = "cnpjSoftHouse", Order = 1)]
        public string Cnpj { get; set; }
        [XmlElement(ElementName = "nmRazao", Order = 2)]
        public string RazaoSocial { get; set; }
        [XmlElement(ElementName = "nmCont", Order = 3)]
        public string Contato { get; set; }
        [XmlElement(ElementName = "telefone", Order = 4)]
        public string Telefone { get; set; }
        [XmlElement(ElementName = "email", Order = 5)]
        public string Email { get; set; }

        /// <summary>
        /// Every new instance starts with fixed literal values. The CNPJ and phone literals pass
        /// through StringUtils.SomenteNumeros before they are stored. Callers that need other data
        /// must overwrite the properties after construction.
        /// </summary>
        public SoftwareHouse()
        {
            this.Cnpj = StringUtils.SomenteNumeros("00.000.000/0001-00");
            this.RazaoSocial = "EMPRESA EXEMPLO SISTEMAS ME";
            this.Contato = "Fulano";
            Telefone = StringUtils.SomenteNumeros("(00)0000-0000");
            Email = "contato@empresa.example";
        }
    }
}
