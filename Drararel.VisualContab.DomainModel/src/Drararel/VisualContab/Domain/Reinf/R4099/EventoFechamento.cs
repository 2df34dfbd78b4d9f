using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.Reinf;
using Drararel.VisualContab.DomainModel.Reinf.R2099;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf.R4099
{
    /// <summary>
    /// Body of the closing event; the id is written as an attribute.
    /// </summary>
    public class EventoFechamento
    {
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento")]
        public IdentificacaoEventoPeriodo IdentificacaoEvento { get; set; }

        /// <summary>
        /// Informações da empresa
        /// </summary>
        [XmlElement(ElementName = "ideContri")]
        public IdentificacaoEmpregador IdentificacaoContribuinte { get; set; }

        [XmlElement(ElementName = "ideRespInf")]
        public IdentificacaoResponsavelInformacao IdentificacaoResponsavelInformacao { get; set; }

        /// <summary>
        /// Bloco para informações sobre o fechamento
        /// </summary>
        [XmlElement(ElementName = "infoFech")]
        public InformacaoFechamento? InformacaoFechamento { get; set; }

        public EventoFechamento()
        {
            // Only the contributor block is created here; the other blocks stay null until they
            // are assigned.
            IdentificacaoContribuinte = new IdentificacaoEmpregador();
        }
    }

    /// <summary>
    /// Closing or reopening flag; fechRet is written as its integer value.
    /// </summary>
    public class InformacaoFechamento
    {
        /// <summary>
        /// Indicativo de Fechamento/Reabertura do período
        /// 1 – Enviar para o fechamento do período
        /// 2 – Enviar para a reabertura do período
        /// </summary>
        [XmlElement("fechRet")]
        public int IndicativoFechamentoReabertura { get; set; }
    }
}
