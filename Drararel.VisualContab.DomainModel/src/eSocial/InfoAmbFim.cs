using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Complemento de identificação do término dos LTCAT's comuns ao estabelecimento/lotação.
    /// </summary>
    [Serializable]
    public class InfoAmbFim
    {
        /// <summary>
        /// Código do LTCAT que está se encerrando.
        /// </summary>
        [XmlElement(ElementName = "codAmb", Order = 1)]
        public string CodAmb { get; set; }
    }
}
