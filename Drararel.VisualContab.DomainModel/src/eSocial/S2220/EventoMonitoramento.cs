using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220
{
    /// <summary>
    /// Body of the S2220 monitoring event. Element order starts at 2, which is harmless because
    /// only relative order counts.
    /// </summary>
    [System.Serializable]
    public class EventoMonitoramento
    {
        #region Atributos

        /// <Id "identificador" da TAG a ser assinada, de ocorrência obrigatória>
        [XmlAttribute]
        public string Id { get; set; }

        /// <Identificação do evento não periodico>
        [XmlElement(ElementName = "ideEvento", Order = 2)]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

        /// <Identificação do Empregador, caso tenha transmitido S1000>
        [XmlElement(ElementName = "ideEmpregador", Order = 3)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        /// <Identificação do trabalhador com vinculo ativo trabalhista S2200 ou preencheu evento S2300>
        [XmlElement(ElementName = "ideVinculo", Order = 4)]
        public IdentificacaoVinculo IdentificacaoVinculo { get; set; }

        /// <Informações do atendimento ocupacional na categoria da CPF informado e CNPJ no evento S2300 ou S2299, porém vinculação como empregado ativo S2200>
        [XmlElement(ElementName = "exMedOcup", Order = 5)]
        public InformacaoExameMedicoOcupacional InformacaoExameMedicoOcupacional { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}
