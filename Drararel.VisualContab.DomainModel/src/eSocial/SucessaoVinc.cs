/*
 * Maps an employment succession record to XML, with the admission date sent as yyyy-MM-dd text and
 * the previous inscription type starting at 1.
 */
namespace Drararel.VisualContab.DomainModel.eSocial
{
    using Drararel.VisualContab.DomainModel.eSocial.ILawBeyond;
    using System;
    using System.Xml.Serialization;


    [Serializable]
    public class SucessaoVinc
    {
        [XmlElement(ElementName = "tpInscAnt", Order = 1)]
        public int TipoInscricaoAnt { get; set; }

        [XmlElement(ElementName = "cnpjEmpregAnt", Order = 2)]
        public string CnpjEmpregAnt { get; set; }

        [XmlElement(ElementName = "matricAnt", Order = 3)]
        public string MatricAnt { get; set; }

        [XmlIgnore]
        public DateTime DtAdm { get; set; }

        [XmlElement(ElementName = "dtAdm", Order = 4)]
        public string DtAdmStr
        {
            get
            {
                return DtAdm.ToString("yyyy-MM-dd");
            }
            // The incoming value is discarded, so reading XML leaves DtAdm at its default.
            set { }
        }

        [XmlElement(ElementName = "observacao", Order = 5)]
        public string Observacao { get; set; }

        public SucessaoVinc()
        {
            // Set before deserialization fills the members, so a missing tpInscAnt stays 1.
            this.TipoInscricaoAnt = 1;
        }
    }
}
