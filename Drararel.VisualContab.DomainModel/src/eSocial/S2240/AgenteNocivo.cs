using System.Xml.Serialization;
using System.Globalization;
using System.ComponentModel;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// One harmful-agent entry. Each numeric field is paired with a string proxy so that an unset
    /// value is left out and numbers use a fixed format.
    /// </summary>
    public class AgenteNocivo
    {
        #region Atributos

        /// <Código do agente nocivo, conforme Tabela 25>
        [XmlElement(ElementName = "codAgNoc", Order = 1)]
        public string CodigoAgenteNocivo { get; set; }
        /// <Descrição do agente nocivo caso inexista na Tabela 24 do e-Social>
        [XmlElement(ElementName = "dscAgNoc", Order = 2)]
        [DefaultValue(null)]
        public string DescricaoAgenteNocivo { get; set; }
        /// <Tipo de avaliação do agente nocivo>
        [XmlIgnore]
        public int? TipoAvaliacao { get; set; }
        /// <summary>
        /// Null TipoAvaliacao gives null here, so tpAval is left out of the output. The empty
        /// setter exists only because XmlSerializer needs a writable property, and any incoming
        /// value is discarded.
        /// </summary>
        [XmlElement(ElementName = "tpAval", Order = 3)]
        [DefaultValue(null)]
        public string TipoAvaliacaoStr
        {
            get
            {
                if (TipoAvaliacao == null)
                    return null;
                else
                    return TipoAvaliacao.ToString();
            }
            set { }
        }
        /// <Intensidade/concentração/dose da exposição ao agente nocivo. Informar "0" (zero), caso a avaliação seja qualitativa>
        [XmlIgnore]
        public double? IntensidadeConcentracao { get; set; }
        /// <summary>
        /// The "#.####" pattern keeps at most four decimals and drops trailing zeros, and en-us
        /// forces a dot separator: 12.5 is written as "12.5" and 0.123456 as ".1235". A zero value
        /// formats as an empty string, not "0".
        /// </summary>
        [XmlElement(ElementName = "intConc", Order = 4)]
        [DefaultValue(null)]
        public string IntensidadeConcentracaoStr
        {
            get
            {
                if (IntensidadeConcentracao == null)
                    return null;
                else
                    return IntensidadeConcentracao.Value.ToString("#.####", new CultureInfo("en-us"));
            }
            set
            { }
        }
        /// <Limite de tolerância reconhecido legalmente > 
        [XmlIgnore]
        public double? LimiteTolerancia { get; set; }
        /// <summary>
        /// Uses the same formatting as intConc. Without DefaultValue, a null value is still omitted
        /// because XmlSerializer skips null strings.
        /// </summary>
        [XmlElement(ElementName = "limTol", Order = 5)]
        public string LimiteToleranciaStr
        {
            get
            {
                if (LimiteTolerancia == null)
                    return null;
                else
                    return LimiteTolerancia.Value.ToString("#.####", new CultureInfo("en-us"));
            }
            set
            { }
        }
        /// <Unidade de medida do campo intensidadeConcentracao>
        [XmlIgnore]
        public int? UnidadeMedida { get; set; }
        /// <summary>
        /// Null UnidadeMedida leaves unMed out. Otherwise the integer is written with ToString and
        /// the current culture.
        /// </summary>
        [XmlElement(ElementName = "unMed", Order = 6)]
        [DefaultValue(null)]
        public string UnidadeMedidaStr
        {
            get
            {
                if (UnidadeMedida == null)
                    return null;
                else
                    return UnidadeMedida.ToString();
            }
            set
            { }
        }
        /// <Descrição da técnica utilizada na medição >
        [XmlElement(ElementName = "tecMedicao", Order = 7)]
        [DefaultValue(null)]
        public string TecnicaMedicao { get; set; }
        /// <Número do Processo judicial que reconheceu a nocividade>
        [XmlElement(ElementName = "nrProcJud", Order = 8)]
        [DefaultValue(null)]
        public string ProcessoJudicial { get; set; }
        /// <Estrutura de informações acerca do EPC e do EPI, caso haja>
        [XmlElement(ElementName = "epcEpi", Order = 9)]
        public EquipamentoProtecao EquipamentoProtecao { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}
