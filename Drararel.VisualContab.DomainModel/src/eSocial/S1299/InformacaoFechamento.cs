using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;

using System.ComponentModel;

namespace Drararel.VisualContab.DomainModel.eSocial.S1299
{
    /// <summary>
    /// Closing flags; these elements carry no Order, so they are written in declaration order.
    /// </summary>
    public class InformacaoFechamento
    {
        /// <summary>
        /// [evtRemun] Possui evento de Remuneração de trabalhador.
        /// </summary>
        [XmlElement(ElementName = "evtRemun")]
        public string PossuiEventoRemuneracao { get; set; }

        /// <summary>
        /// [evtPgtos] Possui evento de Pagamento para trabalhador não remunerado ou beneficiário de pagamento)
        /// </summary>
        [XmlElement(ElementName = "evtPgtos")]
        public string PossuiEventoPagamento { get; set; }

        /// <summary>
        /// [evtComProd] Possui evento de Comercialização de Produção
        /// </summary>
        [XmlElement(ElementName = "evtComProd")]
        public string PossuiEventoComercializacaoProducao { get; set; }

        /// <summary>
        /// [evtContratAvNP] Possui evento de Contratação de Trabalhador Avulso Não-Portuário
        /// </summary>
        [XmlElement(ElementName = "evtContratAvNP")]
        public string PossuiEventoContratacaoAvulso { get; set; }

        /// <summary>
        /// [evtInfoComplPer] Possui evento de Informações Complementares aos Eventos Periódicos)
        /// </summary>
        [XmlElement(ElementName = "evtInfoComplPer")]
        public string PossuiEventoInformacaoComplementar { get; set; }


        /// <summary>
        /// The DefaultValue(null) attribute marks this element as optional when no value is set.
        /// </summary>
        [XmlElement(ElementName = "transDCTFWeb")]
        [DefaultValue(null)]
        public string TransmissaoDCTFWeb { get; set; }



    }
}
