using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// Free-text supplementary details on equipment use, written in the fixed order from
    /// medProtecao to higienizacao.
    /// </summary>
    public class EpiComplementar
    {
        #region Atributos

        /// <Descrição da medida de proteção>
        [XmlElement(ElementName = "medProtecao", Order = 1)]
        public string MedidaProtecao { get; set; }
        /// <Descrição das condições de funcionamento do EPI>
        [XmlElement(ElementName = "condFuncto", Order = 2)]
        public string CondicaoFuncionamento { get; set; }
        /// <Descrição do uso ininterrupto do EPI>
        [XmlElement(ElementName = "usoInint", Order = 3)]
        public string UsoIninterrupto { get; set; }
        /// <Descrição do prazo de validade>
        [XmlElement(ElementName = "przValid", Order = 4)]
        public string PrazoValidade { get; set; }
        /// <Descrição da periodicidade da troca>
        [XmlElement(ElementName = "periodicTroca", Order = 5)]
        public string PeriodicidadeTroca { get; set; }
        /// <Descrição das práticas de higenização>
        [XmlElement(ElementName = "higienizacao", Order = 6)]
        public string Higienizacao { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}
