/*
 * Represents one batch-level occurrence, read from each ocorrencia item inside the ocorrencias
 * list of StatusLote. Its code, description, type and location all stay plain strings.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    public class OcorrenciaLote
    {
        [XmlElement(ElementName = "codigo")]
        public string Codigo { get; set; }

        [XmlElement(ElementName = "descricao")]
        public string Descricao { get; set; }

        [XmlElement(ElementName = "tipo")]
        public string Tipo { get; set; }

        [XmlElement(ElementName = "localizacao")]
        public string Localizacao { get; set; }
    }
}
