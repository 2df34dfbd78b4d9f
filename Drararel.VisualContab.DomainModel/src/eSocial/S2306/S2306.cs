using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2306
{
    /// <summary>
    /// Root element eSocial in the evtTSVAltContr namespace.
    /// </summary>
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtTSVAltContr/v_S_01_03_00")]
    [Serializable]
    public class Xml_S2306
    {

        [XmlElement(ElementName = "evtTSVAltContr")]
        public EventoTrabalhadorSemVinculoAlteracaoContratual EventoTrabalhadorSemVinculoAlteracaoContratual { get; set; }

        /// <summary>
        /// Pre-creates the event; nested objects remain null until assigned.
        /// </summary>
        public Xml_S2306()
        {
            this.EventoTrabalhadorSemVinculoAlteracaoContratual = new EventoTrabalhadorSemVinculoAlteracaoContratual();
        }
    }

    [Serializable]
    public class EventoTrabalhadorSemVinculoAlteracaoContratual
    {
        /// <summary>
        /// Identificador da TAG raiz (raiz evento)
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido com as informações indicadas no item 4.3 – Mecanismo de geração do identificador único do evento do Manual de Orientação do eSocial.
        /// </remarks>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// Identificação do Evento
        /// </summary>
        /// <remarks>
        /// Informações de identificação do Evento
        /// </remarks>
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

        /// <summary>
        /// Identificação do empregador
        /// </summary>
        /// <remarks>
        /// Informações de identificação do Empregador
        /// </remarks>
        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        /// <summary>
        /// Identificação do trabalhador
        /// </summary>
        /// <remarks>
        /// Informações de identificação do Trabalhador Sem Vínculo
        /// </remarks>
        [XmlElement(ElementName = "ideTrabSemVinculo", Order = 3)]
        public IdentificacaoTrabalhadorSemVinculo IdentificacaoTrabalhadorSemVinculo { get; set; }


        /// <summary>
        /// Informações de Alteração Contratual do Trabalhador Sem Vínculo
        /// </summary>
        /// <remarks>
        /// Informações de Alteração Contratual do Trabalhador Sem Vínculo
        /// </remarks>
        [XmlElement(ElementName = "infoTSVAlteracao", Order = 5)]
        public InformacaoTrabalhadorSemVinculoAlteracao InformacaoTrabalhadorSemVinculoAlteracao { get; set; }
    }


    /// <summary>
    /// Not referenced by the alteration class shown here, which uses the S2300 type for
    /// infoComplementares instead.
    /// </summary>
    [Serializable]
    public class InformacaoComplementarTrabalhadorSemVinculoAlteracao  
    {
        [XmlElement(ElementName = "cargoFuncao", Order = 1)]
        public CargoFuncao CargoFuncao { get; set; }

        [XmlElement(ElementName = "remuneracao", Order = 2)]
        public Remuneracao Remuneracao { get; set; }

        [XmlElement(ElementName = "infoEstagiario", Order = 3)]
        public InformacaoEstagiario InformacaoEstagiario { get; set; }
    }


    public class InformacaoTrabalhadorSemVinculoAlteracao  
    {
        [XmlIgnore]
        public DateTime DataAlteracao { get; set; }

        [XmlElement(ElementName = "dtAlteracao", Order = 1)]
        public string DataAlteracaoStr {
            get
            {
                // Date only, e.g. "2024-03-05"; an unset DateTime writes "0001-01-01".
                return this.DataAlteracao.ToString("yyyy-MM-dd");
            }
            // Empty setter keeps the property in the XML; parsed values are dropped.
            set { }
        }

        /// <summary>
        /// DefaultValue(null) drops natAtividade while it is null.
        /// </summary>
        [XmlElement(ElementName = "natAtividade", Order = 2)]
        [System.ComponentModel.DefaultValue(null)]
        public string NaturezaAtividade { get; set; }

        /// <summary>
        /// Informações complementares necessárias para a prestação de contas dos contratos de estágio e aprendizagem
        /// </summary>
        /// <remarks>
        /// Informações complementares necessárias para a prestação de contas dos contratos de estágio e aprendizagem.
        /// </remarks>
        [XmlElement(ElementName = "infoComplementares", Order = 3)]
        public Drararel.VisualContab.DomainModel.eSocial.S2300.InformacaoComplementarSemVinculo InformacaoComplementarTrabalhadorSemVinculoAlteracao { get; set; }

    }
}
