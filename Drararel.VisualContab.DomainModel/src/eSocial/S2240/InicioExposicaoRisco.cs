using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Globalization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// Start-of-exposure group that uses a year-first date format.
    /// </summary>
    [Serializable]
    public class InicioExposicaoRisco
    {
        #region Atributos

        /// <A data de início da condição ambiental que ensejou o enquadramento do ambiente de trabalho como agente nocivo>
        [XmlIgnore]
        public DateTime DataInicioCondicao { get; set; }
        /// <summary>
        /// Text form of DataInicioCondicao written as dtIniCondicao.
        /// </summary>
        [XmlElement(ElementName = "dtIniCondicao", Order = 1)]
        public string DtIniCondicaoStr
        {
            get
            {
                return DataInicioCondicao.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            set
            {
                DataInicioCondicao = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }

        /// <Informações do ambiente de trabalho>
        [XmlElement(ElementName = "infoAmb", Order = 2)]
        public InformacaoAmbienteTrabalhoFatorRisco InformacaoAmbiente { get; set; }



        #endregion Atributos

        #region Constructores

        /// <Construtor padrão>
        public InicioExposicaoRisco() { }


        #endregion Constructores
    }
}
