using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2230
{
    /// <summary>
    /// Body of the S2230 leave event; Id is written as an attribute for signing.
    /// </summary>
    [System.Serializable]
    public class EventoAfastamentoTemporario
    {
        #region Atributos

        /// <Id "identificador" da TAG a ser assinada, de ocorrência obrigatória>
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        /// <Identificação do evento não periodico>
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

        /// <Identificação do Empregador, caso tenha transmitido>
        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        /// <Identificação do trabalhador com vinculo ativo>
        [XmlElement(ElementName = "ideVinculo", Order = 3)]
        public IdentificacaoVinculo IdentificacaoVinculo { get; set; }

        /// <Informações do afastamento>
        [XmlElement(ElementName = "infoAfastamento", Order = 4)]
        public InformacaoAfastamento InformacaoAfastamento { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}
