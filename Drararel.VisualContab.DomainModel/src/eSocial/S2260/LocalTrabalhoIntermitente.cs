/*
 * Address written under localTrabInterm as eight string elements in Order 1 to 8: street type,
 * street name, number, complement, neighbourhood, postal code, municipality code and state. Each
 * value is written exactly as given, and a null one leaves its element out.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    [Serializable]
    public class LocalTrabalhoIntermitente
    {
        [XmlElement(ElementName = "tpLograd", Order = 1)]
        public string TipoLogradouro { get; set; }

        [XmlElement(ElementName = "dscLograd", Order = 2)]
        public string DescricaoLograd { get; set; }

        [XmlElement(ElementName = "nrLograd", Order = 3)]
        public string NumeroLogradouro { get; set; }

        [XmlElement(ElementName = "complem", Order = 4)]
        public string Complemento { get; set; }

        [XmlElement(ElementName = "bairro", Order = 5)]
        public string Bairro { get; set; }

        [XmlElement(ElementName = "cep", Order = 6)]
        public string Cep { get; set; }

        [XmlElement(ElementName = "codMunic", Order = 7)]
        public string CodigoMunicipio { get; set; }

        [XmlElement(ElementName = "uf", Order = 8)]
        public string Uf { get; set; }
    }
}
