/*
 * Wraps one event for XML: its Id goes into an attribute and its content is an arbitrary XElement.
 * XmlSerializer needs the empty constructor.
 */
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class Evento
    {
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "elemento")]
        public XElement Elemento { get; set; }

        public Evento(string id)
        {
            Id = id;
        }

        public Evento()
        {
        }
    }
}
