/*
 * RetornoEvento2 is the retornoEventos wrapper and holds a single evento. That evento carries an
 * Id attribute, and its retornoEvento child is read into RetornoEnvio2.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    [XmlRoot(ElementName = "evento")]
    public class RetornoEvento
    {
        [System.Xml.Serialization.XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "retornoEvento")]
        public RetornoEnvio2 RetornoEnvio2 { get; set; }
    }

    public class RetornoEvento2
    {
        [XmlElement(ElementName = "evento")]
        public RetornoEvento Evento { get; set; }
    }
}
