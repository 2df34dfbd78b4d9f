/*
 * Service invoice block: series, number, issue date, gross amount and notes, followed by its
 * service type blocks. The date and amount are held as typed values and written through string
 * properties in fixed formats.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class NotasFiscaisServicos
    {
        [XmlElement(ElementName = "serie", Order = 1)]
        public string NumeroSerie { get; set; }

        [XmlElement(ElementName = "numDocto", Order = 2)]
        public string Numero { get; set; }

        [XmlIgnore]
        public DateTime DataEmissao { get; set; }

        [XmlElement(ElementName = "dtEmissaoNF", Order = 3)]
        public string DataEmissaoStr
        {
            get
            {
                // Written as four-digit year, month and day separated by hyphens. Time of day is
                // dropped.
                return DataEmissao.ToString("yyyy-MM-dd");
            }
            set { }
        }

        [XmlIgnore]
        public double ValorBruto { get; set; }

        [XmlElement(ElementName = "vlrBruto", Order = 4)]
        public string ValorBrutoStr
        {
            get
            {
                return string.Format("{0:0.00}", ValorBruto);
            }
            set { }
        }

        [XmlElement(ElementName = "obs", Order = 5)]
        public string Observacoes { get; set; }

        /// <summary>
        /// XmlElement on a list writes each item as its own infoTpServ element with no wrapper. The
        /// constructor starts the list empty.
        /// </summary>
        [XmlElement(ElementName = "infoTpServ", Order = 6)]
        public List<InformacoesTipoServico> InformacoesTipoServico { get; set; }

        public NotasFiscaisServicos()
        {
            this.InformacoesTipoServico = new List<InformacoesTipoServico>();
        }
    }
}
