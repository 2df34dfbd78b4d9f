/*
 * Receipt block of an event result: the receipt number and the hash, both kept as text exactly as
 * read.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.Consulta
{
    public class Recibo
    {
        [XmlElement("nrRecibo")]
        public string NumeroRecibo { get; set; }
        [XmlElement("hash")]
        public string Hash { get; set; }
    }
}
