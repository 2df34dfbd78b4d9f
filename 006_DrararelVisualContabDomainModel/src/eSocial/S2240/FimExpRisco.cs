using System.Xml.Serialization;
using System;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// End-of-exposure group; note the date uses day-first format.
    /// </summary>
    [Serializable]
    public class FimExpRisco
    {
        #region Atributos

        /// <Data do fim da condição que ensejou o enquadramento do ambiente de trabalho como agente nocivo> 
        [XmlIgnore]
        public DateTime DtFimCondicao { get; set; }
        /// <summary>
        /// Has only a getter, and XmlSerializer does not serialize get-only properties, so
        /// dtFimCondicao is not written by this class. A date of 5 March 2024 would format as
        /// "05-03-2024".
        /// </summary>
        [XmlElement(ElementName = "dtFimCondicao", Order = 1)]
        public string DtFimCondicaoStr
        {
            get
            {
                return DtFimCondicao.ToString("dd-MM-yyyy");
            }
        }
        /// <Informações relativas ao ambiente de trabalho> 
        [XmlElement(Order = 2)]
        public InfoAmbFim InfoAmb { get; set; }

        #endregion Atributos

        #region Constructores

        /// <Construtor padrão>
        public FimExpRisco() { }

        #endregion Constructores
    }
}
