using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2230
{
    /// <summary>
    /// Leave information. The retification member is written as an element named
    /// infoRetif, nested inside the infoAfastamento element.
    /// </summary>
    [Serializable]
    public class InformacaoAfastamento
    {
        #region Atributos

        /// <Informações referentes ao inicio do afastamento do trabalhador>
        [XmlElement(ElementName = "iniAfastamento", Order = 1)]
        public InicioAfastamento InicioAfastamento { get; set; }

        /// <Informações de retificação de evento anterior>
        [XmlElement(ElementName = "infoRetif", Order = 2)]
        public InformacaoRetificacao InformacaoRetificacao { get; set; }

        /// <Informações do fim do afastamento do trabalhador>
        [XmlElement(ElementName = "fimAfastamento", Order = 3)]
        public FimAfastamento FimAfastamento { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}
