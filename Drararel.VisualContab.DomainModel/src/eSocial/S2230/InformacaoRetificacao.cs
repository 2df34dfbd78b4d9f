using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2230
{
    /// <summary>
    /// Retification details. The int fields are always written, so a value of 0 still produces the
    /// element.
    /// </summary>
    [System.Serializable]
    public class InformacaoRetificacao
    {
        #region Atributos

        /// <Informar o motivo em razão do qual o afastamento está sendo retificado.>
        [XmlElement(ElementName = "origRetif", Order = 1)]
        public int OrigemRetificacao { get; set; }

        /// <Informar o tipo do processo relacionado à retificação.>
        [XmlElement(ElementName = "tpProc", Order = 2)]
        public int TipoProcesso { get; set; }

        /// <Informar o número do processo.>
        [XmlElement(ElementName = "nrProc", Order = 3)]
        public string NumeroProcesso { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}
