/*
 * Identification block for events that can be rectified. indRetif and nrRecibo come first, then
 * perApur, tpAmb, procEmi, verProc and retifS1250 in that order. The constructors set the same
 * defaults as IdentificacaoEvento: procEmi 1 and verProc VISUALCONTAB. tpAmb comes from the
 * argument when one is given.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class IdentificacaoEventoRetificavel
    {
        [XmlElement(ElementName = "indRetif", Order = 1)]
        public int IndicativoRetificacao { get; set; }

        /// <summary>
        /// A null receipt number leaves nrRecibo out of the XML, because XmlSerializer skips null
        /// strings; RetifS1250 behaves the same way.
        /// </summary>
        [XmlElement(ElementName = "nrRecibo", Order = 2)]
        public string NumeroRecibo { get; set; }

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

        [XmlElement(ElementName = "tpAmb", Order = 4)]
        public int TipoAmbiente { get; set; }

        [XmlElement(ElementName = "procEmi", Order = 5)]
        public int ProcessoEmissao { get; set; }

        [XmlElement(ElementName = "verProc", Order = 6)]
        public string VersaoProcesso { get; set; }

        [XmlElement(ElementName = "retifS1250", Order = 7)]
        public string RetifS1250 { get; set; }

        public IdentificacaoEventoRetificavel()
        {
            ProcessoEmissao = 1;
            VersaoProcesso = "VISUALCONTAB";
        }

        public IdentificacaoEventoRetificavel(int tipoAmbiente) : this()
        {
            TipoAmbiente = tipoAmbiente;
        }
    }
}
