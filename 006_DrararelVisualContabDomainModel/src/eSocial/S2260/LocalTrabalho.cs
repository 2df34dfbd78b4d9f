using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    /// <summary>
    /// Workplace of a call.
    /// </summary>
    [Serializable]
    public class LocalTrabalho
    {
        [XmlElement(ElementName = "indLocal", Order = 1)]
        public int IndicativoLocalTrabalho { get; set; }

        /// <summary>
        /// No ElementName is given, so the element takes the property name
        /// LocalTrabalhoIntermitente.
        /// </summary>
        [XmlElement(Order = 2)]
        public LocalTrabalhoIntermitente LocalTrabalhoIntermitente { get; set; }
    }
}
