/*
 * Event status with its return code and description kept as strings. Each regOcorrs element
 * repeats directly under the status, with no wrapping element, and becomes one OcorrenciaEvento
 * item.
 */
using Drararel.VisualContab.Domain.Reinf.ConsultaRetorno;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    public class StatusEvento
    {
        [XmlElement(ElementName = "cdRetorno")]
        public string CodigoRetorno { get; set; }

        [XmlElement(ElementName = "descRetorno")]
        public string DescricaoRetorno { get; set; }

        [XmlElement(ElementName = "regOcorrs")]
        public List<OcorrenciaEvento> OcorrenciaEvento { get; set; }
    }
}
