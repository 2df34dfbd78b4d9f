using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Both dates are non-nullable and always written.
    /// </summary>
    [Serializable]
    public class InformacaoReintegracao
    {
        /// <summary>
        /// Tipo de reintegração (tabela 51)
        /// </summary>
        [XmlElement(ElementName = "tpReint", Order = 1)]
        public int TipoReintegracao { get; set; }

        /// <summary>
        /// Número do processo judicial.
        /// </summary>
        [XmlElement(ElementName = "nrProcJud", Order = 2)]
        [DefaultValue(null)]
        public string ProcessoJudicial { get; set; }

        /// <summary>
        /// Número da lei de anistia.<br/>
        /// Expressão Regular: [0-9]{1,7}/[0-9]{4}
        /// </summary>
        [XmlElement(ElementName = "nrLeiAnistia", Order = 3)]
        [DefaultValue(null)]
        public string LeiAnistia { get; set; }

        /// <summary>
        /// Data do efetivo retorno do servidor/trabalhador em decorrência da reintegração.
        /// </summary>
        [XmlIgnore]
        public DateTime DataEfetivoRetorno { get; set; }
        /// <summary>
        /// Full date format; 2022-11-30 goes out as "2022-11-30".
        /// </summary>
        [XmlElement(ElementName = "dtEfetRetorno", Order = 4)]
        public string DtEfetRetornoStr
        {
            get { return DataEfetivoRetorno.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <summary>
        /// Data em que a reintegração produziu efeitos financeiros.
        /// </summary>
        [XmlIgnore]
        public DateTime DataEfeitoFinanceiro { get; set; }
        /// <summary>
        /// Also always written; an unset date appears as 0001-01-01.
        /// </summary>
        [XmlElement(ElementName = "dtEfeito", Order = 5)]
        public string DtEfeitoStr
        {
            get { return DataEfeitoFinanceiro.ToString("yyyy-MM-dd"); }
            set { }
        }

    }
}
