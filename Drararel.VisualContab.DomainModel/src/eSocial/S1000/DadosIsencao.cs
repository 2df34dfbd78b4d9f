/*
 * Exemption data. The two dates are held as nullable DateTime but written through string
 * properties, so the XML carries only the date and no time.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    public class DadosIsencao
    {
        [XmlElement(ElementName = "ideMinLei", Order = 1)]
        public string IdentificacaoMinisterioOuLei { get; set; }
        [XmlElement(ElementName = "nrCertif", Order = 2)]
        public string NumeroCertificado { get; set; }
        [XmlIgnore]
        public DateTime? DataEmissaoCertificado { get; set; }
        /// <summary>
        /// XmlSerializer needs a public setter to include the property, and the empty setter drops
        /// any value read back. A null date yields no dtEmisCertif element; otherwise the value is
        /// a four-digit year, month and day joined by hyphens.
        /// </summary>
        [XmlElement(ElementName = "dtEmisCertif", Order = 3)]
        public string DataEmissaoCertificadoStr { 
            get 
            {
                return DataEmissaoCertificado?.ToString("yyyy-MM-dd");
            } 
            set { } 
        }

        [XmlIgnore]
        public DateTime? DataVencimentoCertificado { get; set; }
        [XmlElement(ElementName = "dtVencCertif", Order = 4)]
        public string DataVencimentoCertificadoStr 
        {
            get
            {
                return DataVencimentoCertificado?.ToString("yyyy-MM-dd");
            }
            set { }
        }
    }
}
