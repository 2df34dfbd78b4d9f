/*
 * Batch status with a response code and description. Unlike StatusEvento, the occurrences sit
 * inside an ocorrencias wrapper, and each ocorrencia item becomes one OcorrenciaLote.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    public class StatusLote
    {
        [XmlElement(ElementName = "cdResposta")]
        public string CodigoStatus { get; set; }

        [XmlElement(ElementName = "descResposta")]
        public string DescricaoRetorno { get; set; }

        [XmlArray(ElementName = "ocorrencias")]
        [XmlArrayItem(ElementName = "ocorrencia")]
        public List<OcorrenciaLote> OcorrenciaEvento { get; set; }
    }
}
