/*
 * Holds a foreign street address as six text elements that XmlSerializer writes in the listed
 * Order, from dscLograd to codPostal.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class EnderecoExterior
    {
        /// <summary>
        /// Any property left null is dropped from the output, because XmlSerializer omits null
        /// elements unless IsNullable is set.
        /// </summary>
        [XmlElement(ElementName = "dscLograd", Order = 1)]
        public string DescricaoLogradouro { get; set; }

        [XmlElement(ElementName = "nrLograd", Order = 2)]
        public string NumeroLogradouro { get; set; }

        [XmlElement(ElementName = "complem", Order = 3)]
        public string Complemento { get; set; }

        [XmlElement(ElementName = "bairro", Order = 4)]
        public string Bairro { get; set; }

        [XmlElement(ElementName = "nmCid", Order = 5)]
        public string NomeCidade { get; set; }

        [XmlElement(ElementName = "codPostal", Order = 6)]
        public string CodigoPostal { get; set; }
    }
}
