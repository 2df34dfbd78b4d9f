/*
 * Workplace element: the int indLocal is written even when it is 0, and the localTrabInterm
 * address follows only when that property is non-null.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    [Serializable]
    public class LocalTrabalho
    {
        [XmlElement(ElementName = "indLocal", Order = 1)]
        public int IndicativoLocalTrabalho { get; set; }

        /// <summary>
        /// Serialized under the schema element name localTrabInterm.
        /// </summary>
        [XmlElement(ElementName = "localTrabInterm", Order = 2)]
        public LocalTrabalhoIntermitente LocalTrabalhoIntermitente { get; set; }
    }
}
