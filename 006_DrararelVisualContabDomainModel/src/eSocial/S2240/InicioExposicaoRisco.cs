using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// Start-of-exposure group that uses a day-first date format.
    /// </summary>
    [Serializable]
    public class InicioExposicaoRisco
    {
        #region Atributos

        /// <A data de início da condição ambiental que ensejou o enquadramento do ambiente de trabalho como agente nocivo>
        [XmlIgnore]
        public DateTime DataInicioCondicao { get; set; }
        /// <summary>
        /// Getter only, so XmlSerializer does not write dtIniCondicao.
        /// </summary>
        [XmlElement(ElementName = "dtIniCondicao", Order = 1)]
        public string DtIniCondicaoStr
        {
            get
            {
                return DataInicioCondicao.ToString("dd-MM-yyyy");
            }
        }

        /// <Informações do ambiente de trabalho>
        [XmlElement(ElementName = "infoAmb", Order = 2)]
        InformacaoAmbienteTrabalhoFatorRisco InformacaoAmbiente { get; set; }



        #endregion Atributos

        #region Constructores

        /// <Construtor padrão>
        public InicioExposicaoRisco() { }


        #endregion Constructores
    }
}
