/*
 * Mirrors LocalTrabalho inside the call-up details: indLocal is an int written even at 0, and
 * localTrabInterm uses a separate address type that is omitted when null.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    [Serializable]
    public class LocalTrabalhoConvocacaoIntermitente
    {
        [XmlElement(ElementName = "indLocal", Order = 1)]
        public int IndicativoLocalTrabalho { get; set; }

        [XmlElement(ElementName = "localTrabInterm", Order = 2)]
        public LocalTrabalhoIntermitenteConvocacaoIntermitente LocalTrabalhoIntermitente { get; set; }
    }
}
