using System;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// Workplace environment for the exposure. localAmb and tpInsc are ints and are always written,
    /// as 0 when they are not set.
    /// </summary>
    [Serializable]
    public class InformacaoAmbienteTrabalho
    {
        #region Atributos

        /// <Tipo de ambiente> 
        [XmlElement(ElementName = "localAmb", Order = 1)]
        public int LocalAmbiente { get; set; }
        /// <Descrição do setor onde o trabalhador desempenha as atividades com exposição no caso de agente nocivo>
        [XmlElement(ElementName = "dscSetor", Order = 2)]
        public string DescricaoSetor { get; set; }
        /// <Tipo de Inscrição no estabelecimento onde trabalhador exerce as atividades com exposição no caso de agente nocivo>
        [XmlElement(ElementName = "tpInsc", Order = 3)]
        public int TipoInscricaoId { get; set; }
        /// <Número da inscrição do estabelecimento no caso de agente nocivo>
        [XmlElement(ElementName = "nrInsc", Order = 4)]
        public string Inscricao { get; set; }

        #endregion Atributos
    }
}
