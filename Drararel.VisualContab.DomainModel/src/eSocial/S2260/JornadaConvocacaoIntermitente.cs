/*
 * Has the same two elements as Jornada, codHorContrat then dscJornada, as a separate type for the
 * jornada nested in the call-up details.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    [Serializable]
    public class JornadaConvocacaoIntermitente
    {
        [XmlElement(ElementName = "codHorContrat", Order = 1)]
        public string CodigoHorarioContratual { get; set; }

        [XmlElement(ElementName = "dscJornada", Order = 2)]
        public string DescricaoJornada { get; set; }
    }
}
