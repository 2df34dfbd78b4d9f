using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Collective protection item. Both values are plain strings passed through unchanged.
    /// </summary>
    [Serializable]
    public class Epc
    {
        /// <summary>
        /// Descrição do EPC ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "dscEpc", Order = 1)]
        public string DscEpc { get; set; }

        /// <summary>
        /// Eficácia do EPC ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "eficEpc", Order = 2)]
        public string EficEpc { get; set; }
    }

}
