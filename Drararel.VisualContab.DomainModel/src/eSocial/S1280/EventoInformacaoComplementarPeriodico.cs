using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;



namespace Drararel.VisualContab.DomainModel.eSocial.S1280
{
    /// <summary>
    /// S-1280 – Informações Complementares aos Eventos Periódicos.
    /// </summary>
    [Serializable]
    public class EventoInformacaoComplementarPeriodico
    {
        /// <summary>
        /// Id attribute of evtInfoComplPer.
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
        /// [infoSubstPatr][indSubstPatr][percRedContrib] Informações Relativas à Substituição da Contribuição Previdenciária Patronal.
        /// </summary>
        [XmlElement(ElementName = "infoSubstPatr", Order = 2)]
        public InformacaoSubstituicaoPatronal InformacaoSubstituicaoPatronal { get; set; }

        /// <summary>
        /// [infoSubstPatrOpPort] Informações Relativas à Substituição da Contribuição Previdenciária Patronal (Operador Portuário)
        /// </summary>
        [XmlElement(ElementName = "infoSubstPatrOpPort", Order = 3)]
        public InformacaoSubstuicaoPatronalOperadorPortuario InfoSubstPatrOpPort { get; set; }

        
        /// <summary>
        /// Concurrent-activity factors; written last because of Order 4.
        /// </summary>
        [XmlElement(ElementName = "infoAtivConcom", Order = 4)]
        public InformacaoAtividadeConcomitante InformacaoAtividadeConcomitante { get; set; }
       
    }
}
