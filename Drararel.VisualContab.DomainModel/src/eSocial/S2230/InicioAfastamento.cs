using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2230
{
    /// <summary>
    /// Start of the leave. Order jumps from 6 to 8, which only affects sorting and leaves no gap in
    /// the output.
    /// </summary>
    [Serializable]
    public class InicioAfastamento
    {
        #region Atributos

        /// <Data de início do afastamento temporário do trabalhador>
        [XmlIgnore]
        public DateTime DataInicioAfastamento { get; set; }
        /// <summary>
        /// A DateTime that was never set is written as "0001-01-01"; 2 Jan 2024 is written as
        /// "2024-01-02".
        /// </summary>
        [XmlElement(ElementName = "dtIniAfast", Order = 1)]
        public string DataInicioAfastamentoStr
        {
            get { return DataInicioAfastamento.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <Código do motivo de afastamento>
        [XmlElement(ElementName = "codMotAfast", Order = 2)]
        public string CodigoMotivoAfastamento { get; set; }

        /// <Informar se há mudança ou prorrogação do mesmo motivo de afastamento do evento anterior>
        [XmlElement(ElementName = "infoMesmoMtv", Order = 3)]
        public string InformacaoMesmoMotivoAnterior { get; set; }

        /// <Informar o tipo de acidente de trânsito se aplicável.>
        [XmlElement(ElementName = "tpAcidTransito", Order = 4)]
        [DefaultValue(null)]
        public string TipoAcidenteTransito { get; set; }

        /// <Informar o campo texto livre com descrição do afastamento>
        [XmlElement(ElementName = "observacao", Order = 5)]
        public string Observacao { get; set; }

        /// <Informar o período aquisitivo ao qual se refere o afastamento, caso aplicável>
        [XmlElement(ElementName = "perAquis", Order = 6)]
        public PeriodoAquisitivo PeriodoAquisitivo { get; set; }

        /// <Informações sobre cessões. Informação obrigatória no caso de empregados cedidos.>
        [XmlElement(ElementName = "infoCessao", Order = 8)]
        public InformacaoCessao InformacaoCessao { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}
