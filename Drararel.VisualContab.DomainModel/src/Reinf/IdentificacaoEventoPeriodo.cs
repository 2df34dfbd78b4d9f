/*
 * Event identification that begins with the period perApur. It then carries the same tpAmb,
 * procEmi and verProc, with the same constructor defaults, as IdentificacaoEvento.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class IdentificacaoEventoPeriodo
    {
        [XmlIgnore]
        public DateTime PeriodoApuracao { get; set; }

        [XmlElement(ElementName = "perApur", Order = 0)]
        public string PeriodoApuracaoStr 
        {
            get
            {
                // Keeps only a four-digit year and two-digit month joined by a hyphen, dropping
                // day and time. An unset DateTime gives 0001-01. Values assigned through the
                // setter are discarded.
                return PeriodoApuracao.ToString("yyyy-MM");
            }
            set { }
        }

        [XmlElement(ElementName = "tpAmb", Order = 1)]
        public int TipoAmbiente { get; set; }

        [XmlElement(ElementName = "procEmi", Order = 2)]
        public int ProcessoEmissao { get; set; }

        [XmlElement(ElementName = "verProc", Order = 3)]
        public string VersaoProcesso { get; set; }

        public IdentificacaoEventoPeriodo()
        {
            ProcessoEmissao = 1;
            VersaoProcesso = "VISUALCONTAB";
        }

        public IdentificacaoEventoPeriodo(int tipoAmbiente) : this()
        {
            TipoAmbiente = tipoAmbiente;
        }
    }
}
