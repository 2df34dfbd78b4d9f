using System; 
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220
{
    /// <summary>
    /// Alternative exam record that uses a year-first date and holds a single exame element.
    /// </summary>
    [Serializable]
    public class AtestadoSaudeOcupacional
    {
        #region Atributos

        /// <Data da realização do atendimento ocupacional>
        [XmlIgnore]
        public DateTime Data { get; set; }
        /// <summary>
        /// Has an empty setter, so XmlSerializer writes dtAso here.
        /// </summary>
        [XmlElement(ElementName = "dtAso", Order = 1)]
        public string DataStr
        {
            get
            {
                return Data.ToString("yyyy-MM-dd");
            }
            set { }
        }

        /// <Tipo do exame>
        [XmlElement(ElementName = "tpAso", Order = 2)]
        public int Tipo { get; set; }

        /// <Resultado do ASO>
        [XmlElement(ElementName = "resAso", Order = 3)]
        public int Resultado { get; set; }

        /// <Estrutura de informações acerca do exame>
        [XmlElement(ElementName = "exame", Order = 4)]
        public Exame Exame { get; set; }

        /// <Informações do profissional responsável pelo ASO>
        [XmlElement(ElementName = "ideServSaude", Order = 5)]
        public IdeServSaude IdentificacaoServicoSaude { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}
