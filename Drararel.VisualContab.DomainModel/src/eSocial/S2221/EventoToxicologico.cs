using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2221
{
    /// <summary>
    /// Body of the S2221 toxicology event. Because no member sets Order, XmlSerializer writes the
    /// elements in declaration order.
    /// </summary>
    [Serializable]
    public class EventoToxicologico
    {
        #region Atributos

        /// <Id "identificador" da TAG a ser assinada, de ocorrência obrigatória>
        [XmlAttribute]
        public string Id { get; set; }

        /// <Identificação do evento não periodico>
        [XmlElement(ElementName = "ideEvento")]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

        /// <Identificação do Empregador, caso tenha transmitido S1000>
        [XmlElement(ElementName = "ideEmpregador")]
        public IdentificacaoEmpregador IdeEmpregador { get; set; }

        /// <Identificação do trabalhador com vinculo ativo trabalhista S2200 ou preencheu evento S2300>
        [XmlElement(ElementName = "ideVinculo")]
        public IdentificacaoVinculo IdeVinculo { get; set; }

        /// <Informações do exame toxicológico do trabalhador>
        [XmlElement(ElementName = "toxicologico")]
        public ExameToxicologico ExameToxicologico { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}
