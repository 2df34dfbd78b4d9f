/*
 * The accident location: place type and description, street address, district, municipality,
 * state, country, postal code and the place's identification, written in Order 1 to 13. Each
 * member is a string or an object, so any member left null writes no element.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2210
{
    [Serializable()]
    public class LocalAcidente
    {
        [XmlElement(ElementName = "tpLocal", Order = 1)]
        public string TipoLocal { get; set; }

        [XmlElement(ElementName = "dscLocal", Order = 2)]
        public string DescricaoLocal { get; set; }

        [XmlElement(ElementName = "tpLograd", Order = 3)]
        public string TipoLogradouro { get; set; }

        [XmlElement(ElementName = "dscLograd", Order = 4)]
        public string DescricaoLogradouro { get; set; }

        [XmlElement(ElementName = "nrLograd", Order = 5)]
        public string NumeroLogradouro { get; set; }

        /// <summary>
        /// Complemento and Cep carry DefaultValue(null) and, like the other strings, write nothing
        /// when null.
        /// </summary>
        [XmlElement(ElementName = "complemento", Order = 6)]
        [DefaultValue(null)]
        public string Complemento { get; set; }

        [XmlElement(ElementName = "bairro", Order = 7)]
        public string Bairro { get; set; }

        [XmlElement(ElementName = "cep", Order = 8)]
        [DefaultValue(null)]
        public string Cep { get; set; }

        [XmlElement(ElementName = "codMunic", Order = 9)]
        public string CodMunicipio { get; set; }

        [XmlElement(ElementName = "uf", Order = 10)]
        public string Uf { get; set; }

        [XmlElement(ElementName = "pais", Order = 11)]
        public string Pais { get; set; }

        [XmlElement(ElementName = "codPostal", Order = 12)]
        public string CodPostal { get; set; }

        /// <summary>
        /// Reuses the IdentificacaoEmpregador type for ideLocalAcid. It is not created here and
        /// stays null until assigned.
        /// </summary>
        [XmlElement(ElementName = "ideLocalAcid", Order = 13)]
        public IdentificacaoEmpregador IdentificacaoLocalAcidente { get; set; }

    }
}
