using System.Xml.Serialization;
using System;
using System.Globalization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// End-of-exposure group; note the date uses year-month-day format.
    /// </summary>
    [Serializable]
    public class FimExpRisco
    {
        #region Atributos

        /// <Data do fim da condição que ensejou o enquadramento do ambiente de trabalho como agente nocivo> 
        [XmlIgnore]
        public DateTime DtFimCondicao { get; set; }
        /// <summary>
        /// Has a getter and a setter, so XmlSerializer writes dtFimCondicao for this class.
        /// A date of 5 March 2024 would format as
        /// "2024-03-05".
        /// </summary>
        [XmlElement(ElementName = "dtFimCondicao", Order = 1)]
        public string DtFimCondicaoStr
        {
            get
            {
                return DtFimCondicao.ToString("yyyy-MM-dd");
            }
            set
            {
                DtFimCondicao = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }
        /// <Informações relativas ao ambiente de trabalho> 
        [XmlElement(ElementName = "infoAmb", Order = 2)]
        public InfoAmbFim InfoAmb { get; set; }

        #endregion Atributos

        #region Constructores

        /// <Construtor padrão>
        public FimExpRisco() { }

        #endregion Constructores
    }
}
