using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Header for non-periodic events.
    /// </summary>
    [Serializable]
    public class IdentificacaoEventoNaoPeriodico
    {
        /// <summary>
        /// Indicador de Retificação ( 1 ocorrência do grupo )
        /// Valores válidos: 1 - Original, 2 - Retificação
        /// </summary>
        [XmlElement(ElementName = "indRetif", Order = 1)]
        public int IndicadorRetificacao { get; set; }

        /// <summary>
        /// Número do recibo a retificar ( 0 ou 1 ocorrência do grupo )
        /// Preenchimento obrigatório e exclusivo quando indRetif igual a 2.
        /// </summary>
        [XmlElement(ElementName = "nrRecibo", Order = 2)]
        public string NumeroRecibo { get; set; }

        /// <summary>
        /// Indicativo de guia de pagamento ( 0 ou 1 ocorrência do grupo )
        /// Preenchimentos:
        /// Preencher com 'S' para indicar  que o documento de arrecadação reflete fiel e integralmente o total deste evento.
        /// Preencher com 'N' para  indicar  que o  documento de arrecadação foi gerado à parte  de forma total ou parcial; ou que não houve compensação com o valor devido (p.ex.; limite dos 10% para COMAER, doação de benfeitoria, publicidade com exibição gratuita de propaganda ou transmissão legislativa gratuita); ou que houve parcelamento do valor do recolhimento.
        /// </summary>
        [XmlElement(ElementName = "indGuia", Order = 3)]
        [DefaultValue(null)]
        public string IndicativoGuia { get; set; }

        /// <summary>
        /// Tipo de ambiente associado ao evento ( 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(ElementName = "tpAmb", Order = 4)]
        public int TipoAmbiente { get; set; }

        /// <summary>
        /// Tipo de processo de emissão do evento ( 1 ocorrência do grupo )
        /// Valores válidos: 1 - Aplicação do empregador
        /// </summary>
        [XmlElement(ElementName = "procEmi", Order = 5)]
        public int ProcessoEmissao { get; set; }

        /// <summary>
        /// Versão do aplicativo do processo de emissão do evento ( 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(ElementName = "verProc", Order = 6)]
        public string VersaoProcessoEmissao { get; set; }

        /// <summary>
        /// Emission process 1 and the fixed version text are preset. indRetif and tpAmb stay at 0
        /// until set.
        /// </summary>
        public IdentificacaoEventoNaoPeriodico()
        {
            ProcessoEmissao = 1;
            VersaoProcessoEmissao = "VISUALCONTAB";
        }

        /// <summary>
        /// This chains to the defaults and then sets tpAmb.
        /// </summary>
        public IdentificacaoEventoNaoPeriodico(int tipoAmbiente)
            : this()
        {
            TipoAmbiente = tipoAmbiente;
        }
    }
}
