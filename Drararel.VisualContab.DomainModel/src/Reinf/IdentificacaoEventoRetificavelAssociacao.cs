/*
 * Same layout and defaults as IdentificacaoEventoRetificavel, minus retifS1250: indRetif,
 * nrRecibo, perApur, tpAmb, procEmi, verProc.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class IdentificacaoEventoRetificavelAssociacao
    {
        [XmlElement(ElementName = "indRetif", Order = 1)]
        public int IndicativoRetificacao { get; set; }

        [XmlElement(ElementName = "nrRecibo", Order = 2)]
        public string NumeroRecibo { get; set; }

        [XmlIgnore]
        public DateTime PeriodoApuracao { get; set; }

        [XmlElement(ElementName = "perApur", Order = 3)]
        public string PeriodoApuracaoStr
        {
            get
            {
                // Only the year and month of PeriodoApuracao reach the XML. Day and time are lost,
                // and the empty setter ignores values read back.
                return PeriodoApuracao.ToString("yyyy-MM");
            }
            set { }
        }

        [XmlElement(ElementName = "tpAmb", Order = 4)]
        public int TipoAmbiente { get; set; }

        [XmlElement(ElementName = "procEmi", Order = 5)]
        public int ProcessoEmissao { get; set; }

        [XmlElement(ElementName = "verProc", Order = 6)]
        public string VersaoProcesso { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It sets procEmi to 1 and verProc to
        /// VISUALCONTAB, and leaves tpAmb at 0 until the other constructor or a caller sets it.
        /// </summary>
        public IdentificacaoEventoRetificavelAssociacao()
        {
            ProcessoEmissao = 1;
            VersaoProcesso = "VISUALCONTAB";
        }

        public IdentificacaoEventoRetificavelAssociacao(int tipoAmbiente) : this()
        {
            TipoAmbiente = tipoAmbiente;
        }
    }
}
