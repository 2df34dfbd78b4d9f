using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1270
{
    /// <summary>
    /// S-1270 – Contratação de Trabalhador Avulso Não-Portuário
    /// </summary>
    [Serializable]
    public class EventoContratacaoAvulsoNaoPortuario
    {
        /// <summary>
        /// Id attribute of evtContratAvNP.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// [ideEvento] Informações de identificação do evento.
        /// </summary>
        [XmlElement(ElementName = "ideEvento", Order = 0)]
        public IdentificacaoEventoPeriodico IdentificacaoEvento { get; set; }

        /// <summary>
        /// [ideEmpregador] Informações de identificação do empregador ou órgão público.
        /// </summary>
        [XmlElement(ElementName = "ideEmpregador", Order = 1)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        /// <summary>
        /// [remunAvNP] Informações da Remuneração de Trabalhador Avulso Não-Portuário.
        ///[infoFGTS][tpInsc][nrInsc][indOpcFGTS][dtOpFGTS][indOpcCP] Informações de Contribuições de Órgãos Gestores do Trabalho e de Mão
        /// de Obra, bem como para o Fundo de Garantia do Tempo de Serviço.
        /// </summary>
        [XmlElement(ElementName = "remunAvNP", Order = 2)]
        public RemuneracaoAvulsoNaoPortuario RemuneracaoAvulsoNaoPortuario { get; set; }
    }
}
