using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// A single activity description; the list of these gives one infoAtiv element per entry.
    /// </summary>
    public class InformacaoAtividadeDesempenhada
    {
        #region Atributos

        /// <Campo destinado a indicação de descrição das atividades desempenhadas>
        [XmlElement(ElementName = "dscAtivDes", Order = 1)]
        public string DescricaoAtividade { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}
