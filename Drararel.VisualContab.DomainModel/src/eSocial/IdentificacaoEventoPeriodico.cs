using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Header for periodic events. The nullable indicators are left out of the XML when null.
    /// </summary>
    [Serializable]
    public class IdentificacaoEventoPeriodico
    {
        /// <summary>
        /// Indicador de retificação ( 0 ou 1 ocorrência do grupo )
        /// Valores válidos: 1 - Original, 2 - Retificação
        /// </summary>
        [XmlIgnore]
        public int? IndicadorRetificacao { get; set; }

        /// <summary>
        /// Null leaves indRetif out. A value is written as its integer text.
        /// </summary>
        [XmlElement(ElementName = "indRetif", Order = 1)]
        [DefaultValue(null)]
        public string IndicadorRetificacaoStr
        {
            get {
                if (IndicadorRetificacao != null)
                    return IndicadorRetificacao.ToString();
                return null;
            }
            set { }
        }

        /// <summary>
        /// Número do recibo a retificar ( 0 ou 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(ElementName = "nrRecibo", Order = 2)]
        public string NumeroRecibo { get; set; }

        /// <summary>
        /// Indicativo de período de apuração ( 0 ou 1 ocorrência do grupo )
        /// Valores válidos: 1 – Mensal, 2 - Anual
        /// </summary>
        [XmlIgnore]
        public int? IndicativoApuracao { get; set; }

        /// <summary>
        /// Null leaves indApuracao out. When set, this value also controls the perApur format.
        /// </summary>
        [XmlElement(ElementName = "indApuracao", Order = 3)]
        [DefaultValue(null)]
        public string IndicativoApuracaoStr
        {
            get {
                if (IndicativoApuracao != null)
                    return IndicativoApuracao.ToString();
                return null;
            }
            set { }
        }

        /// <summary>
        /// Período de apuração ( 1 ocorrência do grupo ) 
        /// Competência inicial para livre escolha de período de apuração.
        /// </summary>
        [XmlIgnore]
        public DateTime PeriodoApuracao { get; set; }

        /// <summary>
        /// An indicator of 2 writes only the year, e.g. "2024". Anything else, including null,
        /// writes year and month, e.g. "2024-05".
        /// </summary>
        [XmlElement(ElementName = "perApur", Order = 4)]
        public string PeriodoApuracaoStr
        {
            get
            {
                // The null check is kept before comparing with 2.
                if (IndicativoApuracao != null && IndicativoApuracao == 2)
                    return PeriodoApuracao.ToString("yyyy");
                return PeriodoApuracao.ToString("yyyy-MM");
            }
            set { }
        }

        /// <summary>
        /// Indicativo de guia de pagamento ( 0 ou 1 ocorrência do grupo )
        /// Preenchimentos:
        /// Preencher com 'S' para indicar  que o documento de arrecadação reflete fiel e integralmente o total deste evento.
        /// Preencher com 'N' para  indicar  que o  documento de arrecadação foi gerado à parte  de forma total ou parcial; ou que não houve compensação com o valor devido (p.ex.; limite dos 10% para COMAER, doação de benfeitoria, publicidade com exibição gratuita de propaganda ou transmissão legislativa gratuita); ou que houve parcelamento do valor do recolhimento.
        /// </summary>
        [XmlElement(ElementName = "indGuia", Order = 5)]
        [DefaultValue(null)]
        public string IndicativoGuia { get; set; }

        /// <summary>
        /// Tipo de ambiente associado ao evento ( 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(ElementName = "tpAmb", Order = 6)]
        public int TipoAmbiente { get; set; }

        /// <summary>
        /// Tipo de processo de emissão do evento ( 1 ocorrência do grupo )
        /// Valores válidos: 1 - Aplicação do empregador
        /// </summary>
        [XmlElement(ElementName = "procEmi", Order = 7)]
        public int ProcessoEmissao { get; set; }

        /// <summary>
        /// Versão do aplicativo do processo de emissão do evento ( 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(ElementName = "verProc", Order = 8)]
        public string VersaoProcessoEmissao { get; set; }

        /// <summary>
        /// Emission process 1 and the fixed version text are preset.
        /// </summary>
        public IdentificacaoEventoPeriodico()
        {
            ProcessoEmissao = 1;
            VersaoProcessoEmissao = "VISUALCONTAB";
        }

        /// <summary>
        /// This chains to the defaults and then sets tpAmb.
        /// </summary>
        public IdentificacaoEventoPeriodico(int tipoAmbiente)
            : this()
        {
            TipoAmbiente = tipoAmbiente;
        }

    }
}
