using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// No ElementName, so the element is named IdeEstabLot after the property.
    /// </summary>
    [Serializable]
    public class InformacaoContribuicaoPrevidenciaria
    {
        /// <summary>
        /// Omitted when null.
        /// </summary>
        [XmlElement(Order = 1)]
        public IdentificacaoEstabelecimentoLotacaoBases IdeEstabLot { get; set; }
    }
}
