/*
 * Wraps a single optional ideEstabLot element for XML serialization, adding no data of its own,
 * only this nesting level.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class InformacaoContribuicaoPrevidenciaria
    {
        /// <summary>
        /// Omitted when null.
        /// </summary>
        [XmlElement(ElementName = "ideEstabLot", Order = 1)]
        public IdentificacaoEstabelecimentoLotacaoBases IdeEstabLot { get; set; }
    }
}
