/*
 * Identifies the event to exclude by type, receipt number and period. perApur is written from
 * PeriodoApuracao as year and month only, and an unset DateTime gives 0001-01.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R9000
{
    [Serializable]
    public class InformacaoExclusao
    {
        [XmlElement(ElementName = "tpEvento", Order = 1)]
        public string TipoEvento { get; set; }

        [XmlElement(ElementName = "nrRecEvt", Order = 2)]
        public string NumeroReciboEvento { get; set; }

        [XmlIgnore]
        public DateTime PeriodoApuracao { get; set; }

        [XmlElement(ElementName = "perApur", Order = 3)]
        public string PeriodoApuracaoStr
        {
            get
            {
                return PeriodoApuracao.ToString("yyyy-MM");
            }
            set { }
        }
    }
}
